/*
 * Holds one payment row as field-backed properties with no checks, and has the same member names
 * and types as vip_tkpay.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP销售-VIP次卡销售Model类
    /// </summary>
    public class vip_ck_pay
    {
		private int _softid;
		private string _sheet_no;
		/// <summary>
		/// sheet_sort reads 0 until set, and rows that share a sheet_no may repeat a sheet_sort
		/// value.
		/// </summary>
		private int _sheet_sort;
		/// <summary>
		/// An unset DateTime reads DateTime.MinValue.
		/// </summary>
		private DateTime _oper_date;
		private string _pay_way;
		/// <summary>
		/// pay_amt is nullable, so null (never set) is distinct from 0m.
		/// </summary>
		private decimal? _pay_amt;
		private string _pay_memo;
		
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
		public int sheet_sort
        {
            set{ _sheet_sort = value;}
            get{return _sheet_sort;}
        }
		public DateTime oper_date
        {
            set{ _oper_date = value;}
            get{return _oper_date;}
        }
		public string pay_way
        {
            set{ _pay_way = value;}
            get{return _pay_way;}
        }
		public decimal? pay_amt
        {
            set{ _pay_amt = value;}
            get{return _pay_amt;}
        }
		public string pay_memo
        {
            set{ _pay_memo = value;}
            get{return _pay_memo;}
        }
		   
    }  //end Class
}//end namespace
