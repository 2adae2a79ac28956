namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Item.Item.DTO_Item
{
    /// <summary>
    /// Colour and size pairing for a product. Unlike the barcode DTO, both ids are non-nullable, so
    /// an unset id reads as zero.
    /// </summary>
    public class bi_itemcolorcmDto
    {
        /// <summary>
        /// 颜色标识
        /// </summary>
        public int color_id { get; set; }
        /// <summary>
        /// 尺码标识
        /// </summary>
        public int cm_id { get; set; }
        /// <summary>
        /// 颜色编号
        /// </summary>
        public string color_no { get; set; }
        /// <summary>
        /// 尺码编号
        /// </summary>
        public string cm_no { get; set; }
    }
}
