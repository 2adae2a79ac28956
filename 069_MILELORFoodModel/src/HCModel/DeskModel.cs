namespace MILELOR.Food.Model.HCModel
{
    /// <summary>
    /// 餐桌状态模型
    /// </summary>
    public class DeskModel
    {
        /// <summary>
        /// 工单号
        /// </summary>
        public string Sheet_No { get; set; }
        /// <summary>
        /// 编码
        /// </summary>
        public string dr_No { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string dr_name { get; set; }
        /// <summary>
        /// 已上菜的菜品数量
        /// </summary>
        public decimal AlreadyNum { get; set; }
        /// <summary>
        /// 所点菜品的总数量
        /// </summary>
        public decimal SumNum { get; set; }
        /// <summary>
        /// 消耗时间
        /// </summary>
        public long Min { get; set; }
        /// <summary>
        /// 状态 5 正常 7等菜 8上菜中
        /// </summary>
        public string Static { get; set; }
        /// <summary>
        ///系统系统ID 1中餐2其他餐饮类型 
        /// </summary> 
        public int softId { get; set; } = SysParam.softId;  

    }
}
