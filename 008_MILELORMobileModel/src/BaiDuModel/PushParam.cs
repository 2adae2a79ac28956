/*
 * A plain data holder with five get/set properties over private fields. It stores what it is given
 * without validation or computation, so a new instance has softId 0 and every string null until a
 * caller assigns them.
 */
namespace MILELOR.Mobile.Model.BaiDuModel
{
    public class PushParam
    {

        /// <summary>
        /// softId is a non-nullable int, so an unset value reads as 0 and cannot be told apart from
        /// an explicitly assigned 0.
        /// </summary>
        private int _softId;

        public int softId
        {
            get { return _softId; }
            set { _softId = value; }
        }

        private string _userId;

        public string userId
        {
            get { return _userId; }
            set { _userId = value; }
        }

        private string _fromName;

        public string fromName
        {
            get { return _fromName; }
            set { _fromName = value; }
        }

        private string _msgTitle;

        public string msgTitle
        {
            get { return _msgTitle; }
            set { _msgTitle = value; }
        }

        private string _msgText;

        public string msgText
        {
            get { return _msgText; }
            set { _msgText = value; }
        }
    }
}
