/*
 * Describes one row of the front-counter sales summary report: store identity, sale, gift and
 * return quantities and amounts, tax, and colour/size keys. Every member is a get/set property
 * over a private field with no logic. Totals and differences such as net sales are not computed
 * here and must be filled by whatever builds the row. Unlike the stock result classes, it does not
 * derive from PagingEntity.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 前台销售汇总报表
    /// </summary>
    public class QianTaiSaleTotReportResult
    {
        /// <summary>
        /// Nullable, so a row can carry no software number at all; a plain int would read 0
        /// instead.
        /// </summary>
        private int? _softid;
        /// <summary>
        /// 软件编号
        /// </summary>
        public int? softid { get { return this._softid; } set { this._softid = value; } }

        private string _branch_no;
        /// <summary>
        /// 门店编号
        /// </summary>
        public string branch_no { get { return this._branch_no; } set { this._branch_no = value; } }

        private string _branch_name;
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name { get { return this._branch_name; } set { this._branch_name = value; } }

        private decimal _sale_qty;
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal sale_qty { get { return this._sale_qty; } set { this._sale_qty = value; } }

        /// <summary>
        /// Typed decimal like the quantity fields, so a rate and a quantity look the same to the
        /// compiler; nothing here checks its range.
        /// </summary>
        private decimal _v_sale_rqty;
        /// <summary>
        /// 扣率
        /// </summary>
        public decimal v_sale_rqty { get { return this._v_sale_rqty; } set { this._v_sale_rqty = value; } }

        private decimal _v_sale_ramt;
        /// <summary>
        /// 扣率后销售金额
        /// </summary>
        public decimal v_sale_ramt { get { return this._v_sale_ramt; } set { this._v_sale_ramt = value; } }

        private decimal _sale_amount;
        /// <summary>
        /// 含税金额
        /// </summary>
        public decimal sale_amount { get { return this._sale_amount; } set { this._sale_amount = value; } }
        
        private decimal _sour_namt;
        /// <summary>
        /// 成本金额
        /// </summary>
        public decimal sour_namt { get { return this._sour_namt; } set { this._sour_namt = value; } }

        /// <summary>
        /// sale_amt is the only nullable amount in the class: null means no value was set, while
        /// every other decimal defaults to 0. Code summing rows needs to handle null here, for
        /// example with ?? 0, but not elsewhere.
        /// </summary>
        private decimal? _sale_amt;
        /// <summary>
        /// 零售金额
        /// </summary>
        public decimal? sale_amt { get { return this._sale_amt; } set { this._sale_amt = value; } }

        /// <summary>
        /// Separate from sale_amt despite the same description, and non-nullable; the class does
        /// not keep the two in step.
        /// </summary>
        private decimal _sale_namt;
        /// <summary>
        /// 零售金额
        /// </summary>
        public decimal sale_namt { get { return this._sale_namt; } set { this._sale_namt = value; } }

        private decimal _give_qty;
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal give_qty { get { return this._give_qty; } set { this._give_qty = value; } }

        private decimal _ret_qty;
        /// <summary>
        /// 退货数量
        /// </summary>
        public decimal ret_qty { get { return this._ret_qty; } set { this._ret_qty = value; } }

        /// <summary>
        /// ret_qty and ret_amt are independent fields. For example, ret_qty 2 with ret_amt 0 is
        /// accepted, since no relation between them is enforced.
        /// </summary>
        private decimal _ret_amt;
        /// <summary>
        /// 退货含税金额
        /// </summary>
        public decimal ret_amt { get { return this._ret_amt; } set { this._ret_amt = value; } }

        private decimal _ret_namt;
        /// <summary>
        /// 退货零售金额
        /// </summary>
        public decimal ret_namt { get { return this._ret_namt; } set { this._ret_namt = value; } }

        private decimal _sale_rqty;
        /// <summary>
        /// 备货数量
        /// </summary>
        public decimal sale_rqty { get { return this._sale_rqty; } set { this._sale_rqty = value; } }

        private decimal _sale_ramt;
        /// <summary>
        /// 备货辅订金额
        /// </summary>
        public decimal sale_ramt { get { return this._sale_ramt; } set { this._sale_ramt = value; } }

        private decimal _sale_rnamt;
        /// <summary>
        /// 本次实收零金额
        /// </summary>
        public decimal sale_rnamt { get { return this._sale_rnamt; } set { this._sale_rnamt = value; } }

        private decimal _tax_amt;
        /// <summary>
        /// 税额
        /// </summary>
        public decimal tax_amt { get { return this._tax_amt; } set { this._tax_amt = value; } }

        private string _colorcm_barcode;
        /// <summary>
        /// 颜色尺码条码
        /// </summary>
        public string colorcm_barcode { get { return this._colorcm_barcode; } set { this._colorcm_barcode = value; } }

        private string _color_no;
        /// <summary>
        /// 颜色编号
        /// </summary>
        public string color_no { get { return this._color_no; } set { this._color_no = value; } }

        private string _cm_no;
        /// <summary>
        /// 尺码编号
        /// </summary>
        public string cm_no { get { return this._cm_no; } set { this._cm_no = value; } }

        /// <summary>
        /// page_count is an int on each row rather than a member of a paging base class, so a total
        /// count sent this way is repeated on every object.
        /// </summary>
        private int _page_count;
        /// <summary>
        /// 总数
        /// </summary>
        public int page_count { get { return this._page_count; } set { this._page_count = value; } }

        /// <summary>
        /// flag is free text; no set of allowed values is defined here.
        /// </summary>
        private string _flag;
        /// <summary>
        /// 处理标志
        /// </summary>
        public string flag { get { return this._flag; } set { this._flag = value; } }
    }
}
