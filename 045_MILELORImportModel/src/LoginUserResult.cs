/*
 * Carries the extra values a login returns on top of Result, all as plain settable properties with
 * no logic of their own.
 */
namespace MILELOR.Import.Model
{
    public class LoginUserResult : Result
    {
        public string sKey { get; set; }

        public string sBranch_no { get; set; }
        
        public string dSerTime { get; set; }

        public string sGrant { get; set; }

        public int softid { get; set; }

        public string operid { get; set; }

        public string softName { get; set; }
    }
}
