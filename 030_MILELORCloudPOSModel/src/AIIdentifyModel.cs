using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 返回AI识别的相关商品信息
    /// </summary>
    public class AIIdentifyResult
    {

        /// <summary>
        /// 图片地址
        /// </summary>
        public string pic1 { get; set; }

        /// <summary>
        /// 多结果列表
        /// </summary>
        public List<ItemInfoBase> items { get; set; } = new List<ItemInfoBase>();
    }

    /// <summary>
    /// 商品基础对象
    /// </summary>
    public class ItemInfoBase
    {
        /// <summary>
        /// 编码
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
    }
}
