/*
 * Two plain data classes: ConfigSendMsgSer holds three string settings plus a list of
 * ConfigSendMsg entries, and each ConfigSendMsg holds four strings. Neither class reads, parses or
 * checks its values, and nothing is initialised, so every property, the list included, stays null
 * until assigned.
 */
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    public class ConfigSendMsgSer
    {

        /// <summary>
        /// Kept as a string, not a bool, so any text is accepted, and the meaning of its values
        /// rests with the code that reads it.
        /// </summary>
        private string _sendMsg;

        /// <summary>
        /// 发送短信的标志
        /// </summary>
        public string sendMsg
        {
            get { return _sendMsg; }
            set { _sendMsg = value; }
        }


        /// <summary>
        /// The time is also a raw string; no format is enforced or parsed here, so a malformed
        /// value is stored without complaint.
        /// </summary>
        private string _sendMsgTime;

        /// <summary>
        /// 发送短信时间
        /// </summary>
        public string sendMsgTime
        {
            get { return _sendMsgTime; }
            set { _sendMsgTime = value; }
        }

        private string _sendMsgURL;
        /// <summary>
        /// 调用接口URL
        /// </summary>
        public string sendMsgURL
        {
            get { return _sendMsgURL; }
            set { _sendMsgURL = value; }
        }

        /// <summary>
        /// The list is never created by the class, so callers must assign it or check for null
        /// before adding to it or looping over it. The setter stores the caller's list reference,
        /// so later changes to that list show through this property.
        /// </summary>
        private List<ConfigSendMsg> _sendMsgList;
        public List<ConfigSendMsg> sendMsgList
        {
            get { return _sendMsgList; }
            set { _sendMsgList = value; }
        }

    }

    public class ConfigSendMsg
    {
        private string _ompanyId;
        /// <summary>
        /// 门店Id
        /// </summary>
        public string ompanyId
        {
            get { return _ompanyId; }
            set { _ompanyId = value; }
        }

        /// <summary>
        /// BdAddr and BdName are independent strings; nothing here ties one to the other or checks
        /// the address format.
        /// </summary>
        private string _BdAddr;
        /// <summary>
        /// 蓝牙地址
        /// </summary>
        public string BdAddr
        {
            get { return _BdAddr; }
            set { _BdAddr = value; }
        }

        private string _BdName;
        /// <summary>
        /// 蓝牙名称
        /// </summary>
        public string BdName
        {
            get { return _BdName; }
            set { _BdName = value; }
        }

        private string _CustName;
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName
        {
            get { return _CustName; }
            set { _CustName = value; }
        }
    }
}
