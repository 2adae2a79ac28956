namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item
{
    /// <summary>
    /// One barcode of a product. color_id and cm_id are nullable so a barcode can exist without a
    /// colour or size attached.
    /// </summary>
    public class bi_itembarDto
    {
        /// <summary>
        /// 条码
        /// </summary>
        public string item_barcode { get; set; }
        /// <summary>
        /// 单位类型
        /// </summary>
        public string unit_type { get; set; }
        /// <summary>
        /// 颜色标识
        /// </summary>
        public int? color_id { get; set; }
        /// <summary>
        /// 尺码标识
        /// </summary>
        public int? cm_id { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string bar_memo { get; set; }
    }
}
