/*
 * Holds one header record as a serializable set of properties, each storing straight into its own
 * private field with no validation or cross-field checks. Several fields get starting values:
 * amounts at 0, discount at 1, and the text flags approve_flag and order_status at "0". The rest
 * start null, or 0 for softid. The [OptionalField] marker on _startpick_flag lets formatter-based
 * deserialization accept data lacking that field, leaving it null; no other field carries that
 * marker.
 */
using System;
using System.Runtime.Serialization;

namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// ic_t_dist_inout_master:实体对象(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    [Serializable]
    public class ic_t_dist_inout_master  
	{
       
		/// <summary>
		/// Empty constructor; starting values come only from the field initializers, which run
		/// before its body.
		/// </summary>
		public ic_t_dist_inout_master()
		{}
		#region  属性
		/// <summary>
		/// Plain int, so softid reads 0 when unset and can never be null.
		/// </summary>
		private int _softid;
		private string _sheet_no;
		private string _branch_no;
		private string _d_branch_no;
		private string _trans_no;
		private string _voucher_no;		
	    /// <summary>
	    /// Totals start at 0 and nothing in this class recomputes them from detail rows; whatever
	    /// the caller assigns is kept as is.
	    /// </summary>
	    private decimal? _total_amount =0;
	    private decimal? _tax_amount =0;		
		/// <summary>
		/// oper_date and the other nullable dates start null; no date is filled in automatically
		/// when the object is created.
		/// </summary>
		private DateTime? _oper_date;
		private string _oper_id;
		private string _deal_man;
		private string _approve_man;
		private DateTime? _approve_date;
		/// <summary>
		/// Starts as the text "0", which the property summary gives as the unapproved state, so a
		/// new record reads as unapproved until set otherwise.
		/// </summary>
		private string _approve_flag ="0";
		private string _cm_branch;
		private string _create_branch;
		private DateTime? _valid_date;
		private string _defa_branch;
		/// <summary>
		/// Also starts as "0" rather than null, so a null check will not detect a freshly created
		/// record.
		/// </summary>
		private string _order_status = "0";
		private string _other1;
		private string _other2;
		private string _other3;	    
	    /// <summary>
	    /// num1 to num3 start at 0, while other1 to other3 above start null.
	    /// </summary>
	    private decimal? _num1 =0;
	    private decimal? _num2 = 0;
	    private decimal? _num3 = 0;

		private string _zw_man;
		private string _zw_appr;
		private DateTime? _zw_appdate;
		private string _dhsheet_no;
		private string _presheet_no;
		private string _app_flag;
		/// <summary>
		/// Starts at 0; nothing in this class checks it against total_amount or any other amount.
		/// </summary>
		private decimal? _max_change = 0;
	    /// <summary>
	    /// Defaults to 1, the same starting discount that ic_t_dist_inout_detail uses.
	    /// </summary>
	    private decimal? _discount=1;
		private string _app_oper_id;
		private DateTime? _app_oper_date;
		private string _computer_name;
		private string _appr_text;
		/// <summary>
		/// Lets BinaryFormatter-style deserialization read data written without this field, leaving
		/// it null instead of failing. Every other field lacks this marker, so data missing any of
		/// them makes such deserialization throw.
		/// </summary>
		[OptionalField]
		private string _startpick_flag;

        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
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
        /// 供应商编号
        /// </summary>		
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 配送中心编号
        /// </summary>		
        public string d_branch_no
        {
            set { _d_branch_no = value; }
            get { return _d_branch_no; }
        }
        /// <summary>
        /// 交易方式
        /// </summary>		
        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
        }
        /// <summary>
        /// 业务单号
        /// </summary>		
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
	
		/// <summary>
		/// Exposes the optional field; after deserializing data that lacked it, this returns null.
		/// </summary>
		public string startpick_flag{
			set{ _startpick_flag=value;}
			get{return _startpick_flag;}
		}
        /// <summary>
        /// 优惠隔次金额合计
        /// </summary>		
        public decimal? total_amount
        {
            set { _total_amount = value; }
            get { return _total_amount; }
        }
        /// <summary>
        /// 税金合计
        /// </summary>		
        public decimal? tax_amount
        {
            set { _tax_amount = value; }
            get { return _tax_amount; }
        }
        /// <summary>
        /// 录入日期
        /// </summary>		
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 录入人员
        /// </summary>		
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 经办人员
        /// </summary>		
        public string deal_man
        {
            set { _deal_man = value; }
            get { return _deal_man; }
        }
        /// <summary>
        /// 审核人员
        /// </summary>		
        public string approve_man
        {
            set { _approve_man = value; }
            get { return _approve_man; }
        }
        /// <summary>
        /// 审核日期
        /// </summary>		
        public DateTime? approve_date
        {
            // approve_date is independent of approve_flag; setting one never changes the other.
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        /// <summary>
        /// 审核标志(0未审核1已审核-1放弃)
        /// </summary>		
        public string approve_flag
        {
            // Stores any string, so a comparison must use the text "1", not the number 1, and
            // nothing keeps the value to the three states in the summary.
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 关联分店
        /// </summary>		
        public string cm_branch
        {
            set { _cm_branch = value; }
            get { return _cm_branch; }
        }
        public string create_branch
        {
            set { _create_branch = value; }
            get { return _create_branch; }
        }
        /// <summary>
        /// 有效日期
        /// </summary>		
        public DateTime? valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }
        /// <summary>
        /// 默认分店
        /// </summary>		
        public string defa_branch
        {
            set { _defa_branch = value; }
            get { return _defa_branch; }
        }
        /// <summary>
        /// 单据状态
        /// </summary>		
        public string order_status
        {
            set { _order_status = value; }
            get { return _order_status; }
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
        /// <summary>
        /// 最大允许更改额
        /// </summary>		
        public decimal? max_change
        {
            set { _max_change = value; }
            get { return _max_change; }
        }
        /// <summary>
        /// 制单人
        /// </summary>		
        public string zw_man
        {
            set { _zw_man = value; }
            get { return _zw_man; }
        }
        /// <summary>
        /// 制单人审核状态
        /// </summary>		
        public string zw_appr
        {
            set { _zw_appr = value; }
            get { return _zw_appr; }
        }
        /// <summary>
        /// 制单人审核日期
        /// </summary>		
        public DateTime? zw_appdate
        {
            set { _zw_appdate = value; }
            get { return _zw_appdate; }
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
        /// 关联主送货单编号
        /// </summary>		
        public string presheet_no
        {
            set { _presheet_no = value; }
            get { return _presheet_no; }
        }
        /// <summary>
        /// Starts null with no default, unlike approve_flag, which starts as "0".
        /// </summary>
        public string app_flag
        {
            set { _app_flag = value; }
            get { return _app_flag; }
        }
        /// <summary>
        /// 折扣
        /// </summary>		
        public decimal? discount
        {
            set { _discount = value; }
            get { return _discount; }
        }
        /// <summary>
        /// 复核人
        /// </summary>		
        public string app_oper_id
        {
            set { _app_oper_id = value; }
            get { return _app_oper_id; }
        }
        /// <summary>
        /// 复核日期
        /// </summary>		
        public DateTime? app_oper_date
        {
            set { _app_oper_date = value; }
            get { return _app_oper_date; }
        }
        public string computer_name
        {
            set { _computer_name = value; }
            get { return _computer_name; }
        }
        public string appr_text
        {
            set { _appr_text = value; }
            get { return _appr_text; }
        }
        #endregion

    }
}
