namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity
{
    /// <summary>
    /// 配套
    /// </summary>
    public class pos_detailcs
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 明细序号
        /// </summary>
        public int sheet_sort { get; set; }

        /// <summary>
        /// 子项类型
        /// </summary>
        public int child_id { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal cs_qty { get; set; }

        /// <summary>
        /// 进价
        /// </summary>
        public decimal cost_prc { get; set; }

        /// <summary>
        /// 加价幅度(%)
        /// </summary>
        public decimal add_range { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 商品子编码
        /// </summary>
        public string item_subno { get; set; }
        
        /// <summary>
        /// 商品编码
        /// </summary>
        public int chg_id { get; set; }
    }
}
