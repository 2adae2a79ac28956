/*
 * Bundles branch, member and operator identifiers with a single pos_pay payment record.
 */
namespace MILELOR.Cloud.POS.Model
{
	public class VipDebtParam
	{
		public int softid { get; set; }
		public string branchNo { get; set; }
		public string vipNo { get; set; }
		public string operId { get; set; }
		public pos_pay pay { get; set; }
	}
}
