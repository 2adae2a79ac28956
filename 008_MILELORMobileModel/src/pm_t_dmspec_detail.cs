/*
 * Holds one detail row of old and new prices plus date ranges as plain properties over private
 * fields, with no validation. Unlike the dist classes, it has no [Serializable] attribute and no
 * field initializers, so every nullable field starts null.
 */
using System;

namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// pm_t_dmspec_detail:实体对象(属性说明自动提取数据库字段的描述信息)
	/// </summary>     
	public class pm_t_dmspec_detail  
	{
       
		public pm_t_dmspec_detail()
		{}
		#region  属性		
		private decimal _flow_id;
		private string _sheet_no;
		/// <summary>
		/// Nullable here, unlike the non-nullable int sheet_sort in ic_t_dist_inout_detail.
		/// </summary>
		private int? _sheet_sort;
		private string _item_no;
		/// <summary>
		/// Prices have no initializer, so a fresh row reads null, not 0, and any sum including them
		/// yields null.
		/// </summary>
		private decimal? _old_price;
		private decimal? _new_price;
		/// <summary>
		/// start_date and end_date are non-nullable, so when unset they read DateTime.MinValue
		/// rather than null, while pos_startdate and pos_enddate start null. Nothing checks that a
		/// start date precedes its end date.
		/// </summary>
		private DateTime _start_date;
		private DateTime _end_date;
		private decimal? _old_saleprice;
		private decimal? _new_saleprice;
		private DateTime? _pos_startdate;
		private DateTime? _pos_enddate;
		private string _branch_no;
		private string _supcust_no;
		private string _dm_specflag;
		private string _other1;
		private string _stop_flag;


		public decimal flow_id
		{
			set{ _flow_id=value;}
			get{return _flow_id;}
		}
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		public int? sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		public decimal? old_price
		{
			set{ _old_price=value;}
			get{return _old_price;}
		}
		public decimal? new_price
		{
			set{ _new_price=value;}
			get{return _new_price;}
		}
		public DateTime start_date
		{
			set{ _start_date=value;}
			get{return _start_date;}
		}
		public DateTime end_date
		{
			set{ _end_date=value;}
			get{return _end_date;}
		}
		public decimal? old_saleprice
		{
			set{ _old_saleprice=value;}
			get{return _old_saleprice;}
		}
		public decimal? new_saleprice
		{
			set{ _new_saleprice=value;}
			get{return _new_saleprice;}
		}
		public DateTime? pos_startdate
		{
			set{ _pos_startdate=value;}
			get{return _pos_startdate;}
		}
		public DateTime? pos_enddate
		{
			set{ _pos_enddate=value;}
			get{return _pos_enddate;}
		}
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		public string supcust_no
		{
			set{ _supcust_no=value;}
			get{return _supcust_no;}
		}
		public string dm_specflag
		{
			set{ _dm_specflag=value;}
			get{return _dm_specflag;}
		}
		public string other1
		{
			set{ _other1=value;}
			get{return _other1;}
		}
		public string stop_flag
		{
			set{ _stop_flag=value;}
			get{return _stop_flag;}
		}
		#endregion
	}
}
