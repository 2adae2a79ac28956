using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Query for sale transactions. Trade defaults to the text "Business" and sheetType to 0.
    /// </summary>
    public class posParam
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// 营业机构编号
        /// </summary>
        public string branchNo { get; set; }

        /// <summary>
        /// 收银机编号
        /// </summary>
        public string jhNo { get; set; }

        /// <summary>
        /// 收银班次
        /// </summary>
        public string sheetNo { get; set; }

        /// <summary>
        /// 行业类型
        /// </summary>
        public string Trade { get; set; } = "Business";

        /// <summary>
        /// 收银单类型
        /// </summary>
        public int sheetType { get; set; } = 0;

        /// <summary>
        /// 会员卡查询关键字
        /// </summary>
        public string vipSeachKey { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public string startTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public string endTime { get; set; }
    }

    /// <summary>
    /// One sale. The lists start empty rather than null, so a sale with no lines or payments can be
    /// walked without a null check; master has no default.
    /// </summary>
    public class posInfo
    {
        public pos_master master { get; set; }

        public List<pos_detail> details { get; set; } = new List<pos_detail>();

        public List<pos_pay> pays { get; set; } = new List<pos_pay>();

        public List<pos_t_vpay_sheet> vpaysheets { get; set; } = new List<pos_t_vpay_sheet>();
    }
}
