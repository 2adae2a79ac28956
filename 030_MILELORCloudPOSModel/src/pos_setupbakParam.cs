/*
 * Parameter object with softid, branch_no, jh_no and setup_txt, all plain properties with no
 * checks.
 */
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///pos_setupbakParam
    ///</summary>
    public class pos_setupbakParam
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string jh_no { get; set; }
        public string setup_txt { get; set; }
    }
}
