namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Gift.DTO_Gift
{
    /// <summary>
    /// Gift voucher details returned by a lookup. Dates and times are carried as strings, not
    /// DateTime, so their format is whatever the service writes. card_status is a single value
    /// here, while the lookup request GiftDto filters on a list of statuses. cp_value is the face
    /// value and low_amt the minimum spend.
    /// </summary>
    public class GiftInfoRep
    {
        /// <summary>
        /// DB标识
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string card_id { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string vip_no { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
        public string cp_name { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string card_status { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string start_date { get; set; }
        /// <summary>
        /// 终止日期
        /// </summary>
        public string end_date { get; set; }
        /// <summary>
        /// 产品编号
        /// </summary>
        public string cp_barcode { get; set; }
        /// <summary>
        /// 产品面值
        /// </summary>
        public decimal cp_value { get; set; }
        /// <summary>
        /// 发行机构
        /// </summary>
        public string create_branch { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public string create_time { get; set; }
        /// <summary>
        /// 发布机构
        /// </summary>
        public string publish_branch { get; set; }
        /// <summary>
        /// 性质-机构
        /// </summary>
        public string branch_jg { get; set; }
        /// <summary>
        /// 最低消费
        /// </summary>
        public decimal low_amt { get; set; }
    }
}
