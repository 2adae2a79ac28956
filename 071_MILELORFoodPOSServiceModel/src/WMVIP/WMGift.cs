/*
 * Models a coupon list. WMGift wraps WMGiftInfo entries, each holding a code, title, numeric
 * cType, amounts, status and date fields. GetTypeName turns cType into a display label.
 */
using System.Collections.Generic;

namespace MILELOR.Food.POS.ServiceModel.WMVIP
{
    public class WMGiftInfo
    {
        public string code { get; set; }
        public string title { get; set; }
        public int cType { get; set; }
        /// <summary>
        /// cType values 0 to 4 each give one label, so 3 gives 团购券. Any other value, negative ones
        /// included, gives an empty string.
        /// </summary>
        public string GetTypeName()
        {
            switch (cType)
            {
                case 0:
                    return "代金券";
                case 1:
                    return "折扣券";
                case 2:
                    return "兑换券(礼品券";
                case 3:
                    return "团购券";
                case 4:
                    return "优惠券";
                default:
                    return string.Empty;
            }
        }
        public string templateId { get; set; }
        public int minAmt { get; set; }
        public int value { get; set; }
        public int discount { get; set; }
        public int status { get; set; }
        public string remark { get; set; }
        public int goodsRange { get; set; }
        /// <summary>
        /// beginDate, expiryDate and consumeDate are kept as unparsed strings.
        /// </summary>
        public string beginDate { get; set; }
        public string expiryDate { get; set; }
        public string consumeDate { get; set; }
    }

    public class WMGift
    {
        public List<WMGiftInfo> list { get; set; }
    }
}
