/*
 * Carries a byte payload with an sMd5 string, a boolReturn flag, and an error message and code.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class DownDataReult
    {
        public string sMd5 { get; set; }

        public byte[] bData { get; set; }

        public bool boolReturn { get; set; }

        public string errMsg { get; set; }

        public string sErrCode { get; set; }
    }
}
