/*
 * Holds a member profile entirely as strings, including numeric values such as balances, points
 * and experience, and dates such as birthday and activation time.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class SFVipInfo
    {
        public string id { get; set; }
        public string nickname { get; set; }
        public string cellphone { get; set; }
        public string experience { get; set; }
        public string sex { get; set; }
        public string birthday { get; set; }
        public string status { get; set; }
        public string referrer { get; set; }
        public string levelId { get; set; }
        public string openid { get; set; }
        public string isNeedPwd { get; set; }
        public string cardNumber { get; set; }
        /// <summary>
        /// Because these amounts are text, they must be parsed before any arithmetic or comparison.
        /// A culture-sensitive parse can read the decimal separator differently.
        /// </summary>
        public string remainAmount { get; set; }
        public string spentAmount { get; set; }
        public string remainPoint { get; set; }
        public string headImg { get; set; }
        public string spentPoint { get; set; }
        public string sourceShop { get; set; }
        public string activatedTime { get; set; }
        public string activatedWxCardCode { get; set; }
        public string thirdPartyId { get; set; }
        public string levelName { get; set; }
        public string shopName { get; set; }
        public string memberStatusText { get; set; }
    }
}
