using MILELOR.Cloud.ServiceModel.BaseClass;
using System.Collections.Generic;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Gift.DTO_Gift
{
    /// <summary>
    /// 礼券激活类
    /// </summary>
    public class GiftIssueDto : BaseRequestSoftid
    {
        /// <summary>
        /// 卡号（礼券编号）
        /// </summary>
        public List<string> card_ids { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 员工号
        /// </summary>
        public string pub_man { get; set; }
        /// <summary>
        /// 发布机构
        /// </summary>
        public string publish_branch { get; set; }
        /// <summary>
        /// 发布时间
        /// </summary>
        public string pub_time { get; set; }
    }
}
