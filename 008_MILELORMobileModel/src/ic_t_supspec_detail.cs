/*
 * Carries one line of a special-price sheet as a serializable record of get/set properties, each
 * backed by one private field. The line ties to its sheet through sheet_no and to an item through
 * item_no and barcode. No property validates or converts its value, so the field initializers are
 * the only rules: the special amounts and reserve numbers start at 0, unit_factor starts at 1, and
 * the confirmed, special and supplier prices start as null.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// ic_t_supspec_detail:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class ic_t_supspec_detail
    {
        /// <summary>
        /// The constructor body is empty, so a new line relies on the initializers: it reads 0 for
        /// flow_id, spec_prc, spec_qty, num1 to num3 and sour_prc, 1 for unit_factor, and null for
        /// every other field.
        /// </summary>
        public ic_t_supspec_detail()
        { }
        #region Model
        private decimal _flow_id;
        private string _sheet_no;
        private string _item_no;
        /// <summary>
        /// These nullable amounts start at 0 instead of null, but their setters still accept null,
        /// so code that reads them must handle both.
        /// </summary>
        private decimal? _spec_prc = 0;
        private decimal? _spec_qty = 0;
        private string _other1;
        private string _other2;
        private string _other3;
        private decimal? _num1 = 0;
        private decimal? _num2 = 0;
        private decimal? _num3 = 0;
        private string _barcode;
        private string _in_sheet;
        /// <summary>
        /// _salespec_price, _spec_price and _price have no initializer and read null until set, so
        /// a missing price is null here while a missing special amount is 0.
        /// </summary>
        private decimal? _salespec_price;
        private decimal? _sour_prc = 0;
        private string _unit_no;
        /// <summary>
        /// unit_factor cannot be null and defaults to 1; its setter stores whatever it receives,
        /// including 0 or a negative value.
        /// </summary>
        private decimal _unit_factor = 1;
        private decimal? _spec_price;
        private decimal? _price;
        /// <summary>
        /// flow_id is a non-nullable decimal, so an unassigned row reports 0 rather than null.
        /// </summary>
        public decimal flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 商品代码
        /// </summary>
        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }
        /// <summary>
        /// 特价金额(积分)
        /// </summary>
        public decimal? spec_prc
        {
            set { _spec_prc = value; }
            get { return _spec_prc; }
        }
        /// <summary>
        /// 特价数量
        /// </summary>
        public decimal? spec_qty
        {
            set { _spec_qty = value; }
            get { return _spec_qty; }
        }
        /// <summary>
        /// other1
        /// </summary>
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        /// <summary>
        /// other2
        /// </summary>
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        /// <summary>
        /// other3
        /// </summary>
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        /// <summary>
        /// 预留数值1
        /// </summary>
        public decimal? num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }
        /// <summary>
        /// 预留数值2
        /// </summary>
        public decimal? num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        /// <summary>
        /// 预留数值3
        /// </summary>
        public decimal? num3
        {
            set { _num3 = value; }
            get { return _num3; }
        }
        /// <summary>
        /// 条形码
        /// </summary>
        public string barcode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        /// <summary>
        /// 入库单号
        /// </summary>
        public string in_sheet
        {
            set { _in_sheet = value; }
            get { return _in_sheet; }
        }
        /// <summary>
        /// 确认后的特价
        /// </summary>
        public decimal? salespec_price
        {
            set { _salespec_price = value; }
            get { return _salespec_price; }
        }
        /// <summary>
        /// 原价
        /// </summary>
        public decimal? sour_prc
        {
            set { _sour_prc = value; }
            get { return _sour_prc; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
        /// <summary>
        /// 换算率
        /// </summary>
        public decimal unit_factor
        {
            set { _unit_factor = value; }
            get { return _unit_factor; }
        }
        /// <summary>
        /// 特价
        /// </summary>
        public decimal? spec_price
        {
            set { _spec_price = value; }
            get { return _spec_price; }
        }
        /// <summary>
        /// 供应商原价
        /// </summary>
        public decimal? price
        {
            set { _price = value; }
            get { return _price; }
        }
        #endregion Model

    }
}
