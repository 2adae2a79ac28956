namespace MILELOR.Food.Model
{
    /// <summary>
    /// 全国单据流水控制表
    /// </summary>
    public class pos_t_sheetnoParam:IParam
    {
        /// <summary>
        /// Row of the sheet-number flow table. The company and branch default to SysParam.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; } = SysParam.BranchNo;

        /// <summary>
        /// 交班号
        /// </summary>
        public string jh_no { get; set; }

        /// <summary>
        /// pos销售主表中的交易日期YYMMDD
        /// </summary>
        public string oper_date { get; set; }

        /// <summary>
        /// 最大流水号
        /// </summary>
        public int? flow_id { get; set; }

        /// <summary>
        /// Free text with no default.
        /// </summary>
        public string memo { get; set; }
    }
}
