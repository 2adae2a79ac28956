namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 收款方式查询
    /// </summary>
    public class PaysSheetNoDto : BaseClass.BaseRequestSoftid
    {
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }
    }
}
