/*
 * Carries four string values as one parameter object with no logic of its own; every property
 * starts as null until a caller sets it, and nothing checks what is assigned.
 */
namespace MILELOR.Import.Model
{
    public class PosUpDataParam
    {
        private string _softId;
        private string _userID;
        private string _upInfo;
        private string _updata;

        public string softId { get { return _softId; } set { _softId = value; } }
        public string userID { get { return _userID; } set { _userID = value; } }
        public string upInfo { get { return _upInfo; } set { _upInfo = value; } }
        public string updata { get { return _updata; } set { _updata = value; } }

    }
}
