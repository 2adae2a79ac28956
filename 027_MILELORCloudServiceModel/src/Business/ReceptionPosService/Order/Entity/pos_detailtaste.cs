namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity
{
    /// <summary>
    /// POS销售商品调料资料
    /// </summary>
    public class pos_detailtaste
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
        /// 调料编号
        /// </summary>
        public string taste_no { get; set; }

        /// <summary>
        /// 加价幅度
        /// </summary>
        public decimal add_range { get; set; }
        /// <summary>
        /// 小菜编号
        /// </summary>
        public int item_id { get; set; }
        /// <summary>
        /// 调料名称
        /// </summary>
        public string taste_name { get; set; }

        /// <summary>
        /// 调料类型 <see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.TasteTypeEnum"/>
        /// </summary>
        public string taste_type { get; set; }
    }
}
