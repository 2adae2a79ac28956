/*
 * Flat row of one promotion sheet, made only of settable fields with no logic. sheet_sort is a
 * string here but an int in OrderItemCondition, so matching rows across the two needs a
 * conversion.
 */
namespace MILELOR.Cloud.POS.Model.Promotion
{
    public class PosSpecMorePQ
    {
        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public string sheet_sort { get; set; }
        /// <summary>
        /// 会员等级
        /// </summary>
        public string vip_type { get; set; }
        public string clsbrand_flag { get; set; }
        public string clsbrand_no { get; set; }
        public string prc_zk { get; set; }
        /// <summary>
        /// 折扣比率
        /// </summary>
        public decimal prc_zkrate { get; set; }
        public decimal more_value { get; set; }
        public bool is_integral { get; set; }
    }
}
