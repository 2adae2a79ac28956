namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 促销模型
    /// </summary>
    public class promotionModel
    {
        /// <summary>
        /// Sheet单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 会员折扣率
        /// </summary>
        public string prc_zk { get; set; }
        /// <summary>
        /// 会员折扣率
        /// </summary>
        public decimal prc_zkrate { get; set; }
        /// <summary>
        /// 单位类型(换赠:fixed      赠送:give)
        /// </summary>
        public string unit_type { get; set; }
        /// <summary>
        /// 是否积分换赠
        /// </summary>
        public bool is_integral { get; set; } = false;

        /// <summary>
        /// 限购类型
        /// </summary>
        public int Limit_Type { get; set; }

        /// <summary>
        /// 限购数量
        /// </summary>
        public decimal Limit_Qty { get; set; }


        /// <summary>
        /// 类型代码
        /// </summary>
        public string sheet_type { get; set; }

        /// <summary>
        /// 打折价格
        /// </summary>
        public decimal more_value { get; set; }

    }
}
