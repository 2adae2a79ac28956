/*
 * Pairs a file name with a version string; UpdateObj lists these.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class UpDateFiles
    {
        public string sFilename { get;  set; }
        public string sVer { get;  set; }
    }
}
