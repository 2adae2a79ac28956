/*
 * Holds receipt page layout settings. Flags choose which columns and parts print, integer widths
 * size each column, printer command strings are kept as text, and two cut-control counts are
 * stored. The class is a plain settings bag with defaults in field initializers, and nothing
 * checks that the column widths fit the page width. softid and branch_no are read from SysParam
 * when each instance is created.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// There is no constructor; every property either has a field initializer or starts at its type
    /// default.
    /// </summary>
    public class SetupPrintPageSet //打印页面设置
    {

        /// <summary>
        /// Barcode, sub-number and original-price printing start off. The auto-property flags from
        /// IsPrintname to IsPrintPayMoney also start false, because bool defaults to false.
        /// </summary>
        private bool _isPrintBarcode = false;

        /// <summary>
        /// 新增打印条码
        /// </summary>
        public bool IsPrintBarcode
        {
            get { return _isPrintBarcode; }
            set { _isPrintBarcode = value; }
        }

        private bool _isPrintSubno = false;

        /// <summary>
        /// 新增打印子单号
        /// </summary>
        public bool isPrintSubno
        {
            get { return _isPrintSubno; }
            set { _isPrintSubno = value; }
        }

        private bool _isPrintOrgPrice = false;

        /// <summary>
        /// 是否打印原价
        /// </summary>
        public bool IsPrintOrgPrice
        {
            get { return _isPrintOrgPrice; }
            set { _isPrintOrgPrice = value; }
        }

        public bool IsPrintname { get; set; }
        public bool IsPrintPrice { get; set; }
        public bool IsPrintQty { get; set; }
        public bool IsPrintUnit { get; set; }
        public bool IsPrintSumMoney { get; set; }
        public bool IsPrintPayTip { get; set; }
        public bool IsPrintPayName { get; set; }
        public bool IsPrintPayMoney { get; set; }
        /// <summary>
        /// The name, qty, price and sum widths default to 18+6+8+8 = 40, which matches PageWidth.
        /// Adding OrgPriceWidth or BarcodeWidth goes past 40, and nothing here rescales the others.
        /// </summary>
        private int _pageWidth = 40;
        public int PageWidth
        {
            get { return _pageWidth; }
            set { _pageWidth = value; }

        }

        private int _nameWidth = 18;
        public int NameWidth
        {
            get { return _nameWidth; }
            set { _nameWidth = value; }

        }

        private int _qtyWidth = 6;
        public int QtyWidth
        {
            get { return _qtyWidth; }
            set { _qtyWidth = value; }

        }

        private int _priceWidth = 8;
        public int PriceWidth
        {
            get { return _priceWidth; }
            set { _priceWidth = value; }

        }
        private int _orgPriceWidth = 8;
        public int OrgPriceWidth
        {
            get { return _orgPriceWidth; }
            set { _orgPriceWidth = value; }

        }
        /// <summary>
        /// The backing field lacks the underscore prefix used elsewhere but backs SumMoneyWidth.
        /// </summary>
        private int sumWidth = 8;
        public int SumMoneyWidth
        {

            get { return sumWidth; }
            set { sumWidth = value; }
        }

        private int _tipWidth = 10;
        public int TipWidth
        {
            get { return _tipWidth; }
            set { _tipWidth = value; }
        }
        /// <summary>
        /// PayChangeWidth and PayMoneyWidth default to 20 each, so together they fill the 40-wide
        /// page.
        /// </summary>
        private int _payChangeWidth = 20;
        public int PayChangeWidth
        {
            get { return _payChangeWidth; }
            set { _payChangeWidth = value; }
        }
        private int _payMoneyWidth = 20;
        public int PayMoneyWidth//字段与实收
        {
            get { return _payMoneyWidth; }
            set { _payMoneyWidth = value; }
        }


        /// <summary>
        /// 格式：True:表示子单号和名称换行，False:子单号和名称不换行
        /// </summary>
        public bool IsPrintSubNoNewLine { get; set; }

        /// <summary>
        /// SheetType defaults to the string Flow; any string is accepted.
        /// </summary>
        private string _sheetType = "Flow";

        public string SheetType
        {
            get { return _sheetType; }
            set { _sheetType = value; }
        }

        /// <summary>
        /// Both paths are null until set.
        /// </summary>
        public string DeskCodePath { get; set; }

        public string CodePath { get; set; }

        /// <summary>
        /// The command is kept as comma-separated numbers in a string. The consumer must parse it,
        /// and an edited value is not validated here.
        /// </summary>
        private string _cutPaperCmd = "27,105,";

        /// <summary>
        /// 切纸的命令字符串
        /// </summary>
        public string CutPaperCmd
        {
            get { return _cutPaperCmd; }
            set { _cutPaperCmd = value; }
        }
        /// <summary>
        /// This default uses both commas and a semicolon as separators, so whatever parses it must
        /// split on two levels. Keep it verbatim when editing.
        /// </summary>
        private string _bigTitleCmd = "28,33,12,27,33,48;27,33,2,28,33,1";

        /// <summary>
        /// 大标题的命令字符串
        /// </summary>
        public string BigTItileCmd
        {
            get { return _bigTitleCmd; }
            set { _bigTitleCmd = value; }
        }
        /// <summary>
        /// BarcodeWidth defaults to 10 and SubnoWidth to 8, and neither is counted in the 40 that
        /// the default item columns add up to.
        /// </summary>
        private int barcodeWidth = 10;
        public int BarcodeWidth
        {
            get { return barcodeWidth; }
            set { barcodeWidth = value; }
        }
        private int subnoWidth = 8;
        public int SubnoWidth
        {
            get { return subnoWidth; }
            set { subnoWidth = value; }
        }
        /// <summary>
        /// Starts at 0, and any int is accepted; nothing here ties the value to the four report
        /// kinds listed in the summary.
        /// </summary>
        private int _printTypeIndex = 0;
        /// <summary>
        /// 日报表，销售表，财务表，点菜单
        /// </summary>
        public int PrintTypeIndex
        {
            get { return _printTypeIndex; }
            set { _printTypeIndex = value; }
        }



        /// <summary>
        /// SheetNoCutNum defaults to 5 and ItemCutNum to 7; neither setter checks the range.
        /// </summary>
        private int _SheetNoCutNum = 5;
        /// <summary>
        /// 单据，切刀控制
        /// </summary>
        public int SheetNoCutNum
        {
            get
            {
                return _SheetNoCutNum;
            }

            set
            {
                _SheetNoCutNum = value;
            }
        }


        private int _ItemCutNum = 7;
        /// <summary>
        /// 商品切刀控制
        /// </summary>
        public int ItemCutNum
        {
            get { return _ItemCutNum; }
            set { _ItemCutNum = value; }
        }
       
        /// <summary>
        /// Read from SysParam at construction, so a settings object keeps the partner and branch
        /// values that were current when it was created.
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }

}
