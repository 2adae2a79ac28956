/*
 * Holds one detail row as a serializable set of properties, each reading and writing its own
 * private field with no checks, except that tax and tax_amt share a single field. Numeric fields
 * with an initializer start at 0, or at 1 for discount. Fields without one start null, so a fresh
 * object already differs from one whose values were never assigned. Being [Serializable], it can
 * be copied by formatters that write the private fields directly rather than going through the
 * properties.
 */
using System;

namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// ic_t_dist_inout_detail:实体对象(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public class ic_t_dist_inout_detail  
	{
       
		/// <summary>
		/// Empty constructor; all starting values come from the field initializers below, which run
		/// before its body.
		/// </summary>
		public ic_t_dist_inout_detail()
		{}
		#region  属性		
		/// <summary>
		/// Non-nullable decimal, so an unset flow_id reads as 0, never null.
		/// </summary>
		private decimal _flow_id;
		private string _sheet_no;
		private string _item_no;
		private string _unit_no;
		/// <summary>
		/// From here the quantities and prices start at 0, but they stay nullable. Once any of them
		/// is assigned null, C# lifted arithmetic turns the whole expression null, e.g. 5 + null
		/// gives null, not 5.
		/// </summary>
		private decimal? _unit_factor =0;
	    private decimal? _inout_qty =0;
	    private decimal? _real_qty =0;		
		private decimal? _in_price =0;
		private decimal? _out_price =0;
		private decimal? _sub_amount = 0;
	    /// <summary>
	    /// These three have no initializer and start null, unlike the zero-initialised amounts
	    /// around them.
	    /// </summary>
	    private decimal? _sub_namt;
        private decimal? _real_nprice;
		private decimal? _tax;		
		private DateTime? _valid_date;
		private string _barcode;
		private decimal? _cost_price = 0;
		private string _other1;
		private string _other2;
		private string _other3;	    
	    private decimal? _num1 =0;
	    private decimal? _num2 = 0;
	    private decimal? _num3 = 0;	   
	    /// <summary>
	    /// Plain int defaulting to 0, so sheet_sort can never be null.
	    /// </summary>
	    private int _sheet_sort=0;		
		private string _voucher_no;
		private string _dhsheet_no;
		private decimal? _order_freeqty =0;
		/// <summary>
		/// Starts as the text "0" rather than null, so a null check will not spot an unset row.
		/// </summary>
		private string _pscy_sheet="0";
		private decimal? _inoutap_qty;
		private string _chest_no;
		/// <summary>
		/// Starts at 1 rather than 0, the only numeric field in this class with that default.
		/// </summary>
		private decimal? _discount=1;
		/// <summary>
		/// Nullable int starting null, unlike sheet_sort, which cannot be null.
		/// </summary>
		private int? _voucher_sheet_sort;
        private string _color_no;//颜色号
        private string _cm_no;//688采购订单号
        private DateTime? _birth_date;//出货时间

		/// <summary>
		/// The setter accepts any decimal, including 0 and negatives; nothing here keeps flow_id
		/// unique.
		/// </summary>
		public decimal flow_id
		{
			set{ _flow_id=value;}
			get{return _flow_id;}
		}
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		public string unit_no
		{
			set{ _unit_no=value;}
			get{return _unit_no;}
		}
		public decimal? unit_factor
		{
			set{ _unit_factor=value;}
			get{return _unit_factor;}
		}
		public decimal? inout_qty
		{
			set{ _inout_qty=value;}
			get{return _inout_qty;}
		}
		public decimal? real_qty
		{
			set{ _real_qty=value;}
			get{return _real_qty;}
		}
		public decimal? in_price
		{
			set{ _in_price=value;}
			get{return _in_price;}
		}
		public decimal? out_price
		{
			set{ _out_price=value;}
			get{return _out_price;}
		}
		public decimal? sub_amount
		{
			set{ _sub_amount=value;}
			get{return _sub_amount;}
		}

        public decimal? sub_namt
        {
            set { _sub_namt = value; }
            get { return _sub_namt; }
        }
        public decimal? real_nprice
        {
            set { _real_nprice = value; }
            get { return _real_nprice; }
        }

        /// <summary>
        /// tax_amt and tax both read and write _tax, so setting either changes what the other
        /// returns, e.g. tax_amt = 3 makes tax 3. A serializer that walks public properties emits
        /// the value twice, and on reading, whichever comes last wins.
        /// </summary>
        public decimal? tax_amt
        {
            set { _tax = value; }
            get { return _tax; }
        }
        public decimal? tax
        {
            set { _tax = value; }
            get { return _tax; }
        }
        public DateTime? valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }
        public string barcode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        public decimal? cost_price
        {
            set { _cost_price = value; }
            get { return _cost_price; }
        }
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        public decimal? num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }
        public decimal? num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        public decimal? num3
        {
            set { _num3 = value; }
            get { return _num3; }
        }
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// 到货单据号
        /// </summary>		
        public string dhsheet_no
        {
            set { _dhsheet_no = value; }
            get { return _dhsheet_no; }
        }
        /// <summary>
        /// 订货免费数量
        /// </summary>		
        public decimal? order_freeqty
        {
            set { _order_freeqty = value; }
            get { return _order_freeqty; }
        }
        /// <summary>
        /// 拼柜单据
        /// </summary>		
        public string pscy_sheet
        {
            set { _pscy_sheet = value; }
            get { return _pscy_sheet; }
        }
        /// <summary>
        /// 配货数量
        /// </summary>		
        public decimal? inoutap_qty
        {
            set { _inoutap_qty = value; }
            get { return _inoutap_qty; }
        }
        /// <summary>
        /// 订柜单柜号
        /// </summary>		
        public string chest_no
        {
            set { _chest_no = value; }
            get { return _chest_no; }
        }
        /// <summary>
        /// 折扣录入
        /// </summary>		
        public decimal? discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        public int? voucher_sheet_sort
        {
            set { _voucher_sheet_sort = value; }
            get { return _voucher_sheet_sort; }
        }

        /// <summary>
        /// 颜色号
        /// </summary>		
        public string color_no
        {
            set { _color_no = value; }
            get { return _color_no; }
        }
        /// <summary>
        /// 688采购订单号
        /// </summary>		
        public string cm_no
        {
            set { _cm_no = value; }
            get { return _cm_no; }
        }
        /// <summary>
        /// 出货时间
        /// </summary>		
        public DateTime? birth_date
        {
            set { _birth_date = value; }
            get { return _birth_date; }
        }
        #endregion

    }
}
