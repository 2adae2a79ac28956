/*
 * Gathers the filters and paging values for one cashier report query into a mutable object that
 * has no base class and no logic. Each property reads and writes its private field directly, so a
 * caller may set any subset, and text filters left unset stay null. Dates and counts are kept as
 * strings, so parsing and range checks are left to whichever code consumes the object.
 */
using System;

/*
 *
 — File:        QianTaiSelReportParam.cs
-- Create date    : [2019/7/22]
-- Description    : 前台收银查询参数实体
 */
namespace MILELOR.Mobile.Model
{
    public class QianTaiSelReportParam
    {
        /// <summary>
        /// Declared as int? so that an unset value reads as null and stays distinct from 0, which
        /// the plain int paging fields below cannot express.
        /// </summary>
        private Nullable<int> _softid;   //机号
        private string _branch_type;   //门店类型
        private string _branch_no;   //门店编码
        /// <summary>
        /// sech_key is a separate filter from colorcm_barcode and item_name; setting one does not
        /// fill or clear the others.
        /// </summary>
        private string _sech_key;   //条码或助记码
        private string _item_name;   //商品名称
        private string _item_no;   //货号
        private string _colorcm_barcode;   //条码
        private string _clsno_type;   //分类类型
        private string _item_clsno;   //分类编码
        private string _item_brand;   //品牌编码
        private string _item_brandname;   //品牌
        private string _sup_no;   //供应商编码
        /// <summary>
        /// beginDate and endDate are free text, so an empty or malformed date is stored unchanged,
        /// and nothing here checks that the start comes before the end.
        /// </summary>
        private string _beginDate;   //合同开始日期
        private string _endDate;   //合同截止日期
        /// <summary>
        /// item_qty, item_stock, order_qty and order_stock are counts held as strings, so a
        /// non-numeric value such as an empty string is accepted here.
        /// </summary>
        private string _item_qty;   //指令家数
        private string _item_stock;   //指令件数
        /// <summary>
        /// Both paging values are 0 when not assigned and are not bounded, so a negative page index
        /// or count is kept as given.
        /// </summary>
        private int _pageIndex;   //page_index
        private int _page_count;   //page_count
        private string _order_qty;   //查询拆分家数
        private string _order_stock;   //查询拆分件数


        /// 机号
        public Nullable<int> softid
        {
            get { return this._softid; }
            set { this._softid = value; }
        }
        /// 门店类型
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
        /// 货号
        public string item_no
        {
            get { return this._item_no; }
            set { this._item_no = value; }
        }
        /// 条码
        public string colorcm_barcode
        {
            get { return this._colorcm_barcode; }
            set { this._colorcm_barcode = value; }
        }
        /// 分类类型
        public string clsno_type
        {
            get { return this._clsno_type; }
            set { this._clsno_type = value; }
        }
        /// 分类编码
        public string item_clsno
        {
            get { return this._item_clsno; }
            set { this._item_clsno = value; }
        }
        /// 品牌编码
        public string item_brand
        {
            get { return this._item_brand; }
            set { this._item_brand = value; }
        }
        /// 品牌
        public string item_brandname
        {
            get { return this._item_brandname; }
            set { this._item_brandname = value; }
        }
        /// 供应商编码
        public string sup_no
        {
            get { return this._sup_no; }
            set { this._sup_no = value; }
        }
        /// 合同开始日期
        public string beginDate
        {
            get { return this._beginDate; }
            set { this._beginDate = value; }
        }
        /// 合同截止日期
        public string endDate
        {
            get { return this._endDate; }
            set { this._endDate = value; }
        }
        /// 指令家数
        public string item_qty
        {
            get { return this._item_qty; }
            set { this._item_qty = value; }
        }
        /// 指令件数
        public string item_stock
        {
            get { return this._item_stock; }
            set { this._item_stock = value; }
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
        /// 查询拆分家数
        public string order_qty
        {
            get { return this._order_qty; }
            set { this._order_qty = value; }
        }
        /// 查询拆分件数
        public string order_stock
        {
            get { return this._order_stock; }
            set { this._order_stock = value; }
        }

        /// <summary>
        /// Leaves all string fields null, softid null and pageIndex and page_count at 0; callers
        /// fill in the rest through the setters.
        /// </summary>
        public QianTaiSelReportParam()
        { }
    }
}
