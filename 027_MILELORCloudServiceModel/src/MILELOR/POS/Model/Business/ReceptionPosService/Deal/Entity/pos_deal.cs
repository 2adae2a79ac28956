/*
 * Plain data class for a deal record holding identifiers, operator, start and end dates, a decimal
 * amount and an approval flag, with no logic of its own.
 */
using System;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.POS.Model.Business.ReceptionPosService.Deal.Entity
{

	public class pos_deal
	{
		public int softid
		{
			get;
			set;
		}

		public string deal_no
		{
			get;
			set;
		}

		public string jh_no
		{
			get;
			set;
		}

		public string branch_no
		{
			get;
			set;
		}

		public string oper_id
		{
			get;
			set;
		}

		public DateTime start_date
		{
			get;
			set;
		}

		public decimal work_amt
		{
			get;
			set;
		}

		public DateTime end_date
		{
			get;
			set;
		}

		public string appr_flag
		{
			get;
			set;
		}

		/// <summary>
		/// Nullable, unlike the other dates, so a record can exist with no approval date.
		/// </summary>
		public DateTime? appr_date
		{
			get;
			set;
		}
	}
}
