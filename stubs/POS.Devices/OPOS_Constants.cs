// Stands in for the OPOS device interop (POS.Devices): the common result code as an enum.
namespace POS.Devices
{
    public enum OPOS_Constants
    {
        OPOS_SUCCESS = 0
    }
}
