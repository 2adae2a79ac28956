/*
 * Holds one sale record as plain properties that store values as given, with no validation or
 * arithmetic. Counts and amounts are nullable, so a value that was never set reads null rather
 * than 0. oper_date is a DateTime that reads DateTime.MinValue until assigned. Related figures
 * such as ck_nums, give_nums and tot_nums are not kept consistent with one another here.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP销售-VIP次卡销售Model类
    /// </summary>
    public class vip_ck_sale
    {
		/// <summary>
		/// softid is a plain int and reads 0 until set, unlike the nullable counts below.
		/// </summary>
		private int _softid;
		private string _sheet_no;
		private string _vip_no;
		private DateTime _oper_date;
		private string _ck_type;
		private string _branch_no;
		private string _oper_id;
		/// <summary>
		/// ck_nums, give_nums and tot_nums are stored separately: setting ck_nums to 10 and
		/// give_nums to 2 leaves tot_nums null until it is set itself.
		/// </summary>
		private int? _ck_nums;
		private int? _give_nums;
		/// <summary>
		/// tot_amt, give_integral and leave_total are decimal?, so null and 0m remain
		/// distinguishable.
		/// </summary>
		private decimal? _tot_amt;
		private decimal? _give_integral;
		private string _sale_memo;
		private int? _tot_nums;
		/// <summary>
		/// server_id is a free string with no format check.
		/// </summary>
		private string _server_id;
        private decimal? _leave_total;
		
		public int softid
        {
            set{ _softid = value;}
            get{return _softid;}
        }
		public string sheet_no
        {
            set{ _sheet_no = value;}
            get{return _sheet_no;}
        }
		public string vip_no
        {
            set{ _vip_no = value;}
            get{return _vip_no;}
        }
		public DateTime oper_date
        {
            set{ _oper_date = value;}
            get{return _oper_date;}
        }
		public string ck_type
        {
            set{ _ck_type = value;}
            get{return _ck_type;}
        }
		public string branch_no
        {
            set{ _branch_no = value;}
            get{return _branch_no;}
        }
		public string oper_id
        {
            set{ _oper_id = value;}
            get{return _oper_id;}
        }
		public int? ck_nums
        {
            set{ _ck_nums = value;}
            get{return _ck_nums;}
        }
		public int? give_nums
        {
            set{ _give_nums = value;}
            get{return _give_nums;}
        }
		public decimal? tot_amt
        {
            set{ _tot_amt = value;}
            get{return _tot_amt;}
        }
		public decimal? give_integral
        {
            set{ _give_integral = value;}
            get{return _give_integral;}
        }
		public string sale_memo
        {
            set{ _sale_memo = value;}
            get{return _sale_memo;}
        }
		public int? tot_nums
        {
            set{ _tot_nums = value;}
            get{return _tot_nums;}
        }
		public string server_id
        {
            set{ _server_id = value;}
            get{return _server_id;}
        }
        /// <summary>
        /// leave_total uses the expression-bodied form but behaves like the other accessors.
        /// </summary>
        public decimal? leave_total {
            get => _leave_total;
            set => _leave_total = value;
        }
        /// <summary>
        /// 次卡类型名称 (042 FrmCKChange sets it from the card type)
        /// </summary>
        public string ck_name { get; set; }
		   
    }  //end Class
}//end namespace
