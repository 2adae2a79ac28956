using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///pos_exchangemaster参数
    ///</summary>
    public class pos_exchangemasterParam
    {
        /// <summary>
        /// 方案ID
        /// </summary>
        public int softId { get; set; }
        /// <summary>
        ///营业部门
        /// </summary>
        public string branchNo { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string vipNo { get; set; }
        /// <summary>
        /// 当前页
        /// </summary>
        public int iIndexPage { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public string startTime { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public string endTime { get; set; }
        /// <summary>
        /// 每页条数
        /// </summary>
        public int iPageSize { get; set; }

        /// <summary>
        /// sheetNo is a string and stays null when not set.
        /// </summary>
        public string sheetNo { get; set; }
    }
}
