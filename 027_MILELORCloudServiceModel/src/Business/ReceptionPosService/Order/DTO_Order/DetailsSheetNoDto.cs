namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 详情查询
    /// </summary>
    public class DetailsSheetNoDto : BaseClass.BaseRequestSoftid
    {

        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }
    }

}
