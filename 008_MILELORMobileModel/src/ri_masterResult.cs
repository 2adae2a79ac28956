/*
 * Carries one sheet's header as a flat record: codes as strings, amounts as nullable decimals and
 * times as nullable DateTime values, with System imported for DateTime. It computes nothing, and
 * each property returns exactly what was set.
 */
using System;
namespace MILELOR.Mobile.Model
{
	public class ri_masterResult
	{
		/// <summary>
		/// 商家
		/// </summary>
		private int _softid;
		/// <summary>
		/// A non-nullable int, so an unset record reads 0 rather than null.
		/// </summary>
		public int softid
		{
			get{ return _softid; }
			set{ _softid = value; }
		}        
		/// <summary>
		/// 单据号码
		/// </summary>
		private string _sheet_no;
		public string sheet_no
		{
			get{ return _sheet_no; }
			set{ _sheet_no = value; }
		}        
		/// <summary>
		/// 外部单号
		/// </summary>
		private string _voucher_no;
		public string voucher_no
		{
			get{ return _voucher_no; }
			set{ _voucher_no = value; }
		}        
		/// <summary>
		/// 客户件号
		/// </summary>
		private string _cust_no;
		public string cust_no
		{
			get{ return _cust_no; }
			set{ _cust_no = value; }
		}        
		/// <summary>
		/// 门店编号
		/// </summary>
		private string _branch_no;
		public string branch_no
		{
			get{ return _branch_no; }
			set{ _branch_no = value; }
		}        
		/// <summary>
		/// 销售金额
		/// </summary>
		private decimal?_sheet_amt;
		/// <summary>
		/// Nullable, so null means no amount and is distinct from 0. Lifted arithmetic carries the
		/// null through: with sheet_amt 100 and repay_amt null, sheet_amt - repay_amt is null
		/// rather than 100, so use GetValueOrDefault() where null should count as zero.
		/// </summary>
		public decimal?sheet_amt
		{
			get{ return _sheet_amt; }
			set{ _sheet_amt = value; }
		}        
		/// <summary>
		/// 付款金额
		/// </summary>
		private decimal?_repay_amt;
		public decimal?repay_amt
		{
			get{ return _repay_amt; }
			set{ _repay_amt = value; }
		}        
		/// <summary>
		/// 操作员代码
		/// </summary>
		private string _oper_id;
		public string oper_id
		{
			get{ return _oper_id; }
			set{ _oper_id = value; }
		}        
		/// <summary>
		/// 营业员
		/// </summary>
		private string _deal_man;
		public string deal_man
		{
			get{ return _deal_man; }
			set{ _deal_man = value; }
		}        
		/// <summary>
		/// 销售日期
		/// </summary>
		private DateTime?_oper_date;
		/// <summary>
		/// The three times are independent, and nothing keeps approve_date or pay_date on or after
		/// oper_date.
		/// </summary>
		public DateTime?oper_date
		{
			get{ return _oper_date; }
			set{ _oper_date = value; }
		}        
		/// <summary>
		/// 审核日期
		/// </summary>
		private DateTime?_approve_date;
		public DateTime?approve_date
		{
			get{ return _approve_date; }
			set{ _approve_date = value; }
		}        
		/// <summary>
		/// 付款日期
		/// </summary>
		private DateTime?_pay_date;
		public DateTime?pay_date
		{
			get{ return _pay_date; }
			set{ _pay_date = value; }
		}        
		/// <summary>
		/// 审核状态
		/// </summary>
		private string _approve_flag;
		/// <summary>
		/// approve_flag and del_flag are free strings with no allowed values checked, so
		/// comparisons must match whatever text the source stored.
		/// </summary>
		public string approve_flag
		{
			get{ return _approve_flag; }
			set{ _approve_flag = value; }
		}        
		/// <summary>
		/// 备注
		/// </summary>
		private string _m_memo;
		public string m_memo
		{
			get{ return _m_memo; }
			set{ _m_memo = value; }
		}        
		/// <summary>
		/// 是否删除
		/// </summary>
		private string _del_flag;
		public string del_flag
		{
			get{ return _del_flag; }
			set{ _del_flag = value; }
		}        
		  
	}
}
