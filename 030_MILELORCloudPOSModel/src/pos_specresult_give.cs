namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 促销赠送资料(pos_specresult_give一行)
    /// </summary>
    public class pos_specresult_give
    {
        /// <summary>
        /// 赠送类型
        /// </summary>
        public string gGive_type { get; set; }
        /// <summary>
        /// 赠送货品
        /// </summary>
        public int gGive_Itemid { get; set; }
        /// <summary>
        /// 加价购金额
        /// </summary>
        public decimal gAddAmt { get; set; }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal gGive_amtqty { get; set; }
    }
}
