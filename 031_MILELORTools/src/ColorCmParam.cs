using System.Data;

namespace MILELOR.Tools
{
    /// <summary>
    /// 色码参数
    /// </summary>
    public class ColorCmParam
    {
        /// <summary>
        /// 色码表
        /// </summary>
        public DataTable ColorCmTable { get; set; }

        /// <summary>
        /// 商品ID
        /// </summary>
        public int ItemId { get; set; }

        /// <summary>
        /// 色码
        /// </summary>
        public string Qtys { get; set; }

        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string SearchKey { get; set; }
    }
}
