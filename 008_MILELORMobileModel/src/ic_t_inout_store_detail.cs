using System;
namespace MILELOR.Mobile.Model
{	
	/// <summary>
	/// ic_t_inout_store_detail:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class ic_t_inout_store_detail
	{
		#region Model
		/// <summary>
		/// Backing fields come first and the properties below only wrap them. Initial values here
		/// are the only defaults the class applies.
		/// </summary>
		private int _softid;
		private string _sheet_no;
		private string _item_no;
		private string _item_subno;
		private string _unit_no;
		/// <summary>
		/// _unit_factor has no initializer, so it starts at 0 even though the column default is 1.
		/// Dividing by it before it is set throws DivideByZeroException.
		/// </summary>
		private decimal _unit_factor;
		/// <summary>
		/// _in_qty starts at 0, matching the non-nullable column default.
		/// </summary>
		private decimal _in_qty = 0;
		/// <summary>
		/// Unlike _in_qty, _ret_qnty and _appoint_qty have no initializer, so they start as null
		/// even though their column default is 0.
		/// </summary>
		private decimal? _ret_qnty;
		private decimal? _appoint_qty;
		private int? _appoint_tkey;
		private string _appoint_type;
		/// <summary>
		/// _orgi_price starts at 0, matching its column default.
		/// </summary>
		private decimal? _orgi_price = 0;
		private DateTime? _approve_date;
		private string _other1;
		private string _barcode;
		private string _item_name;
		/// <summary>
		/// _sheet_sort starts at 0, so lines that are never numbered share position 0.
		/// </summary>
		private int? _sheet_sort = 0;
		private decimal? _sale_price;
		private decimal? _valid_price;
		private decimal? _cost_price;
		private decimal? _sub_amount;
		private decimal? _real_nprice;
		private decimal? _sub_namt;
		private decimal? _source_price;
		private decimal? _order_freeqty;
		private decimal? _tax;
		private decimal? _tax_amt;
		private decimal? _discount;
		private string _voucher_no;
		private int? _voucher_sheet_sort;
		private decimal? _cost_amt;
		private decimal? _org_amt;
		/// <summary>
		/// _color_no and _cm_no start as null, so a value must be assigned before the record
		/// reaches the non-nullable columns.
		/// </summary>
		private string _color_no;
		private string _cm_no;
		private DateTime? _valid_date;
		private DateTime? _begin_date;
		private decimal? _order_qty;
		private string _bw_storage;
		private decimal? _bw_stock_qty;
		private string _bw_storage_d;
		private decimal? _bw_stock_qty_d;
		/// <summary>
		/// Desc:流水号
		/// Default:
		/// Nullable:False
		/// </summary>
		public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		/// <summary>
		/// Desc:单据号
		/// Default:
		/// Nullable:False
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// Desc:货号
		/// Default:
		/// Nullable:False
		/// </summary>
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		/// <summary>
		/// Desc:子货号
		/// Default:
		/// Nullable:False
		/// </summary>
		public string item_subno
		{
			set{ _item_subno=value;}
			get{return _item_subno;}
		}
		/// <summary>
		/// Desc:单位
		/// Default:
		/// Nullable:False
		/// </summary>
		public string unit_no
		{
			set{ _unit_no=value;}
			get{return _unit_no;}
		}
		/// <summary>
		/// Desc:单位换算
		/// Default:1
		/// Nullable:False
		/// </summary>
		public decimal unit_factor
		{
			// The setter accepts any value, including 0 or negatives. Nothing here checks the
			// conversion factor.
			set{ _unit_factor=value;}
			get{return _unit_factor;}
		}
		/// <summary>
		/// Desc:入库数
		/// Default:0
		/// Nullable:False
		/// </summary>
		public decimal in_qty
		{
			// in_qty is non-nullable decimal, so it always holds a number. A null from the source
			// cannot be stored here.
			set{ _in_qty=value;}
			get{return _in_qty;}
		}
		/// <summary>
		/// Desc:退货数
		/// Default:0
		/// Nullable:True
		/// </summary>
		public decimal? ret_qnty
		{
			set{ _ret_qnty=value;}
			get{return _ret_qnty;}
		}
		/// <summary>
		/// Desc:拣货数
		/// Default:0
		/// Nullable:True
		/// </summary>
		public decimal? appoint_qty
		{
			set{ _appoint_qty=value;}
			get{return _appoint_qty;}
		}
		/// <summary>
		/// Desc:指派序号
		/// Default:
		/// Nullable:True
		/// </summary>
		public int? appoint_tkey
		{
			set{ _appoint_tkey=value;}
			get{return _appoint_tkey;}
		}
		/// <summary>
		/// Desc:领用类型
		/// Default:
		/// Nullable:True
		/// </summary>
		public string appoint_type
		{
			set{ _appoint_type=value;}
			get{return _appoint_type;}
		}
		/// <summary>
		/// Desc:原始单价
		/// Default:0
		/// Nullable:True
		/// </summary>
		public decimal? orgi_price
		{
			set{ _orgi_price=value;}
			get{return _orgi_price;}
		}
		/// <summary>
		/// Desc:审核日期
		/// Default:
		/// Nullable:True
		/// </summary>
		public DateTime? approve_date
		{
			set{ _approve_date=value;}
			get{return _approve_date;}
		}
		/// <summary>
		/// Desc:其它信息1(pos端销售通过字段存储此次销售是否显示积分抵价标识)
		/// Default:
		/// Nullable:True
		/// </summary>
		public string other1
		{
			set{ _other1=value;}
			get{return _other1;}
		}
		/// <summary>
		/// Desc:单据条码(POS端小票号/单件货物标签号)
		/// Default:
		/// Nullable:True
		/// </summary>
		public string barcode
		{
			set{ _barcode=value;}
			get{return _barcode;}
		}
		/// <summary>
		/// Desc:商品名称
		/// Default:
		/// Nullable:True
		/// </summary>
		public string item_name
		{
			set{ _item_name=value;}
			get{return _item_name;}
		}
		/// <summary>
		/// Desc:显示序号
		/// Default:0
		/// Nullable:True
		/// </summary>
		public int? sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}
		/// <summary>
		/// Desc:零售价
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? sale_price
		{
			set{ _sale_price=value;}
			get{return _sale_price;}
		}
		/// <summary>
		/// Desc:会员价
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? valid_price
		{
			set{ _valid_price=value;}
			get{return _valid_price;}
		}
		/// <summary>
		/// Desc:成本价
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? cost_price
		{
			set{ _cost_price=value;}
			get{return _cost_price;}
		}
		/// <summary>
		/// Desc:零售价金额
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? sub_amount
		{
			set{ _sub_amount=value;}
			get{return _sub_amount;}
		}
		/// <summary>
		/// Desc:实际单价
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? real_nprice
		{
			set{ _real_nprice=value;}
			get{return _real_nprice;}
		}
		/// <summary>
		/// Desc:实付金额
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? sub_namt
		{
			set{ _sub_namt=value;}
			get{return _sub_namt;}
		}
		/// <summary>
		/// Desc:吊牌价
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? source_price
		{
			set{ _source_price=value;}
			get{return _source_price;}
		}
		/// <summary>
		/// Desc:搭赠数量
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? order_freeqty
		{
			set{ _order_freeqty=value;}
			get{return _order_freeqty;}
		}
		/// <summary>
		/// Desc:税率
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? tax
		{
			set{ _tax=value;}
			get{return _tax;}
		}
		/// <summary>
		/// Desc:税金
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? tax_amt
		{
			set{ _tax_amt=value;}
			get{return _tax_amt;}
		}
		/// <summary>
		/// Desc:折扣
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? discount
		{
			set{ _discount=value;}
			get{return _discount;}
		}
		/// <summary>
		/// Desc:业务单号
		/// Default:
		/// Nullable:True
		/// </summary>
		public string voucher_no
		{
			set{ _voucher_no=value;}
			get{return _voucher_no;}
		}
		/// <summary>
		/// Desc:业务显示序号
		/// Default:
		/// Nullable:True
		/// </summary>
		public int? voucher_sheet_sort
		{
			set{ _voucher_sheet_sort=value;}
			get{return _voucher_sheet_sort;}
		}
		/// <summary>
		/// Desc:成本金额
		/// Default:成本金额，POS销售/直销出库/委托销售时使用
		/// Nullable:True
		/// </summary>
		public decimal? cost_amt
		{
			set{ _cost_amt=value;}
			get{return _cost_amt;}
		}
		/// <summary>
		/// Desc:单据原始金额
		/// Default:（进货单、退货单、入库冲减单、直接入库单、返厂单使用此字段。）
		/// Nullable:True
		/// </summary>
		public decimal? org_amt
		{
			set{ _org_amt=value;}
			get{return _org_amt;}
		}
		/// <summary>
		/// Desc:颜色代码
		/// Default:
		/// Nullable:False
		/// </summary>
		public string color_no
		{
			// Non-nullable column, but the backing field starts as null, so callers must set it.
			set{ _color_no=value;}
			get{return _color_no;}
		}
		/// <summary>
		/// Desc:杯型代码
		/// Default:
		/// Nullable:False
		/// </summary>
		public string cm_no
		{
			set{ _cm_no=value;}
			get{return _cm_no;}
		}
		/// <summary>
		/// Desc:有效日期
		/// Default:
		/// Nullable:True
		/// </summary>
		public DateTime? valid_date
		{
			set{ _valid_date=value;}
			get{return _valid_date;}
		}
		/// <summary>
		/// Desc:开始日期
		/// Default:
		/// Nullable:True
		/// </summary>
		public DateTime? begin_date
		{
			set{ _begin_date=value;}
			get{return _begin_date;}
		}
		/// <summary>
		/// Desc:标准数量
		/// Default:(盘点时使用此字段)
		/// Nullable:True
		/// </summary>
		public decimal? order_qty
		{
			// order_qty has no default here, so a new record carries null until a quantity is
			// assigned.
			set{ _order_qty=value;}
			get{return _order_qty;}
		}
		/// <summary>
		/// Desc:可冲库位
		/// Default:
		/// Nullable:True
		/// </summary>
		public string bw_storage
		{
			set{ _bw_storage=value;}
			get{return _bw_storage;}
		}
		/// <summary>
		/// Desc:可冲库位数
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? bw_stock_qty
		{
			// bw_stock_qty has no default and pairs with bw_storage. Either can be null on its
			// own; nothing here keeps them in step.
			set{ _bw_stock_qty=value;}
			get{return _bw_stock_qty;}
		}
		/// <summary>
		/// Desc:单件库位
		/// Default:
		/// Nullable:True
		/// </summary>
		public string bw_storage_d
		{
			set{ _bw_storage_d=value;}
			get{return _bw_storage_d;}
		}
		/// <summary>
		/// Desc:单件库位数
		/// Default:
		/// Nullable:True
		/// </summary>
		public decimal? bw_stock_qty_d
		{
			// bw_stock_qty_d pairs with bw_storage_d in the same way, and neither is checked
			// against the other.
			set{ _bw_stock_qty_d=value;}
			get{return _bw_stock_qty_d;}
		}
		#endregion Model
	}
}
