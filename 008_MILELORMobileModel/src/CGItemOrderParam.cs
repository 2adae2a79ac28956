/*
 * Holds the filter and paging values for an order query. The available fields are sheet number,
 * creation date range, branch, supplier-related codes and item fields. Each property wraps its own
 * private field with no validation, so any value a caller sets comes back unchanged. Unset strings
 * read null, softid reads null, and PageIndex and PageSize read 0. Whether null means "no filter",
 * and what each flag value means, is decided by the code that consumes this object.
 */
namespace MILELOR.Mobile.Model
{
    public class CGItemOrderParam
    {
        /// <summary>
        /// Nullable, so an unset ID can be told apart from an explicit 0.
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
        /// Kept as a string, not a DateTime, so no parsing or format check happens here. beginDate
        /// and endDate are also never compared, so an end before a start is stored as given.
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
        /// Reads 0 when not set. Whether paging counts from 0 or 1 is left to the code that reads
        /// it.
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

        /// <summary>
        /// Also reads 0 when unset, and nothing here rejects a zero or negative page size.
        /// </summary>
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
        /// This flag and the item fields below have no summary and no default. Any string,
        /// including null, is stored exactly as given.
        /// </summary>
        private string _approve_flag;
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        private string _item_subno;
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }

        private string _item_name;
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }

        private string _item_have_ok;
        public string item_have_ok
        {
            get { return _item_have_ok; }
            set { _item_have_ok = value; }
        }
    }
}
