namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 根据单号查询主单
    /// </summary>
    public class MasterSheetNoDto : BaseClass.BaseRequestSoftidBranchNo
    { 
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }
    }

}
