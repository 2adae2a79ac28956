/*
 * Holds a user's login data: a nullable soft ID, user ID, password, branch number and sIsfast,
 * each a plain property over its own field.
 */
using MILELOR.DMSFrame.Entity;
using MILELOR.DMSFrame.Entity.Attributes;

namespace MILELOR.Printer.Model
{
    public class UserInfo
    {
        private int? _iSoftid;
        /// <summary>
        /// Nullable, so an unset iSoftid stays null rather than 0.
        /// </summary>
        public int? iSoftid
        {
            get { return this._iSoftid; }
            set { this._iSoftid = value; }
        }
        private string _sUserId;
        public string sUserId
        {
            get { return this._sUserId; }
            set { this._sUserId = value; }
        }
        private string _sUserPwd;
        public string sUserPwd
        {
            get { return this._sUserPwd; }
            set { this._sUserPwd = value; }
        }
        private string _sBranch_no;
        public string sBranch_no
        { 
           get{return _sBranch_no;}
           set{ _sBranch_no=value;}
        }
        private string _sIsfast;
        /// <summary>
        /// sIsfast is a string, not a bool; any text a caller stores is kept as is.
        /// </summary>
        public string sIsfast
        {
            get { return this._sIsfast; }
            set { this._sIsfast = value; }
        }
    }

}
