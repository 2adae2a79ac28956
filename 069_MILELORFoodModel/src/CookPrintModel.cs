namespace MILELOR.Food.Model
{
    /// <summary>
    /// 厨存批打印
    /// </summary>
    public class CookPrintModel
    {
        #region ++++ 结构体 ++++
        /// <summary>
        /// 软件标识
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 单位机构
        /// </summary>
        public string branch_jg { get; set; }
        /// <summary>
        /// 打印机号
        /// </summary>
        public string print_no { get; set; }
         /// <summary>
        /// 栏目名称
        /// </summary>
        public string print_text { get; set; }
        /// <summary>
        /// 打印类别
        /// 11：交单明细打印栏目       31: 垫付单交款
        /// 12：进销存出入库、盘点、调价
        /// 13：打印客订酒水
        /// 20: 营业汇总报表打印栏目
        /// 30: 客情统计
        /// </summary>
        public int temp_type { get; set; }
        /// <summary>
        /// 栏目长度
        /// </summary>
        public int temp_len { get; set; }
        /// <summary>
        /// No default, so it starts null.
        /// </summary>
        public string print_style { get; set; }
        /// <summary>
        /// Detail lines are printed by default unless this is set to false.
        /// </summary>
        public bool isPrintDetail { get; set; } = true;
        /// <summary>
        /// 按类型打印   sysoption kit.ptASortAndBatch
        /// </summary>
        public bool ItemGroup { get; set; }
        /// <summary>
        /// sysoption: Other.ForbiddenItemNameLineFeed 菜品名称换行
        /// </summary>
        public bool ItemNameNoLineFeed { get; set; }
        /// <summary>
        /// sysoption kit.ptASortAndBatch
        /// </summary>
        public bool kcordertablet_no { get; set; }
        /// <summary>
        /// Other.ServerManPrintBeAloneOper 服务员单独打印
        /// </summary>
        public bool serverManPrintBeAloneOper { get; set; }
        public bool KCOrderPrintRealDrName { get; set; }
        #endregion ---- 结构体 ----
    }

}
