namespace MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.Entity
{
    /// <summary>
    /// 数据库更新流水表，用于判断数据库的更新
    /// </summary>
    public class sys_lastchg
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 表名
        /// </summary>        
        public string table_id { get; set; }
        /// <summary>
        /// 本地最大的流水号
        /// </summary>
        public int max_flow { get; set; }

    }
}
