namespace MILELOR.Food.Model.Storage
{
    /// <summary>
    /// Balance per card and dish. out_qty and surplus_qty are stored separately and are not
    /// computed from qty here.
    /// </summary>
    public class pos_storage_master : IParam
    {
        /// <summary>
        /// 卡号
        /// </summary>
        public string vip_no { set; get; }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public int item_id { set; get; }
        /// <summary>
        /// 储值数量
        /// </summary>
        public decimal qty { set; get; }
        /// <summary>
        /// 已出数量
        /// </summary>
        public decimal out_qty { set; get; }
        /// <summary>
        /// 剩余数量
        /// </summary>
        public decimal surplus_qty { set; get; }
        /// <summary>
        /// 储值标记 Y 是 N 不是
        /// </summary>
        public string storage_flag { set; get; }
        /// <summary>
        /// 来源
        /// </summary>
        public int softid { set; get; } = SysParam.softId;
    }
}
