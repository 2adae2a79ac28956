namespace MILELOR.Food.Model
{
    /// <summary>
    /// 不经常变化表版本信息列表
    /// </summary>
    public class DwTabDataInfo
    {
        /// <summary>
        /// 下载企业版本号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 表名
        /// </summary>
        public string sTablename { get; set; }
        /// <summary>
        /// 服务器最大变化标识
        /// </summary>
        public int iMaxChange { get; set; }
        /// <summary>
        /// 本地库最大变化标识
        /// </summary>
        public int iLocalChange { get; set; }
        /// <summary>
        /// 分页时表总记录数
        /// </summary>
        public int iRecordCount { get; set; }
        /// <summary>
        /// 分页时数据排序列表序号, 
        /// 默认0
        /// </summary>
        public int iTabIndex { get; set; }
        /// <summary>
        /// 每页数量
        /// </summary>
        public int iPage { get; set; }
    }
}
