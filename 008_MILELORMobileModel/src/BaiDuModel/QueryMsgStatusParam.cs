/*
 * Adds msg_ids to PushParam; the msg_ids property reads and writes the _MsgID field.
 */
namespace MILELOR.Mobile.Model.BaiDuModel
{
    public class QueryMsgStatusParam: PushParam
    {
        private string _MsgID;

        public string msg_ids
        {
            get { return _MsgID; }
            set { _MsgID = value; }
        }

    }
    
}
