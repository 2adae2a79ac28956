/*
 * Holds printer output settings. These include the print mode, printer name and model, copy counts
 * and on/off flags for receipt elements. A separate group of TD settings holds a name, port, model
 * and copy count, alongside IP, LPT and COM printer fields and command strings. All members are
 * plain fields or auto-properties with defaults, and softid and branch_no come from SysParam when
 * an instance is built.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 打印设置
    /// </summary>
    public class SetupPrintSet
    {
        /// <summary>
        /// The print mode starts as PrintMode.None; the backing field name is spelled _printTpye.
        /// </summary>
        private PrintMode _printTpye = PrintMode.None;
        public PrintMode PrintType
        {
            get { return _printTpye; }
            set { _printTpye = value; }
        }

        public string PrinterMold { get; set; }

        public string PrinterName { get; set; }

        /// <summary>
        /// PrintLine starts at 0 and PrintNum at 1, so one copy is the default.
        /// </summary>
        private int _printLine = 0;
        public int PrintLine
        {
            get { return _printLine; }
            set { _printLine = value; }
        }

        private int _printNum = 1;
        public int PrintNum
        {
            get { return _printNum; }
            set { _printNum = value; }
        }

        /// <summary>
        /// SelIndex has no initializer and reads 0 until set.
        /// </summary>
        private int _selIndex;
        public int SelIndex
        {
            get { return _selIndex; }
            set { _selIndex = value; }
        }

        /// <summary>
        /// IsPrint and IsNormalPrint start true, while most other flags here start false.
        /// </summary>
        private bool _isPrint = true;
        public bool IsPrint
        {
            get { return _isPrint; }
            set { _isPrint = value; }
        }

        /// <summary>
        /// The backing field is public, so code can change it directly without going through
        /// IsNormalPrint; both read the same value.
        /// </summary>
        public bool _isNormalPrint = true;
        public bool IsNormalPrint
        {
            get { return _isNormalPrint; }
            set { _isNormalPrint = value; }
        }

        public bool IsTDPrint { get; set; }

        public string TDPrintName { get; set; }

        /// <summary>
        /// The port is kept as the string "7097", the same default as SetupTDPrintSet.TDPrintPort,
        /// and it is not checked to be numeric. The field is public, like _TDPrintModel below.
        /// </summary>
        public string _TDPrintPort = "7097";
        public string TDPrintPort
        {
            get { return _TDPrintPort; }
            set { _TDPrintPort = value; }
        }

        /// <summary>
        /// The TD model defaults to the string "default".
        /// </summary>
        public string _TDPrintModel = "default";
        public string TDPrintModel
        {
            get { return _TDPrintModel; }
            set { _TDPrintModel = value; }
        }

        public string TDModelName { get; set; }

        public bool IsPrintDetailcs { get; set; }

        private bool _isTraditional = false;
        public bool IsTraditional
        {
            get { return _isTraditional; }
            set { _isTraditional = value; }
        }

        public bool IsPrintVipInfo { get; set; }
        public bool IsPrintVipStore { get; set; }
        public bool IsPrintVipIntegral { get; set; }
        public bool IsPrintDeskNo { get; set; }
        public bool IsPrintFlowNo { get; set; }
        public bool IsPrintSoftName { get; set; }
        public bool IsPrintSheetNo { get; set; }

        /// <summary>
        /// IsPrintThisVipIntegral starts false, the same as the auto-property VIP flags above it.
        /// </summary>
        private bool _isPrintThisVipIntegral = false;
        public bool IsPrintThisVipIntegral
        {
            get { return _isPrintThisVipIntegral; }
            set { _isPrintThisVipIntegral = value; }
        }

        /// <summary>
        /// These command strings start null here, unlike the non-null defaults in
        /// SetupPrintPageSet.
        /// </summary>
        public string CutPaperCmd { get; set; }
        public string BigTItileCmd { get; set; }
        public string LabelPrintModelName { get; set; }
        public bool IsPrintVipDealOff { get; set; }
        public string TableList_Print_no { get; set; }
        public bool ISFindTableList { get; set; }
        public bool IsRemItem { get; set; }
        public string BillOfAccountsName { get; set; }
        public string PreplayTheBillName { get; set; }

        /// <summary>
        /// TDPrintNum starts at 1, separate from PrintNum.
        /// </summary>
        private int _TDprintNum = 1;
        public int TDPrintNum
        {
            get { return _TDprintNum; }
            set { _TDprintNum = value; }
        }

        public string PrintIP { get; set; }
        public string LptPost { get; set; }
        public string LptPostName { get; set; }
        public string ComPrint { get; set; }
        public string ComPrintName { get; set; }
        public string CutCmd { get; set; }

        /// <summary>
        /// Only IsKCPayPrint defaults to true among these three; IsQJPrintTotalOrder and
        /// IsPrepareMeal are explicitly false.
        /// </summary>
        public bool IsKCPayPrint { get; set; } = true;
        public bool IsQJPrintTotalOrder { get; set; } = false;
        public bool IsPrepareMeal { get; set; } = false;
        /// <summary>
        /// Whether the per-cashier rows, subtotals and footer of the shift report print
        /// (BizPrint); off until set.
        /// </summary>
        public bool IsPosInvoke { get; set; }

        /// <summary>
        /// Read from SysParam when each instance is constructed.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
}
