/*
 * Record of one promotion rule's data for a sale, made only of settable properties with no logic.
 * SendDetail holds a single gift entry and giftList a list of them. Both lists, CombineItem and
 * giftList, start null, so each needs assigning before items are added.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.Promotion
{
    public class BizSaleMoreModel
    {
        public string sheet_no { get; set; }
        public string clsbrand_flag { get; set; }
        public decimal moreValue { get; set; }
        public bool dou_flag { get; set; }
        public bool IsIntegral { get; set; }//是否积分0为积分,1为无积分规则
        public int SelQty { get; set; }
        public int give_type { get; set; }
        public decimal MoreZkRate { get; set; }
        public string vip_type { get; set; }
        public List<string> CombineItem { get; set; }

        /// <summary>
        /// 赠送资料
        /// </summary>
        public pos_specresult_give SendDetail { get; set; }

        /// <summary>
        /// 赠送资料列表
        /// </summary>
        public List<pos_specresult_give> giftList { get; set; }
    }
}
