// Stands in for the OPOS device interop (POS.Devices): the POS printer constants 001 uses.
namespace POS.Devices
{
    public enum OPOSPOSPrinterConstants
    {
        PTR_BM_ASIS = -11,
        PTR_BM_LEFT = -1,
        PTR_BM_CENTER = -2,
        PTR_BM_RIGHT = -3,
        PTR_PM_PAGE_MODE = 1,
        PTR_PM_PRINT_SAVE = 2,
        PTR_PM_CANCEL = 4
    }
}
