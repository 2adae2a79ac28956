/*
 * Two serializable record types hold the same sales-master fields. Both pos_t_saleflow_masterParam
 * and pos_t_saleflow_master declare identical private fields in the same order, and each field is
 * exposed through a property that only stores and returns it. No member validates, converts or
 * derives anything, so whatever a caller assigns, including null, is what a later read returns.
 * The types are unrelated classes, so one cannot be cast to the other; data moves between them
 * only by copying property by property.
 */
using System;
namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// 销售主单
	/// </summary>
    [Serializable]
	public class pos_t_saleflow_masterParam
	{

		#region Model
		/// <summary>
		/// These private fields are the real state of the object. Under runtime serialization of a
		/// [Serializable] type, the field names and types form the stored shape, so renaming or
		/// retyping one changes what previously serialized data maps onto.
		/// </summary>
		private string _flow_no;
		/// <summary>
		/// oper_date is a non-nullable DateTime, so an instance whose date was never set reads
		/// DateTime.MinValue rather than null; readers cannot tell an absent date from that value.
		/// </summary>
		private DateTime _oper_date;
		private string _branch_no;
		private string _oper_id;
		private string _order_from;
		private string _deal_no;
		private string _approve_flag;
		private string _vip_no;
		private string _work_group;
		private string _jh;
		private string _sell_way;
		/// <summary>
		/// The amount fields are nullable decimals, so an unset amount stays null instead of
		/// reading zero. Arithmetic on them lifts nulls: with sale_amount null and pay_amount 10,
		/// pay_amount - sale_amount yields null, not 10, so any calculation over these must decide
		/// how to treat null.
		/// </summary>
		private decimal? _sale_amount;
		private decimal? _old_sale_amount;
		private decimal? _sale_ft_lq;
		private decimal? _sale_ft_fl;
		private decimal? _sale_ft_dx;
		private decimal? _pay_amount;
		private decimal? _free_amount;
		private string _memo;
		private string _voucher_no;
		/// <summary>
		/// Unlike oper_date, these two times are nullable, so null here means the time was never
		/// assigned.
		/// </summary>
		private DateTime? _local_date;
		private DateTime? _upload_date;
		/// <summary>
		/// 流水编号 
		/// </summary>
		public string flow_no
		{
			// The setter stores the value exactly as given, with no trimming, length or format
			// check; the same holds for every property in both types.
			set{ _flow_no=value;}
			get{return _flow_no;}
		}
		/// <summary>
		/// 日期 
		/// </summary>
		public DateTime oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// 机构 
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 操作员 
		/// </summary>
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// 小票来源 
		/// </summary>
		public string order_from
		{
			set{ _order_from=value;}
			get{return _order_from;}
		}
		/// <summary>
		/// 内部交易流水号（预留） 
		/// </summary>
		public string deal_no
		{
			set{ _deal_no=value;}
			get{return _deal_no;}
		}
		/// <summary>
		/// 审核标志 
		/// </summary>
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}
		/// <summary>
		/// 会员卡号 
		/// </summary>
		public string vip_no
		{
			set{ _vip_no=value;}
			get{return _vip_no;}
		}
		/// <summary>
		/// 导购员 
		/// </summary>
		public string work_group
		{
			set{ _work_group=value;}
			get{return _work_group;}
		}
		/// <summary>
		/// 柜组 
		/// </summary>
		public string jh
		{
			set{ _jh=value;}
			get{return _jh;}
		}
		/// <summary>
		/// 销售方式 
		/// </summary>
		public string sell_way
		{
			set{ _sell_way=value;}
			get{return _sell_way;}
		}
		/// <summary>
		/// 实际应收金额 
		/// </summary>
		public decimal? sale_amount
		{
			// No relation between sale_amount, old_sale_amount, the discount parts and pay_amount
			// is enforced here. Each is set independently, so the amounts stored on one instance
			// need not add up.
			set{ _sale_amount=value;}
			get{return _sale_amount;}
		}
		/// <summary>
		/// 原始金额 
		/// </summary>
		public decimal? old_sale_amount
		{
			set{ _old_sale_amount=value;}
			get{return _old_sale_amount;}
		}
		/// <summary>
		/// 优惠金额 
		/// </summary>
		public decimal? sale_ft_lq
		{
			set{ _sale_ft_lq=value;}
			get{return _sale_ft_lq;}
		}
		/// <summary>
		/// 返利 
		/// </summary>
		public decimal? sale_ft_fl
		{
			set{ _sale_ft_fl=value;}
			get{return _sale_ft_fl;}
		}
		/// <summary>
		/// 抵现 
		/// </summary>
		public decimal? sale_ft_dx
		{
			set{ _sale_ft_dx=value;}
			get{return _sale_ft_dx;}
		}
		/// <summary>
		/// 实收金额 
		/// </summary>
		public decimal? pay_amount
		{
			set{ _pay_amount=value;}
			get{return _pay_amount;}
		}
		/// <summary>
		/// 优惠活动金额 
		/// </summary>
		public decimal? free_amount
		{
			set{ _free_amount=value;}
			get{return _free_amount;}
		}
		/// <summary>
		/// 备注 
		/// </summary>
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		/// <summary>
		/// 凭证号 
		/// </summary>
		public string voucher_no
		{
			set{ _voucher_no=value;}
			get{return _voucher_no;}
		}
		/// <summary>
		/// Assigning null clears the stored time, and a read returns whatever was last assigned,
		/// including null.
		/// </summary>
		public DateTime? local_date
		{
			set{ _local_date=value;}
			get{return _local_date;}
		}
		/// <summary>
		/// upload_date is independent of local_date; nothing here orders them or requires one to be
		/// set before the other.
		/// </summary>
		public DateTime? upload_date
		{
			set{ _upload_date=value;}
			get{return _upload_date;}
		}
		#endregion Model

	}
	/// <summary>
	/// 销售主单
	/// </summary>
    [Serializable]
    public class pos_t_saleflow_master
    {
        #region Model
        /// <summary>
        /// This type repeats the parameter type's fields member for member, with the same names,
        /// types and order. A field added to one type is absent from the other until it is added
        /// there too.
        /// </summary>
        private string _flow_no;
        /// <summary>
        /// As in the parameter type, an unset oper_date reads DateTime.MinValue.
        /// </summary>
        private DateTime _oper_date;
        private string _branch_no;
        private string _oper_id;
        private string _order_from;
        private string _deal_no;
        private string _approve_flag;
        private string _vip_no;
        private string _work_group;
        private string _jh;
        private string _sell_way;
        /// <summary>
        /// Nullable amounts keep null distinct from zero. Summing sale_ft_lq 3, sale_ft_fl null and
        /// sale_ft_dx 2 with + gives null, whereas reading each through GetValueOrDefault first
        /// gives 5.
        /// </summary>
        private decimal? _sale_amount;
        private decimal? _old_sale_amount;
        private decimal? _sale_ft_lq;
        private decimal? _sale_ft_fl;
        private decimal? _sale_ft_dx;
        private decimal? _pay_amount;
        private decimal? _free_amount;
        private string _memo;
        private string _voucher_no;
        private DateTime? _local_date;
        private DateTime? _upload_date;
        /// <summary>
        /// 流水编号 
        /// </summary>
        public string flow_no
        {
            // Setters here also store values unchanged, so a null string and an empty string
            // remain different values after assignment.
            set { _flow_no = value; }
            get { return _flow_no; }
        }
        /// <summary>
        /// 日期 
        /// </summary>
        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 机构 
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 操作员 
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 小票来源 
        /// </summary>
        public string order_from
        {
            set { _order_from = value; }
            get { return _order_from; }
        }
        /// <summary>
        /// 内部交易流水号（预留） 
        /// </summary>
        public string deal_no
        {
            set { _deal_no = value; }
            get { return _deal_no; }
        }
        /// <summary>
        /// 审核标志 
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 会员卡号 
        /// </summary>
        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }
        /// <summary>
        /// 导购员 
        /// </summary>
        public string work_group
        {
            set { _work_group = value; }
            get { return _work_group; }
        }
        /// <summary>
        /// 柜组 
        /// </summary>
        public string jh
        {
            set { _jh = value; }
            get { return _jh; }
        }
        /// <summary>
        /// 销售方式 
        /// </summary>
        public string sell_way
        {
            set { _sell_way = value; }
            get { return _sell_way; }
        }
        /// <summary>
        /// 实际应收金额 
        /// </summary>
        public decimal? sale_amount
        {
            set { _sale_amount = value; }
            get { return _sale_amount; }
        }
        /// <summary>
        /// 原始金额 
        /// </summary>
        public decimal? old_sale_amount
        {
            set { _old_sale_amount = value; }
            get { return _old_sale_amount; }
        }
        /// <summary>
        /// 优惠金额 
        /// </summary>
        public decimal? sale_ft_lq
        {
            set { _sale_ft_lq = value; }
            get { return _sale_ft_lq; }
        }
        /// <summary>
        /// 返利 
        /// </summary>
        public decimal? sale_ft_fl
        {
            set { _sale_ft_fl = value; }
            get { return _sale_ft_fl; }
        }
        /// <summary>
        /// 抵现 
        /// </summary>
        public decimal? sale_ft_dx
        {
            set { _sale_ft_dx = value; }
            get { return _sale_ft_dx; }
        }
        /// <summary>
        /// 实收金额 
        /// </summary>
        public decimal? pay_amount
        {
            set { _pay_amount = value; }
            get { return _pay_amount; }
        }
        /// <summary>
        /// 优惠活动金额 
        /// </summary>
        public decimal? free_amount
        {
            set { _free_amount = value; }
            get { return _free_amount; }
        }
        /// <summary>
        /// 备注 
        /// </summary>
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// 凭证号 
        /// </summary>
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// local_date and upload_date are the only nullable dates in this type. A null assigned
        /// here reads back as null, so code that formats or compares these times has to handle that
        /// case.
        /// </summary>
        public DateTime? local_date
        {
            set { _local_date = value; }
            get { return _local_date; }
        }
        /// <summary>
        /// No link between upload_date and local_date is kept here; either can be set, cleared or
        /// later than the other.
        /// </summary>
        public DateTime? upload_date
        {
            set { _upload_date = value; }
            get { return _upload_date; }
        }
        #endregion Model
    }
}
