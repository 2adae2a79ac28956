using System;

namespace MILELOR.Cloud.POS.Model
{
   /// <summary>
   /// Every field is nullable, so a partly filled record can still be read in.
   /// </summary>
   public class cy_flowResult
    {
        public int? softid { get; set; }
        /// <summary>
        /// 流水ID
        /// </summary>
        public int? flow_id { get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string mobile_no { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 机号
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 操作类别 CY-存余; SP-消费商品; ZS-赠送积分; FY-付余
        /// </summary>
        public string oper_type { get; set; }
        /// <summary>
        /// 存余金额
        /// </summary>
        public decimal? cy_amt { get; set; }
        /// <summary>
        /// 付余金额
        /// </summary>
        public decimal? fy_amt { get; set; }
        /// <summary>
        /// 销售单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 操作说明
        /// </summary>
        public string oper_txt { get; set; }

    }
}
