using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
	/// 专柜码码档
	/// </summary>
	public partial class pos_t_spec_zkm_barcode
	{
		#region Model
		private string _sheet_no;
		private string _branch_jg;
		private string _zkm_no;
		private string _zk_barcode;
		/// <summary>
		/// print_num is nullable, so an unprinted entry can hold null rather than 0.
		/// </summary>
		private int? _print_num;
		private string _flow_no;
		private DateTime? _oper_date;
		private string _meno;
        /// <summary>
        /// use_flag is the only field with a default, so it reads "0" on a new instance while the
        /// other strings start null.
        /// </summary>
        private string _use_flag = "0";
		/// <summary>
		/// 单据号
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 部门
		/// </summary>
		public string branch_jg
		{
			set{ _branch_jg=value;}
			get{return _branch_jg;}
		}
		/// <summary>
		/// 专柜码
		/// </summary>
		public string zkm_no
		{
			set{ _zkm_no=value;}
			get{return _zkm_no;}
		}
		/// <summary>
		/// 专柜码码条码
		/// </summary>
		public string zk_barcode
		{
			set{ _zk_barcode=value;}
			get{return _zk_barcode;}
		}
		/// <summary>
		/// 打印次数
		/// </summary>
		public int? print_num
		{
			set{ _print_num=value;}
			get{return _print_num;}
		}
		/// <summary>
		/// 专柜码码流水号
		/// </summary>
		public string flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}
		/// <summary>
		/// 操作日期
		/// </summary>
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string meno
		{
			set{ _meno=value;}
			get{return _meno;}
		}
        /// <summary>
        /// 启用标志
        /// </summary>
        public string use_flag
        {
            set { _use_flag = value; }
            get { return _use_flag; }
        }
		#endregion Model

	}
}
