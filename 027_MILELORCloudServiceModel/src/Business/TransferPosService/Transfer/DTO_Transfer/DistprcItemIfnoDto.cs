namespace MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.DTO_Transfer
{
    /// <summary>
    ///商品变化调价信息查询
    /// </summary>
    public class DistprcItemIfnoDto:BaseClass.BaseRequestSoftidBranchNo
    {
        /// <summary>
        /// 本地最大的流水
        /// </summary>
        public int LocalMaxFlow { get; set; }
        /// <summary>
        /// 服务器数据流水
        /// </summary>
        public int MaxFlow { get; set; }
    }
}
