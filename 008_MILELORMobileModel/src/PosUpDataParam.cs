/*
 * Holds four strings, softId, userID, upInfo and updata, in a plain settable object. Each field
 * starts null, and each setter stores whatever it receives, null or empty text included, with no
 * checks.
 */
namespace MILELOR.Mobile.Model
{
    public class PosUpDataParam
    {
        private string _softId;
        private string _userID;
        private string _upInfo;
        private string _updata;
        /// <summary>
        /// 软件ID
        /// </summary>
        public string softId
        {
            set { _softId = value; }
            get { return _softId; }
        }
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string userID
        {
            set { _userID = value; }
            get { return _userID; }
        }
        /// <summary>
        /// 传上信息
        /// </summary>
        public string upInfo
        {
            set { _upInfo = value; }
            get { return _upInfo; }
        }
        /// <summary>
        /// This is only a string, though it shares its name with the updata base class that the
        /// upload types in this namespace derive from.
        /// </summary>
        public string updata
        {
            set { _updata = value; }
            get { return _updata; }
        }

    }
}
