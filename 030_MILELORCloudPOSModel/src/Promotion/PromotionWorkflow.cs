using MILELOR.Cloud.POS.Model.Item;
using System;

namespace MILELOR.Cloud.POS.Model.Promotion
{
    /// <summary>
    /// 促销任务
    /// </summary>
    [Serializable]
    public class PromotionWorkflow
    {

        /// <summary>
        /// 分布下标
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 促销信息
        /// </summary>
        public pos_specresult SpecResult { get; set; }

        /// <summary>
        /// 比较价格
        /// </summary>
        public decimal Price { get; set; }
    }
}
