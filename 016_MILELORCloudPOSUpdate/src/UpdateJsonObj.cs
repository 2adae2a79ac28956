/*
 * Plain data shapes: UpdateObj carries a main version string and a list of UpDateFiles, each
 * pairing a file name with a version.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Update
{
    public class UpDateFiles
    {
        public string sFilename { get; set; }
        public string sVer { get; set; }
    }

    public class UpdateObj
    {
        public string sMainVer { get; set; }
        public List<UpDateFiles> ListFiles { get; set; }
    }
}
