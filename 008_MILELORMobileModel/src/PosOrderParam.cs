/*
 * Holds the filter and paging values for querying orders. The first nine properties match
 * CGItemOrderParam one for one in name and type, and the rest add more string filters. Each
 * property is a get/set pair over its own private field with only the language defaults. So unset
 * strings and softid read null, and PageIndex and PageSize read 0. Because every filter is a free
 * string, the meaning of each flag value is set by the code that consumes this object.
 */
namespace MILELOR.Mobile.Model
{
    public class PosOrderParam
    {
        /// <summary>
        /// Nullable, so a request may leave it out. Readers must handle null before using the
        /// value.
        /// </summary>
        private int? _softid;
        /// <summary>
        /// 授权ID
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _sheetNo;
        /// <summary>
        /// 单号
        /// </summary>
        public string sheetNo
        {
            get { return _sheetNo; }
            set { _sheetNo = value; }
        }

        /// <summary>
        /// beginDate and endDate are plain strings. No parsing, format or order check happens here,
        /// so an end before a start is kept as given.
        /// </summary>
        private string _beginDate;
        /// <summary>
        /// 制单开始时间
        /// </summary>
        public string beginDate
        {
            get { return _beginDate; }
            set { _beginDate = value; }
        }

        private string _endDate;
        /// <summary>
        /// 制单结束时间
        /// </summary>
        public string endDate
        {
            get { return _endDate; }
            set { _endDate = value; }
        }

        /// <summary>
        /// PageIndex and PageSize default to 0 when the caller does not set them. Any range check
        /// is left to the reader.
        /// </summary>
        private int _PageIndex;
        /// <summary>
        /// 页索引
        /// </summary>
        public int PageIndex
        {
            get { return _PageIndex; }
            set { _PageIndex = value; }
        }

        private int _PageSize;
        /// <summary>
        /// 每页记录数
        /// </summary>
        public int PageSize
        {
            get { return _PageSize; }
            set { _PageSize = value; }
        }

        private string _branchNo;
        /// <summary>
        /// 机构号
        /// </summary>
        public string branchNo
        {
            get { return _branchNo; }
            set { _branchNo = value; }
        }

        private string _d_branchNo;
        /// <summary>
        /// 兑单机构
        /// </summary>
        public string d_branchNo
        {
            get { return _d_branchNo; }
            set { _d_branchNo = value; }
        }

        private string _sup_no;
        /// <summary>
        /// 往来单位编号
        /// </summary>
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }

        /// <summary>
        /// From here on, only approve_flag is shared with CGItemOrderParam; the other fields exist
        /// only in this class. sup_tel is a string, so any phone text is accepted.
        /// </summary>
        private string _sup_tel;
        /// <summary>
        /// 往来单位电话
        /// </summary>
        public string sup_tel
        {
            get { return _sup_tel; }
            set { _sup_tel = value; }
        }

        private string _deal_man;
        /// <summary>
        /// 经手人
        /// </summary>
        public string deal_man
        {
            get { return _deal_man; }
            set { _deal_man = value; }
        }

        private string _oper_id;
        /// <summary>
        /// 操作员编码
        /// </summary>
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        /// <summary>
        /// A string, not a bool or enum, so any value may be stored. The allowed values are not
        /// defined in this class.
        /// </summary>
        private string _startpick_flag;
        /// <summary>
        /// 拣货情况
        /// </summary>
        public string startpick_flag
        {
            get { return _startpick_flag; }
            set { _startpick_flag = value; }
        }

        /// <summary>
        /// approve_flag and the flag fields after it have no summary and no initializer, so each
        /// reads null until set.
        /// </summary>
        private string _approve_flag;
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        private string _is_quote;
        public string is_quote
        {
            get { return _is_quote; }
            set { _is_quote = value; }
        }

        private string _order_status;
        public string order_status
        {
            get { return _order_status; }
            set { _order_status = value; }
        }

        private string _visa_id;
        public string visa_id
        {
            get { return _visa_id; }
            set { _visa_id = value; }
        }

        private string _visa_in;
        public string visa_in
        {
            get { return _visa_in; }
            set { _visa_in = value; }
        }

        private string _bill_flag;
        public string bill_flag
        {
            get { return _bill_flag; }
            set { _bill_flag = value; }
        }

        private string _supcust_flag;
        public string supcust_flag
        {
            get { return _supcust_flag; }
            set { _supcust_flag = value; }
        }

        private string _del_flag;
        public string del_flag
        {
            get { return _del_flag; }
            set { _del_flag = value; }
        }

        /// <summary>
        /// item_no is the only item filter here, whereas CGItemOrderParam filters on item_subno and
        /// item_name instead.
        /// </summary>
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }

        /// <summary>
        /// peridos_no is used exactly as spelled. Renaming it changes the public property name that
        /// every caller depends on.
        /// </summary>
        private string _peridos_no;
        public string peridos_no
        {
            get { return _peridos_no; }
            set { _peridos_no = value; }
        }

        private string _account_flag;
        public string account_flag
        {
            get { return _account_flag; }
            set { _account_flag = value; }
        }

        private string _settle_flag;
        public string settle_flag
        {
            get { return _settle_flag; }
            set { _settle_flag = value; }
        }
    }
}
