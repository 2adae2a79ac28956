namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 配码1实体
    /// </summary>
    public partial class bi_detailcsparam
    {
        /// <summary>
        /// 请求信息
        /// </summary>
        #region

        /// <summary>
        /// 商户平台编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 控制显示配码的条码 默认0 characters
        /// </summary>
        public int itemId { get; set; }
        /// <summary>
        /// 默认0 数字分类,可能是衣服类型的分类
        /// </summary>
        public int child_id { get; set; }
        /// <summary>
        /// 是否加密
        /// </summary>
        public string sechkey { get; set; }
        /// <summary>
        /// 第几页  <= pageSize
        /// </summary>
        public int pageIndex { get; set; }

        /// <summary>
        /// 一页长度 
        /// </summary>
        public int pageSize { get; set; }

        /// <summary>
        /// 控制显示配码值 1为系统码 2为用户码 默认1
        /// </summary>
        public string itemcs_flag { get; set; }

        /// <summary>
        /// 查询条码的售价（控制整单）
        /// </summary>
        public decimal salePrice { get; set; }

        /// <summary>
        /// 条码类别
        /// </summary>
        public string itemCls { get; set; }

        #endregion
    }
}
