namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// One row links a single item to one colour and one size within an account set; an item with
    /// several colours and sizes has one row per combination.
    /// </summary>
    public class bi_itemcolorcm_base
    {
        // 账套
        public int softid { get; set; }
        /// <summary>
        /// 货品ID
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 颜色ID
        /// </summary>
        public int color_id { get; set; }
        /// <summary>
        /// 尺码ID
        /// </summary>
        public int cm_id { get; set; }
    }
}
