// Stands in for the OPOS device interop (POS.Devices): the common result code.
namespace POS.Devices
{
    public class OPOSConstants
    {
        public const int OPOS_SUCCESS = 0;
    }
}
