using MILELOR.Cloud.POS.Model.Item;

namespace MILELOR.Cloud.POS.Model.Item
{
    /// <summary>
    /// 商品类别
    /// </summary>
    public class ItemClsBandModel
    {
        /// <summary>
        /// 代码
        /// </summary>
        public string cls_no { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string cls_name { get; set; }
        /// <summary>
        /// 上级代码
        /// </summary>
        public string parent_no { get; set; }
        /// <summary>
        /// 是否PAD上显示，0表示PAD上不显示 1表示PAD上显示，默认1
        /// </summary>
        public string pos_disp { get; set; }
        /// <summary>
        /// 类别排序
        /// </summary>
        public int sort_id { get; set; }
    }
}
