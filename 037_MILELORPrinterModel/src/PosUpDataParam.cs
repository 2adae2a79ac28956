/*
 * Carries four string values, softId, userID, upInfo and updata, as settable properties with no
 * checks.
 */
namespace MILELOR.Printer.Model
{
    public class PosUpDataParam
    {
        public string softId { get; set; }

        public string userID { get; set; }

        public string upInfo { get; set; }

        public string updata { get; set; }
    }
}
