/*
 * Carries the filters and paging values for one cashier sales query as a mutable object with no
 * base class and no validation. Each property reads or writes its own private field, so unset text
 * filters stay null and a caller may supply any mix of them. Dates, flags and codes are all plain
 * strings, so their format is up to the code that reads them.
 */
using System;


/*
 *
 — File:        QianTaiShouYingParam.cs
-- Create date    : [2019/7/19]
-- Description    : 前台收银参数实体
 */
namespace MILELOR.Mobile.Model
{
    public class QianTaiShouYingParam
    {
        /// <summary>
        /// int? keeps "not given" (null) apart from 0; pageIndex and page_count have no such state
        /// and start at 0.
        /// </summary>
        private Nullable<int> _softid;   //软件ID
        private string _branch_type;   //门店类型
        private string _branch_no;   //门店编码
        private string _sech_key;   //条码或助记码
        private string _item_name;   //商品名称
        private string _oper_id;   //营业员
        private string _sup_no;   //供应商编码
        /// <summary>
        /// beginDate and endDate are unparsed text, so an empty or badly formed value is stored as
        /// is, and no ordering between them is checked.
        /// </summary>
        private string _beginDate;   //开始日期
        private string _endDate;   //结束日期
        private string _coin_no;   //货币类型
        private string _jh;   //交货日期
        /// <summary>
        /// A string rather than a bool, so no set of accepted values is enforced here; any text,
        /// null included, is stored.
        /// </summary>
        private string _is_query;   //是否查询
        private string _pact_no;   //合约号
        private string _zg_no;   //导购员
        private string _sale_no;   //零售单号
        /// <summary>
        /// Paging values are not bounded, so a zero or negative value passes straight through.
        /// </summary>
        private int _pageIndex;   //page_index
        private int _page_count;   //page_count

        //软件ID
        public Nullable<int> softid
        {
            get { return this._softid; }
            set { this._softid = value; }
        }
        ///门店类型
        public string branch_type
        {
            get { return this._branch_type; }
            set { this._branch_type = value; }
        }
        /// 门店编码
        public string branch_no
        {
            get { return this._branch_no; }
            set { this._branch_no = value; }
        }
        /// 条码或助记码
        public string sech_key
        {
            get { return this._sech_key; }
            set { this._sech_key = value; }
        }
        /// 商品名称
        public string item_name
        {
            get { return this._item_name; }
            set { this._item_name = value; }
        }
        /// 营业员
        public string oper_id
        {
            get { return this._oper_id; }
            set { this._oper_id = value; }
        }
        /// 供应商编码
        public string sup_no
        {
            get { return this._sup_no; }
            set { this._sup_no = value; }
        }
        ///开始日期
        public string beginDate
        {
            get { return this._beginDate; }
            set { this._beginDate = value; }
        }
        /// 结束日期
        public string endDate
        {
            get { return this._endDate; }
            set { this._endDate = value; }
        }
        /// 货币类型
        public string coin_no
        {
            get { return this._coin_no; }
            set { this._coin_no = value; }
        }
        /// 交货日期
        public string jh
        {
            get { return this._jh; }
            set { this._jh = value; }
        }
        /// 是否查询
        public string is_query
        {
            get { return this._is_query; }
            set { this._is_query = value; }
        }
        /// 合约号
        public string pact_no
        {
            get { return this._pact_no; }
            set { this._pact_no = value; }
        }
        /// 导购员
        public string zg_no
        {
            get { return this._zg_no; }
            set { this._zg_no = value; }
        }
        /// 零售单号
        public string sale_no
        {
            get { return this._sale_no; }
            set { this._sale_no = value; }
        }
        /// page_index
        public int pageIndex
        {
            get { return this._pageIndex; }
            set { this._pageIndex = value; }
        }
        ///　page_count
        public int page_count
        {
            get { return this._page_count; }
            set { this._page_count = value; }
        }

        /// <summary>
        /// Sets nothing, so the defaults hold until setters run: null strings, a null softid and
        /// zero paging ints.
        /// </summary>
        public QianTaiShouYingParam()
        {
        }
    }
}
