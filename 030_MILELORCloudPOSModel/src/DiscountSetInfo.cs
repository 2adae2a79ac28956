using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 各类折扣
    /// </summary>
    public class DiscountSetInfo
    {
        /// <summary>
        /// 折扣列表
        /// </summary>
        public List<DiscountSetEx> DiscountSetExList { get; set; }
    }

    /// <summary>
    /// 折扣按钮
    /// </summary>
    public class DiscountSetEx
    {
        /// <summary>
        /// 折扣名称
        /// </summary>
        public string DiscountName { get; set; }
        /// <summary>
        /// 折扣比例
        /// </summary>
        public string RebateRate { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
    }
}
