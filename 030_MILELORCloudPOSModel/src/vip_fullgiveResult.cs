namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 会员满赠结果
    /// </summary>
    public class vip_fullgiveResult
    {
        /// <summary>
        /// 满赠名称
        /// </summary>
        public string full_name { get; set; }
        /// <summary>
        /// 满额
        /// </summary>
        public decimal? full_amt { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal? give_amt { get; set; }
    }
}
