// Stands in for the OPOS device interop (POS.Devices): the creatable POS printer control.
namespace POS.Devices
{
    public class OPOSPOSPrinterClass : OPOSPOSPrinter
    {
    }
}
