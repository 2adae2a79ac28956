/*
 * Groups a nullable integer iSoftid with four strings for user id, password, branch number and
 * sIsfast; nothing is validated, and every property starts as null.
 */
namespace MILELOR.Import.Model
{
    public class UserInfo
    {
        private int? _iSoftid;
        public int? iSoftid { get { return _iSoftid; } set { _iSoftid = value; } }
        private string _sUserId;
        public string sUserId { get { return _sUserId; } set { _sUserId = value; } }
        private string _sUserPwd;
        public string sUserPwd { get { return _sUserPwd; } set { _sUserPwd = value; } }
        private string _sBranch_no;
        public string sBranch_no { get { return _sBranch_no; } set { _sBranch_no = value; } }
        private string _sIsfast;
        public string sIsfast { get { return _sIsfast; } set { _sIsfast = value; } }
    }
}
