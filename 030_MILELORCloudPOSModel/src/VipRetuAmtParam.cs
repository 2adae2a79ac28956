/*
 * Carries an optional softId, viptype_no text and an optional decimal dIntegral; any member left
 * unset stays null.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class VipRetuAmtParam
    {
        public int? softId { get; set; }
        public string viptype_no { get; set; }
        public decimal? dIntegral { get; set; }
    }
}
