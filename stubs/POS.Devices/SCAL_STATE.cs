// Stands in for the OPOS device interop (POS.Devices): the scale states 001 reports. 0 is stable,
// as 057's EBBiCai_PC reads it.
namespace POS.Devices
{
    public enum SCAL_STATE
    {
        S_STABLE = 0,
        S_MOVING,
        S_ZERO,
        S_UNDERLOAD,
        S_OVERLOAD
    }
}
