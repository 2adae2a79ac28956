// Stands in for the OPOS device interop (POS.Devices): the creatable scale control.
namespace POS.Devices
{
    public class OPOSScaleClass : OPOSScale
    {
    }
}
