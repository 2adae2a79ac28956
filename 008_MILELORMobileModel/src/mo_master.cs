using System;

namespace MILELOR.Mobile.Model
{	
	/// <summary>
	/// mo_master:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class mo_master
	{
    	/// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        private int _softid; 
        /// <summary>
        /// softid is a plain int, so an unset header reads 0, not null, and cannot be told apart
        /// from a real id of 0.
        /// </summary>
        public int softid
		{
			set {_softid=value;}
			get {return _softid;}
		} 	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        private string _sheet_no; 
		public string sheet_no
		{
			set {_sheet_no=value;}
			get {return _sheet_no;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private string _branch_no; 
		public string branch_no
		{
			set {_branch_no=value;}
			get {return _branch_no;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private string _d_branch_no; 
		public string d_branch_no
		{
			set {_d_branch_no=value;}
			get {return _d_branch_no;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private string _bn_sheet; 
		public string bn_sheet
		{
			set {_bn_sheet=value;}
			get {return _bn_sheet;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:00
        /// Nullable:False
        /// </summary>           
        private string _mi_flag = "00"; 
		/// <summary>
		/// mi_flag defaults to the two-character text "00", matching the column default.
		/// Comparisons must use the full string.
		/// </summary>
		public string mi_flag
		{
			set {_mi_flag=value;}
			get {return _mi_flag;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:0.00000000
        /// Nullable:True
        /// </summary>           
        private decimal? _sheet_amt = 0.00000000m; 
		/// <summary>
		/// sheet_amt starts at zero with eight decimal places, matching the column scale. decimal
		/// keeps the trailing zeros when it is formatted.
		/// </summary>
		public decimal? sheet_amt
		{
			set {_sheet_amt=value;}
			get {return _sheet_amt;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private string _oper_id; 
		public string oper_id
		{
			set {_oper_id=value;}
			get {return _oper_id;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private string _deal_man; 
		public string deal_man
		{
			set {_deal_man=value;}
			get {return _deal_man;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private DateTime? _oper_date; 
		/// <summary>
		/// oper_date has no default, so a new header carries null until it is set explicitly.
		/// </summary>
		public DateTime? oper_date
		{
			set {_oper_date=value;}
			get {return _oper_date;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private DateTime? _approve_date; 
		public DateTime? approve_date
		{
			set {_approve_date=value;}
			get {return _approve_date;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private DateTime? _pay_date; 
		public DateTime? pay_date
		{
			set {_pay_date=value;}
			get {return _pay_date;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:0
        /// Nullable:False
        /// </summary>           
        private string _approve_flag = "0"; 
		/// <summary>
		/// approve_flag starts as "0" to match the non-nullable column default. The header is
		/// unapproved until something else writes it.
		/// </summary>
		public string approve_flag
		{
			set {_approve_flag=value;}
			get {return _approve_flag;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        private string _m_memo; 
		public string m_memo
		{
			set {_m_memo=value;}
			get {return _m_memo;}
		}	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>         
        public string cm_branch { get; set; } 	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>         
        public string computer_name { get; set; } 	 
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>         
        public string appr_text { get; set; }  
	}
}
