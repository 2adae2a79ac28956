namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System
{
    /// <summary>
    /// 向pos_logver插入数据
    /// </summary>
    public class LogPosverDto:BaseClass.BaseRequestSoftidBranchNoJh
    {
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 当前客户端本地资料所有表数据流水和
        /// </summary>
        public string current_ver { get; set; }
        /// <summary>
        /// pos_item表的最大流水
        /// </summary>
        public string item_ver { get; set; }
        /// <summary>
        /// 表版本
        /// </summary>
        public string pos_from { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string ItemId{ get; set; }
    }
}
