namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Carrier details submitted against one sheet. Despite its name, items_json holds a
    /// SclDistJsonReqModel object rather than a JSON string, and it stays null until assigned.
    /// sheet_no and jh are plain strings with no checks.
    /// </summary>
    public class TransDistributionJsonReq : MILELOR.Mobile.Model.AppTransParam
    {
        /// <summary>
        /// 单号
        /// </summary>
        private string _sheet_no;
        /// <summary>
        /// 交接 SN
        /// </summary>
        private string _jh;
        /// <summary>
        /// JSON信息
        /// </summary>
        private MILELOR.Mobile.Model.SclDistJsonReqModel _items_json;

        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        /// <summary>
        /// 交接 SN
        /// </summary>
        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }

        /// <summary>
        /// JSON信息
        /// </summary>
        public MILELOR.Mobile.Model.SclDistJsonReqModel items_json
        {
            get { return _items_json; }
            set { _items_json = value; }
        }
    }
}
