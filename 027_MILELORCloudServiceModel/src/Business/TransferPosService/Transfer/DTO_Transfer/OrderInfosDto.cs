using System.Collections.Generic;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity;

namespace MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.DTO_Transfer
{
    /// <summary>
    /// 上传销售单（一单有4个表）
    /// </summary>
    public class OrderInfosDto:BaseClass.BaseRequestSoftidBranchNoJh
    {
        /// <summary>
        /// 删除时使用pos_master资料(可能pos_pay存在多条数据，所以单独传一个字段用来删除)
        /// </summary>
        public string oper_date { get; set; }
        /// <summary>
        /// 删除时使用pos_master资料(可能pos_pay存在多条数据，所以单独传一个字段用来删除)
        /// </summary>
        public int max_flow { get; set; }
        /// <summary>
        /// pos_master销售主单数据
        /// </summary>
        public List<pos_master> masters { get; set; }
        /// <summary>
        /// pos_detail销售明细数据
        /// </summary>
        public List<pos_detail> details { get; set; }
        /// <summary>
        /// pos_detailcs配套数据
        /// </summary>
        public List<pos_detailcs> detailcs { get; set; }
        /// <summary>
        /// pos_detailtaste调料数据
        /// </summary>
        public List<pos_detailtaste> detailtastes { get; set; }
        /// <summary>
        /// pos_pay收款数据
        /// </summary>
        public List<pos_pay> pays { get; set; }
        /// <summary>
        /// pos_poison数据
        /// </summary>
        public List<pos_poison> poisons { get; set; }
    }
}
