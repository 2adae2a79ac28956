/*
 * Carries the values produced by a login as a subclass of Result, adding read/write properties
 * that each store into and return from their own private field with no checks or conversions.
 * Unset string members stay null and softid stays 0.
 */
using MILELOR.DMSFrame;

namespace MILELOR.Mobile.Model
{
    public class LoginUserResult : Result
    {
        /// <summary>
        /// Every field except _softid and _branchInfo is a string, so values such as the server
        /// time in _DSerTime or the flag in _isAdmin arrive as text, and any parsing into dates,
        /// numbers or booleans is left to the caller.
        /// </summary>
        private string _Skey;
        private string _Sbranch_no;
        private string _DSerTime;
        private string _sGrant;
        private string _sGrantValue;
        private int _softid;
        private string _operid;
        private string _softName;
        private string _tradeVer;
        /// <summary>
        /// _branchInfo is the only field typed as another model type rather than a string or int;
        /// its property adds no handling of its own.
        /// </summary>
        private sys_t_branch_info _branchInfo;
        private string _regSite;
        private string _isAdmin;
        private string _dongle;
        public string sKey
        {
            set { _Skey = value; }
            get { return _Skey; }
        }
        public string sBranch_no
        {
            set { _Sbranch_no = value; }
            get { return _Sbranch_no; }
        }
        public string dSerTime
        {
            set { _DSerTime = value; }
            get { return _DSerTime; }
        }
        public string sGrant
        {
            set { _sGrant = value; }
            get { return _sGrant; }
        }
        public string sGrantValue
        {
            set { _sGrantValue = value; }
            get { return _sGrantValue; }
        }
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string operid
        {
            set { _operid = value; }
            get { return _operid; }
        }
        public string softName
        {
            set { _softName = value; }
            get { return _softName; }
        }
        public string tradeVer
        {
            set { _tradeVer = value; }
            get { return _tradeVer; }
        }
        public sys_t_branch_info branchInfo
        {
            set { _branchInfo = value; }
            get { return _branchInfo; }
        }
        public string regSite
        {
            set { _regSite = value; }
            get { return _regSite; }
        }
        public string isAdmin
        {
            set { _isAdmin = value; }
            get { return _isAdmin; }
        }
        public string dongle
        {
            set { _dongle = value; }
            get { return _dongle; }
        }
    }
}
