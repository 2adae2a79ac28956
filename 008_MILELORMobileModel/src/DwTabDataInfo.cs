namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 表数据描述信息
    /// </summary>
    public class DwTabDataInfo
    {
        /// <summary>
        /// 软件id
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// 表名称
        /// </summary>
        public string sTablename { get; set; }

        /// <summary>
        /// 表最大change值,服务端表中时间长整型字段的值
        /// </summary>
        public int iMaxChange { get; set; }

        /// <summary>
        /// 本地表最大change值
        /// </summary>
        public int iLocalChange { get; set; }

        /// <summary>
        /// 表记录个数
        /// </summary>
        public int iRecordCount { get; set; }

        /// <summary>
        /// 表在数据集中的索引
        /// </summary>
        public int iTabIndex { get; set; }

        /// <summary>
        /// 数据集页数
        /// </summary>
        public int iPage { get; set; }

        /// <summary>
        /// 页节点
        /// </summary>
        public int iNode { get; set; }
    }

    /// <summary>
    /// 表数据描述信息
    /// </summary>
    public class NewDwTabDataInfo
    {
        /// <summary>
        /// 软件id
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// 表名称
        /// </summary>
        public string sTablename { get; set; }

        /// <summary>
        /// 表最大change值,服务端表中时间长整型字段的值
        /// </summary>
        public int iMaxChange { get; set; }

        /// <summary>
        /// 本地表最大change值
        /// </summary>
        public int iLocalChange { get; set; }

        /// <summary>
        /// 表记录个数
        /// </summary>
        public int iRecordCount { get; set; }

        /// <summary>
        /// 表在数据集中的索引
        /// </summary>
        public int iTabIndex { get; set; }

        /// <summary>
        /// 数据集页数
        /// </summary>
        public int iPage { get; set; }

        /// <summary>
        /// 页节点
        /// </summary>
        public int iNode { get; set; }

        /// <summary>
        /// 表数据
        /// </summary>
        public string sDataTable { get; set; }
    }
}
