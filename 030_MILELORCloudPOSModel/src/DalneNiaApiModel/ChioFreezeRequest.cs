namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    /// <summary>
    /// chiobeansNum is a string here, not a decimal as in VipInfoDalneNia, so callers must format the
    /// amount as text.
    /// </summary>
    public class ChioFreezeRequest
    {
        /// <summary>
        ///门店ID
        /// </summary>
        public string shopId { get; set; }
        /// <summary>
        /// 机器号
        /// </summary>
        public string cashNo { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string saleNo { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 冻结数量
        /// </summary>
        public string chiobeansNum { get; set; }
    }
}
