using System;
using MILELOR.DMSFrame.Entity;
using MILELOR.Utility;


namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// Serializable parameter record for one payment line of a POS flow. Several fields start with
	/// defaults so a bare instance is a plain sale line: sell_way "A", coin_no "RMB", coin_rate 1,
	/// approve_flag "0", remote_flag "0" and zeroed amounts.
	/// </summary>
	[Serializable]
	public class pos_t_payflowParam
	{
		/// <summary>
		/// 流水标识
		
		/// </summary>
		private decimal _flow_id;

		/// <summary>
		/// 流水号
		
		/// </summary>
		private string _flow_no;

		/// <summary>
		/// 销售金额
		
		/// </summary>
		private decimal? _sale_amount = 0;

		/// <summary>
		/// 门店编号
		
		/// </summary>
		private string _branch_no;

		/// <summary>
		/// 支付方式
		
		/// </summary>
		private string _pay_way;

		/// <summary>
		/// 出售方式: A-出售, R-退换
		
		/// </summary>
		private string _sell_way = "A";

		/// <summary>
		/// V卡卡号
		
		/// </summary>
		private string _card_no;

		/// <summary>
		/// VIP卡号
		
		/// </summary>
		private string _vip_no;

		/// <summary>
		/// 币种号
		
		/// </summary>
		private string _coin_no = "RMB";

		/// <summary>
		/// 币种汇率
		
		/// </summary>
		private decimal? _coin_rate = 1;

		/// <summary>
		/// 支付金额
		
		/// </summary>
		private decimal _pay_amount = 0;

		/// <summary>
		/// 业务日期,格式: YYYYMMDDHH24MISS
		
		/// </summary>
		private DateTime _oper_date;

		/// <summary>
		/// 营业员
		
		/// </summary>
		private string _oper_id;

		/// <summary>
		/// 备注
		
		/// </summary>
		private string _memo;

		/// <summary>
		/// 单据号
		
		/// </summary>
		private string _voucher_no;

		/// <summary>
		/// 收银员
		
		/// </summary>
		private string _jh;

		/// <summary>
		/// 审核状态,0-未审核, 1-已审核
		
		/// </summary>
		private string _approve_flag = "0";

		/// <summary>
		/// 柜组号
		
		/// </summary>
		private string _work_group;

		/// <summary>
		/// 最大可找零金额
		 
		/// </summary>
		private decimal? _max_change;

		/// <summary>
		/// 原交易金额
		
		/// </summary>
		private decimal _old_amount = 0;

		/// <summary>
		/// 银联支付的交易码
		
		/// </summary>
		private string _deal_no;

		/// <summary>
		/// 原交易流水号,退货方式3会用到
		
		/// </summary>
		private string _old_flowno;

		/// <summary>
		/// visa支付的签购单号
		
		/// </summary>
		private string _visa_no;

		/// <summary>
		/// pad端找零金额
		
		/// </summary>
		private decimal? _local_change = 0;

		/// <summary>
		/// pad端作废时间
		
		/// </summary>
		private DateTime? _local_date;

		/// <summary>
		/// pad端操作标志 0是pos端单据1是pad端单据
		
		/// </summary>
		private string _remote_flag = "0";

		/// <summary>
		/// 上级机构
		
		/// </summary>
		private string _cm_branch;
		
		/// <summary>
		/// 原找零金额
		
		/// </summary>
		private decimal? _old_change = 0;

		/// <summary>
		/// 实付金额
		
		/// </summary>
		private decimal? _give_pay;

		/// <summary>
		/// 流水标识
		 
		/// </summary>
		public decimal flow_id {
			get {return _flow_id;}
			set { _flow_id = value;}
		}

		/// <summary>
		/// 流水号

		/// </summary>
		public string flow_no {
			get {return _flow_no;}
			set { _flow_no = value;}
		}
		/// <summary>
		/// 销售金额
		
		/// </summary>
		public decimal? sale_amount {
			get {return _sale_amount;}
			set { _sale_amount = value;}
		}
		/// <summary>
		/// 门店编号
		
		/// </summary>
		public string branch_no {
			get {return _branch_no;}
			set { _branch_no = value;}
		}
		/// <summary>
		/// 支付方式
		
		/// </summary>
		public string pay_way {
			get {return _pay_way;}
			set { _pay_way = value;}
		}
		/// <summary>
		/// 出售方式: A-出售, R-退换
		
		/// </summary>
		public string sell_way {
			get {return _sell_way;}
			set { _sell_way = value;}
		}
		/// <summary>
		/// V卡卡号
		
		/// </summary>
		public string card_no {
			get {return _card_no;}
			set { _card_no = value;}
		}
		/// <summary>
		/// VIP卡号
		
		/// </summary>
		public string vip_no {
			get {return _vip_no;}
			set { _vip_no = value;}
		}
		/// <summary>
		/// 币种号
		
		/// </summary>
		public string coin_no {
			get {return _coin_no;}
			set { _coin_no = value;}
		}
		/// <summary>
		/// 币种汇率
		
		/// </summary>
		public decimal? coin_rate {
			get {return _coin_rate;}
			set { _coin_rate = value;}
		}
		/// <summary>
		/// 支付金额
		
		/// </summary>
		public decimal pay_amount {
			get {return _pay_amount;}
			set { _pay_amount = value;}
		}
		/// <summary>
		/// 业务日期,格式: YYYYMMDDHH24MISS
		
		/// </summary>
		public DateTime oper_date {
			get {return _oper_date;}
			set { _oper_date = value;}
		}
		/// <summary>
		/// 营业员
		
		/// </summary>
		public string oper_id {
			get {return _oper_id;}
			set { _oper_id = value;}
		}
		/// <summary>
		/// 备注
		
		/// </summary>
		public string memo {
			get {return _memo;}
			set { _memo = value;}
		}
		/// <summary>
		/// 单据号
		
		/// </summary>
		public string voucher_no {
			get {return _voucher_no;}
			set { _voucher_no = value;}
		}
		/// <summary>
		/// 收银员
		
		/// </summary>
		public string jh {
			get {return _jh;}
			set { _jh = value;}
		}
		/// <summary>
		/// 审核状态,0-未审核, 1-已审核
		
		/// </summary>
		public string approve_flag {
			get {return _approve_flag;}
			set { _approve_flag = value;}
		}
		/// <summary>
		/// 柜组号
		
		/// </summary>
		public string work_group {
			get {return _work_group;}
			set { _work_group = value;}
		}
		/// <summary>
		/// 最大可找零金额
		
		/// </summary>
		public decimal? max_change {
			get {return _max_change;}
			set { _max_change = value;}
		}
		/// <summary>
		/// 原交易金额
		
		/// </summary>
		public decimal old_amount {
			get {return _old_amount;}
			set { _old_amount = value;}
		}
		/// <summary>
		/// 银联支付的交易码
		
		/// </summary>
		public string deal_no {
			get {return _deal_no;}
			set { _deal_no = value;}
		}
		/// <summary>
		/// 原交易流水号,退货方式3会用到
		
		/// </summary>
		public string old_flowno {
			get {return _old_flowno;}
			set { _old_flowno = value;}
		}
		/// <summary>
		/// visa支付的签购单号
		
		/// </summary>
		public string visa_no {
			get {return _visa_no;}
			set { _visa_no = value;}
		}
		/// <summary>
		/// pad端找零金额
		
		/// </summary>
		public decimal? local_change {
			get {return _local_change;}
			set { _local_change = value;}
		}
		/// <summary>
		/// pad端作废时间
		
		/// </summary>
		public DateTime? local_date {
			get {return _local_date;}
			set { _local_date = value;}
		}
		/// <summary>
		/// pad端操作标志 0是pos端单据1是pad端单据
		
		/// </summary>
		public string remote_flag {
			get {return _remote_flag;}
			set { _remote_flag = value;}
		}
		/// <summary>
		/// 上级机构
		
		/// </summary>
		public string cm_branch {
			get {return _cm_branch;}
			set { _cm_branch = value;}
		}
		/// <summary>
		/// 原找零金额
		
		/// </summary>
		public decimal? old_change {
			get {return _old_change;}
			set { _old_change = value;}
		}
		/// <summary>
		/// 实付金额
		
		/// </summary>
		 public decimal? give_pay {
			get {return _give_pay;}
			set { _give_pay = value;}
		}
	}
}
