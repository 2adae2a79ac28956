using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 阶梯特价结果
    /// </summary>
    public class SpecLevelResult
    {
        public string sheet_no { get; set; }
        public int item_id { get; set; }
        public List<SpecLevel> SpecLevels { get; set; }
    }
}
