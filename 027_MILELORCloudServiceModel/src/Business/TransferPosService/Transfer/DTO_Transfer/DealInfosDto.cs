using System.Collections.Generic;
using MILELOR.POS.Model.Business.ReceptionPosService.Deal.Entity;

namespace MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.DTO_Transfer
{
    /// <summary>
    /// 从客户端上传POS客户端支付信息
    /// </summary>
    public class DealInfosDto: BaseClass.BaseRequest
    {
        /// <summary>
        /// pos_deal客户端支付数据
        /// </summary>
        public List<pos_deal> deals { get; set; }
        /// <summary>
        /// pos_dealflow客户端支付数据
        /// </summary>
        public List<pos_dealflow> dealflows { get; set; }
    }
}
