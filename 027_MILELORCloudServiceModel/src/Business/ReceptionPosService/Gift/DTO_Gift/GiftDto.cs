using MILELOR.Cloud.ServiceModel.BaseClass;
using System.Collections.Generic;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Gift.DTO_Gift
{
    /// <summary>
    /// 礼券传入dto
    /// </summary>
    public class GiftDto : BaseRequestSoftid
    {
        /// <summary>
        /// 卡号/礼券编号/
        /// </summary>
        public string card_id { get; set; }
        /// <summary>
        /// 发布登记/机构编号
        /// </summary>
        public string branch_jg { get; set; }
        /// <summary>
        /// 产品编号
        /// </summary>
        public string cp_barcode { get; set; }
        /// <summary>
        /// 会员号/券号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 礼券状态
        /// </summary>
        public List<string> card_status { get; set; }
    }
}
