// Stands in for the OPOS device interop (POS.Devices): the creatable cash drawer control.
namespace POS.Devices
{
    public class OPOSCashDrawerClass : OPOSCashDrawer
    {
    }
}
