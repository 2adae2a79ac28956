namespace MILELOR.Food.Model
{
    /// <summary>
    /// 设置一定要注意大小字母！
    /// </summary>
    public class SetupSet
    {
        /// <summary>
        /// 钱箱
        /// </summary>
        public SetupMoneyBox setupMoneyBox { get; set; }
        /// <summary>
        /// Each section is null until assigned. Readers must handle a missing section.
        /// </summary>
        public SetupOpSet setupOpSet { get; set; }
        /// <summary>
        /// 页面设置
        /// </summary>
        public SetupPrintPageSet setupPrintPageSet { get; set; }
        /// <summary>
        /// 打印设置
        /// </summary>
        public SetupPrintSet setupPrintSet { get; set; }
        /// <summary>
        /// 其他
        /// </summary>
        public SetupOther setupOther { get; set; }
        /// <summary>
        /// 支付设置
        /// </summary>
        public SetupPayInfo setupPayInfo { get; set; }
        /// <summary>
        /// 系统整体要用的存储－选择电子称
        /// </summary>
        public SelScaleSet SelScaleShow { get; set; }


        /// <summary>
        /// The same television-print fields also exist on SetupPrintSet, and the two copies are not
        /// kept in step.
        /// </summary>
        public SetupTDPrintSet setupTDPrintSet { get; set; }

        /// <summary>
        /// Captured from SysParam when the object is created.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }

    /// <summary>
    /// 电视打印设置
    /// </summary>
    public class SetupTDPrintSet
    {

        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsTDPrint { get; set; }
        /// <summary>
        /// 电视打印机厂家名称
        /// </summary>
        public string TDPrintName { get; set; }

        /// <summary>
        /// 端口号
        /// </summary>
        public string TDPrintPort { get; set; } = "7097";
       
        /// <summary>
        /// 自动查询桌台清单
        /// </summary>
        public bool ISFindTableList { get; set; } = false;


        /// <summary>
        /// 点菜单的电视打印模板
        /// </summary>
        public string TDDeskPrintModel { get; set; } = "default80mm";

        /// <summary>
        /// 点菜单的打印份数
        /// </summary>
        public int TDDeskPrintNum { get; set; } = 1;


        /// <summary>
        /// 结账的电视打印模板
        /// </summary>
        public string TDPayPrintModel { get; set; } = "default80mm";

        /// <summary>
        /// 预结账的电视打印模板
        /// </summary>
        public string TDPrePayPrintModel { get; set; } = "default80mm";

     
        /// <summary>
        /// 清单打印 份数
        /// </summary>
        public int PrintNum { get; set; } = 1;

        /// <summary>
        /// 退菜是否打印
        /// </summary>
        public bool IsRemItem { get; set; } = false;
    }
}
