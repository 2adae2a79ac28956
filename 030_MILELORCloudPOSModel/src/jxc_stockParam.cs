using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 库存查询参数
    /// </summary>
    public class jxc_stockParam
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        /// <summary>
        /// 查询关键字(货品ID以逗号分隔,可带单引号)
        /// </summary>
        public string sechKey { get; set; }
        public List<string> item_id { get; set; }
        public bool is_all { get; set; }
        public bool is_zeroStock { get; set; }
    }
}
