/*
 * Holds five string values, each in its own private field behind a plain get/set property, with no
 * validation or other logic.
 */
namespace MILELOR.Cloud.POS.Pay.WPay
{
    public class checkWzfDllIsillegal
    {
        /// <summary>
        /// The fields start as null and change only through the matching property setters.
        /// </summary>
        private string _sAction;
        private string _sMd5;
        private string _sUploadFile;
        private string _sFileVer;
        private string _sSendMsg;

        public string sAction
        {
            get { return _sAction; }
            set { _sAction = value; }
        }

        public string sMd5
        {
            get { return _sMd5; }
            set { _sMd5 = value; }
        }

        public string sUploadFile
        {
            get { return _sUploadFile; }
            set { _sUploadFile = value; }
        }

        public string sFileVer
        {
            get { return _sFileVer; }
            set { _sFileVer = value; }
        }

        public string sSendMsg
        {
            get { return _sSendMsg; }
            set { _sSendMsg = value; }
        }
    }
}
