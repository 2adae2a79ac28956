/*
 * Holds one sale record as field-backed properties plus three auto-properties, with no validation
 * or arithmetic. The quantity and amounts are nullable and stored independently. oper_date is a
 * DateTime that reads DateTime.MinValue until assigned, and strings read null until assigned.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-套卡资料Model类
    /// </summary>
    public class vip_tksale
    {
		private int _softid;
		private string _sheet_no;
		private string _vip_no;
		private string _tk_no;
		private DateTime _oper_date;
		private string _branch_no;
		private string _oper_id;
		/// <summary>
		/// sale_qty and tot_amt are unrelated here: setting sale_qty to 2 leaves tot_amt unchanged.
		/// </summary>
		private int? _sale_qty;
		private decimal? _tot_amt;
		/// <summary>
		/// give_integral is decimal? and is not computed from tot_amt.
		/// </summary>
		private decimal? _give_integral;
		/// <summary>
		/// sale_memo is free text with no length check.
		/// </summary>
		private string _sale_memo;
		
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
		public string tk_no
        {
            set{ _tk_no = value;}
            get{return _tk_no;}
        }
		public DateTime oper_date
        {
            set{ _oper_date = value;}
            get{return _oper_date;}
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
		public int? sale_qty
        {
            set{ _sale_qty = value;}
            get{return _sale_qty;}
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
		// 042 FrmTKAdd: the card's name, the till and the service staff of the sale.
		public string tk_name { get; set; }
		/// <summary>
		/// jh_no and server_id behave like the field-backed strings above and read null until set.
		/// </summary>
		public string jh_no { get; set; }
		public string server_id { get; set; }
		   
    }  //end Class
}//end namespace
