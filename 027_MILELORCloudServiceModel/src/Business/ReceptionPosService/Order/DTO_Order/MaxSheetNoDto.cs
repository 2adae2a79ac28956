namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 获取最大日结单据
    /// </summary>
    public class MaxSheetNoDto:BaseClass.BaseRequestSoftidBranchNoJh
    {
        /// <summary>
        /// 操作日期
        /// </summary>
        public string oper_date { get; set; }
    }
}
