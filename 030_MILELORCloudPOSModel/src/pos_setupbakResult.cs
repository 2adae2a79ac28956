/*
 * Result counterpart of pos_setupbakParam, with a nullable softid and an extra jh_name. All values
 * are stored as given.
 */
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///pos_setupbakResult
    ///</summary>
    public class pos_setupbakResult
    {
        public int? softid { get; set; }
        public string branch_no { get; set; }
        public string jh_no { get; set; }
        public string setup_txt { get; set; }
        public string jh_name { get; set; }
    }
}
