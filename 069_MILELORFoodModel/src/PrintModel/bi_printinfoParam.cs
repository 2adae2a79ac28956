/*
 * Holds one print-definition row plus a set of print behaviour flags; softid is copied from
 * SysParam.softId at construction, but branch_jg has no default and stays null until set.
 */
namespace MILELOR.Food.Model.PrintModel
{
    /// <summary>
    /// 餐饮打印表
    /// </summary>
    public class bi_printinfoParam : IParam
    {
        #region BaseCol

        public string branch_jg { get; set; }

        public int? softid { get; set; } = SysParam.softId;

        #endregion BaseCol

        #region NormalCol

        public string print_no { get; set; }

        public string print_name { get; set; }

        public string print_text { get; set; }

        public string print_status { get; set; }

        public string print_type { get; set; }

        public int? print_len { get; set; }

        public string print_memo { get; set; }
        public string print_style { get; set; }
        public string Cookroom_rule { get; set; }

        #endregion NormalCol

        #region 打印

        public bool ItemGroup { get; set; } = false;

        /// <summary>
        /// These names differ in letter case from PayPrintModel's ItemNameNoLinefeed and
        /// SomeColNameqty, so matching properties by case-sensitive name will not pair them.
        /// </summary>
        public bool ItemNameNoLineFeed { get; set; } = false;

        public bool SomeColNameQty { get; set; } = false;

        /// <summary>
        /// PrintDetail and KCOrdertablet_no start true; every other flag in this region starts
        /// false.
        /// </summary>
        public bool PrintDetail { get; set; } = true;

        public bool KCOrderPrintRealDrName { get; set; } = false;
        public bool KCOrdertablet_no { get; set; } = true;
        public bool PrintBealoneoper { get; set; } = false;

        #endregion 打印
    }
}
