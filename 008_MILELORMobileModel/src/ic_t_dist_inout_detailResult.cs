/*
 * Holds one detail line of a sheet as plain get/set properties over private fields, pairing a
 * sheet code with a row number and the item, quantities, prices and tax for that line. Every
 * property stores and returns its value unchanged, and none is derived from another, so amounts,
 * tax and quantities agree only if the caller sets them that way. sheet_sort is the only
 * non-nullable value type and starts at 0; every other number and the date start as null, and the
 * strings start as null.
 */
using System;

namespace MILELOR.Mobile.Model
{
        public class ic_t_dist_inout_detailResult
    {
            //单据编码
        private String _sheet_no;
        public String sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
                //商品编码
        private String _item_no;
        public String item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
                //计量单位
        private String _unit_no;
        public String unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
                //商品子编码
        private String _item_subno;
        public String item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
                //单位系数
        private Decimal? _unit_factor;
        /// <summary>
        /// Not applied to inout_qty or real_qty here; any conversion between units has to be done
        /// by the caller.
        /// </summary>
        public Decimal? unit_factor
        {
            get { return _unit_factor; }
            set { _unit_factor = value; }
        }
                //数量
        private Decimal? _inout_qty;
        public Decimal? inout_qty
        {
            get { return _inout_qty; }
            set { _inout_qty = value; }
        }
                //实收数量
        private Decimal? _real_qty;
        /// <summary>
        /// Kept alongside inout_qty with nothing to reconcile the two, so a line can hold different
        /// ordered and received amounts.
        /// </summary>
        public Decimal? real_qty
        {
            get { return _real_qty; }
            set { _real_qty = value; }
        }
                //进价
        private Decimal? _in_price;
        public Decimal? in_price
        {
            get { return _in_price; }
            set { _in_price = value; }
        }
                //售价
        private Decimal? _out_price;
        public Decimal? out_price
        {
            get { return _out_price; }
            set { _out_price = value; }
        }
                //金额
        private Decimal? _sub_amount;
        /// <summary>
        /// Not computed from a quantity and a price; for example, real_qty 3 with out_price 10
        /// leaves this null until 30 or another value is assigned.
        /// </summary>
        public Decimal? sub_amount
        {
            get { return _sub_amount; }
            set { _sub_amount = value; }
        }
                //有效日期
        private DateTime? _valid_date;
        /// <summary>
        /// Unlike the text dates in the member model, this is a real DateTime?, so null means no
        /// date and no string parsing is involved.
        /// </summary>
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
                //条码编号
        private String _barcode;
        public String barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
                //批发价
        private Decimal? _cost_price;
        public Decimal? cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }
                //其它1
        private String _other1;
        public String other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }
                //行号
        private Int32 _sheet_sort;
        /// <summary>
        /// Non-nullable, so a new line reads 0 until it is set, and a caller cannot tell an unset
        /// row from row 0.
        /// </summary>
        public Int32 sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }
                //交接单号
        private String _voucher_no;
        public String voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }
                //订单赊赠量
        private Decimal? _order_freeqty;
        public Decimal? order_freeqty
        {
            get { return _order_freeqty; }
            set { _order_freeqty = value; }
        }
                //箱号
        private String _chest_no;
        public String chest_no
        {
            get { return _chest_no; }
            set { _chest_no = value; }
        }
                //折扣
        private Decimal? _discount;
        public Decimal? discount
        {
            get { return _discount; }
            set { _discount = value; }
        }
                //交接单行
        private Int32? _voucher_sheet_sort;
        /// <summary>
        /// Nullable, unlike sheet_sort, so a line with no linked row can leave it null.
        /// </summary>
        public Int32? voucher_sheet_sort
        {
            get { return _voucher_sheet_sort; }
            set { _voucher_sheet_sort = value; }
        }
                //税率
        private Decimal? _tax;
        public Decimal? tax
        {
            get { return _tax; }
            set { _tax = value; }
        }
                //含税金额
        private Decimal? _tax_amt;
        /// <summary>
        /// Not derived from sub_namt and tax; setting sub_namt to 100 and a tax rate still leaves
        /// this null until it is assigned.
        /// </summary>
        public Decimal? tax_amt
        {
            get { return _tax_amt; }
            set { _tax_amt = value; }
        }
                //未税金额
        private Decimal? _sub_namt;
        public Decimal? sub_namt
        {
            get { return _sub_namt; }
            set { _sub_namt = value; }
        }
                //未税单价
        private Decimal? _real_nprice;
        public Decimal? real_nprice
        {
            get { return _real_nprice; }
            set { _real_nprice = value; }
        }
                //色号
        private String _color_no;
        public String color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }
                //核算性质
        private String _cm_no;
        public String cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }
       
    }
}
