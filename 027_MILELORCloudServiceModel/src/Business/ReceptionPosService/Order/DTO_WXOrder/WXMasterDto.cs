using System;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_WXOrder
{
    /// <summary>
    /// 微信订单查询
    /// </summary>
    public class WXMasterDto : BaseClass.BaseRequestPagingSoftidBranchNo
    {
        /// <summary>
        /// 订单状态
        /// <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.WXOrderStatusEnum"/>
        /// 订单状态：0：未确认，1已确认，2已取消，3无效，4售后，5取消退款，6完成  
        /// </summary>
        public string order_status { get; set; }
        /// <summary>
        /// 订单编号
        /// </summary>
        public string order_no { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? beginDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? endDate { get; set; }
        /// <summary>
        /// 售后查询
        /// </summary>
        public bool isRefund { get; set; }
    }

}
