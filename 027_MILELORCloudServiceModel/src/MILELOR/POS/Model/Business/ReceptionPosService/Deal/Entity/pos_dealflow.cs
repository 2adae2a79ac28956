/*
 * Plain data class for one flow line of a deal, sharing the deal_no field with pos_deal and
 * carrying type, payment way and two decimal amounts.
 */
using MILELOR.Cloud.POS.Model;

namespace MILELOR.POS.Model.Business.ReceptionPosService.Deal.Entity
{
	public class pos_dealflow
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

		public string deal_type
		{
			get;
			set;
		}

		public string pay_way
		{
			get;
			set;
		}

		public decimal pay_amt
		{
			get;
			set;
		}

		public decimal up_amt
		{
			get;
			set;
		}
	}
}
