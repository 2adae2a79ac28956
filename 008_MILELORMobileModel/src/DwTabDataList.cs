using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 表数据集
    /// </summary>
    public class DwTabDataList
    {
        /// <summary>
        /// 表数据集
        /// </summary>
        public List<DwTabDataInfo> dtDataList { get; set; }

        /// <summary>
        /// 数据库sql列表
        /// </summary>
        public List<string> delSqlList { get; set; }
    }

    /// <summary>
    /// 表数据集
    /// </summary>
    public class NewDwTabDataList
    {
        /// <summary>
        /// 表数据集
        /// </summary>
        public List<NewDwTabDataInfo> dtDataList { get; set; }

        /// <summary>
        /// 数据库sql列表
        /// </summary>
        public List<string> delSqlList { get; set; }
    }
}
