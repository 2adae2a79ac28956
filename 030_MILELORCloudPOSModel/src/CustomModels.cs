/*
 * Holds the settings and request models for a point-of-sale client: receipt layout and content
 * switches, printer routing, receipt caption text, video and scale device options, and payloads
 * for version, strategy and file exchanges. SetupSet is the root object. It groups the settings
 * sections, exposes the shared configuration through its static Instance, and writes itself to
 * Config.xml through Save. The section classes only store values. Defaults come from field and
 * property initializers, so a newly constructed object already carries them, and no setter in this
 * file checks ranges. The only code beyond plain storage is the ShutItem constructors,
 * IsRemarkOrDefault, and SetupSet's Instance, Reload and Save.
 */
using MILELOR.Cloud.POS.Model;
using System;
using System.Collections.Generic;
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 打印页设置
    /// </summary>
    public class SetupPrintPageSet
    {
        /// <summary>
        /// Auto-properties with no initializer, like this one and IsPrintPCNo, start false.
        /// Switches meant to be on for a new object instead carry an explicit true initializer on
        /// their backing field or property.
        /// </summary>
        public bool IsPrintValidityDate { get; set; }
        public bool IsPrintPCNo { get; set; }
        /// <summary>
        /// Starts true, so a new settings object selects the 58mm style until a caller sets it
        /// false. The property below only reads and writes this field.
        /// </summary>
        private bool _IsSelect58Style = true;
        /// <summary>
        /// 是否选中58mm打印机样式
        /// </summary>
        public bool IsSelect58Style
        {
            get { return _IsSelect58Style; }
            set { _IsSelect58Style = value; }
        }
        /// <summary>
        /// 打印名称
        /// </summary>
        public bool IsPrintname { get; set; }
        /// <summary>
        /// 打印价格
        /// </summary>
        public bool IsPrintPrice { get; set; }
        /// <summary>
        /// 打印数量
        /// </summary>
        public bool IsPrintQty { get; set; }
        /// <summary>
        /// 打印单品单位
        /// </summary>
        public bool IsPrintUnit { get; set; }
        /// <summary>
        /// 打印总金额
        /// </summary>
        public bool IsPrintSumMoney { get; set; }
        /// <summary>
        /// 打印找零
        /// </summary>
        public bool IsPrintPayTip { get; set; }
        /// <summary>
        /// 打印付款方式名称
        /// </summary>
        public bool IsPrintPayName { get; set; }
        /// <summary>
        /// 打印付款金额
        /// </summary>
        public bool IsPrintPayMoney { get; set; }
        /// <summary>
        /// Starts false. The fields from here through _isPrintDiscountRate use the same private
        /// field plus property pattern, which behaves exactly like an auto-property with an
        /// initializer.
        /// </summary>
        private bool _isPrintBarcode = false;
        /// <summary>
        /// 打印商品条码
        /// </summary>
        public bool IsPrintBarcode
        {
            get { return _isPrintBarcode; }
            set { _isPrintBarcode = value; }
        }
        /// <summary>
        /// The property for this field is spelled isPrintSubno, with a lower-case first letter,
        /// unlike its neighbours. Anything that matches members by name sees that exact spelling.
        /// </summary>
        private bool _isPrintSubno = false;
        /// <summary>
        /// 打印商品货号
        /// </summary>
        public bool isPrintSubno
        {
            get { return _isPrintSubno; }
            set { _isPrintSubno = value; }
        }
        private bool _isPrintOrgPrice = false;
        /// <summary>
        /// 打印商品原价
        /// </summary>
        public bool IsPrintOrgPrice
        {
            get { return _isPrintOrgPrice; }
            set { _isPrintOrgPrice = value; }
        }
        private bool _isPrintDiscountRate = false;
        /// <summary>
        /// 打印商品折扣率
        /// </summary>
        public bool IsPrintDiscountRate
        {
            get { return _isPrintDiscountRate; }
            set { _isPrintDiscountRate = value; }
        }
        /// <summary>
        /// Default page width of 40. With the default widths of name 18, quantity 6, price 8 and
        /// amount 8, those four columns add up to 18+6+8+8 = 40. Nothing in this class keeps the
        /// column widths and the page width in step, so changing one leaves the others as they
        /// were.
        /// </summary>
        private int _pageWidth = 40;
        /// <summary>
        /// 打印页宽
        /// </summary>
        public int PageWidth
        {
            get { return _pageWidth; }
            set { _pageWidth = value; }
        }
        /// <summary>
        /// 序号列宽度
        /// </summary>
        public int NOWidth { get; set; } = 2;
        private int _nameWidth = 18;
        /// <summary>
        /// 品名列宽
        /// </summary>
        public int NameWidth
        {
            get { return _nameWidth; }
            set { _nameWidth = value; }
        }
        /// <summary>
        /// Quantity column default of 6. Like the other widths, any int is accepted, including zero
        /// or negative values.
        /// </summary>
        private int _qtyWidth = 6;
        /// <summary>
        /// 数量列宽
        /// </summary>
        public int QtyWidth
        {
            get { return _qtyWidth; }
            set { _qtyWidth = value; }
        }
        private int _priceWidth = 8;
        /// <summary>
        /// 价格列宽
        /// </summary>
        public int PriceWidth
        {
            get { return _priceWidth; }
            set { _priceWidth = value; }
        }
        private int _orgPriceWidth = 8;
        /// <summary>
        /// 原价列宽
        /// </summary>
        public int OrgPriceWidth
        {
            get { return _orgPriceWidth; }
            set { _orgPriceWidth = value; }
        }
        /// <summary>
        /// The field is named sumWidth while callers see SumMoneyWidth. The field name never leaves
        /// the class, so only the property name matters outside it.
        /// </summary>
        private int sumWidth = 8;
        /// <summary>
        /// 金额列宽
        /// </summary>
        public int SumMoneyWidth
        {
            get { return sumWidth; }
            set { sumWidth = value; }
        }
        /// <summary>
        /// 打印连品名另起一行
        /// </summary>
        public bool IsPrintNameOnlyRow { get; set; } = false;
        /// <summary>
        /// The payment-section widths start at 10 for change, 20 for the payment method and 20 for
        /// the payment amount. The last two give 20+20 = 40, the default page width, but the class
        /// does not enforce that sum.
        /// </summary>
        private int _tipWidth = 10;
        /// <summary>
        /// 找零列宽
        /// </summary>
        public int TipWidth
        {
            get { return _tipWidth; }
            set { _tipWidth = value; }
        }
        private int _payChangeWidth = 20;
        /// <summary>
        /// 找取付款方式列宽
        /// </summary>
        public int PayChangeWidth
        {
            get { return _payChangeWidth; }
            set { _payChangeWidth = value; }
        }
        private int _payMoneyWidth = 20;
        /// <summary>
        /// 付款金额列宽
        /// </summary>
        public int PayMoneyWidth
        {
            get { return _payMoneyWidth; }
            set { _payMoneyWidth = value; }
        }
        /// <summary>
        /// 付款小类换行
        /// </summary>
        public bool IsPrintSubNoNewLine { get; set; }

        /// <summary>
        /// Held as free text rather than an enum, so any string is accepted and stored unchanged.
        /// New objects start as "Flow", and nothing here maps a value outside the listed set to a
        /// default.
        /// </summary>
        private string _sheetType = "Flow";
        /// <summary>
        /// 单据类型
        /// BillTo-门店调拨单
        /// Flow-销售单
        /// Order-订货单
        /// Reserve-预约提货单
        /// DiscountApprove-折扣审批单
        /// NewDiscountApprove-特折审批单
        /// </summary>
        public string SheetType
        {
            get { return _sheetType; }
            set { _sheetType = value; }
        }

        /// <summary>
        /// The default is a comma-separated list of numbers with a trailing comma, stored verbatim
        /// and never parsed in this class. Splitting it on commas yields an empty last item.
        /// </summary>
        private string _cutPaperCmd = "27,105,";
        /// <summary>
        /// 切纸指令(切纸，缩进切纸，切纸时机)
        /// </summary>
        public string CutPaperCmd
        {
            get { return _cutPaperCmd; }
            set { _cutPaperCmd = value; }
        }
        /// <summary>
        /// The default holds two groups of comma-separated numbers joined by a semicolon. Like the
        /// cut command, it is stored as text and never checked here.
        /// </summary>
        private string _bigTitleCmd = "28,33,12,27,33,48;27,33,2,28,33,1";
        /// <summary>
        /// 大标题指令
        /// </summary>
        public string BigTItileCmd
        {
            get { return _bigTitleCmd; }
            set { _bigTitleCmd = value; }
        }

        /// <summary>
        /// The barcode column width defaults to 10 and is independent of PrintBarcodeLen, which
        /// defaults to 18. This class does not tie the two together.
        /// </summary>
        private int barcodeWidth = 10;
        /// <summary>
        /// 条码宽度
        /// </summary>
        public int BarcodeWidth
        {
            get { return barcodeWidth; }
            set { barcodeWidth = value; }
        }
        /// <summary>
        /// The item-number column defaults to 8, the same as the colour column's default. The size
        /// column defaults to 6.
        /// </summary>
        private int subnoWidth = 8;
        /// <summary>
        /// 货号宽度
        /// </summary>
        public int SubnoWidth
        {
            get { return subnoWidth; }
            set { subnoWidth = value; }
        }

        /// <summary>
        /// 颜色宽度
        /// </summary>
        public int ColorWidth
        {
            // Reads _colorWidth, which is declared further down with a default of 8. CMWidth does
            // the same with _cmWidth, which defaults to 6, so change either default at those field
            // declarations.
            get
            {
                return _colorWidth;
            }
            set
            {
                _colorWidth = value;
            }
        }
        /// <summary>
        /// 号型
        /// </summary>
        public int CMWidth
        {
            get
            {
                return _cmWidth;
            }
            set
            {
                _cmWidth = value;
            }
        }
        private bool _isTraditional = false;
        /// <summary>
        /// 是否打印繁体字
        /// </summary>
        public bool IsTraditional
        {
            get { return _isTraditional; }
            set { _isTraditional = value; }
        }

        /// <summary>
        /// 不成组商品小票打印仅打印单号
        /// </summary>
        public bool IsSaleOnlyPrintFlowNo { get; set; } = false;
        /// <summary>
        /// 新小票打印格式
        /// </summary>
        public bool NewPrintDealOff { get; set; } = false;
        /// <summary>
        /// Has no summary. It starts false, and an explicit false initializer is equivalent to
        /// leaving it off, since a bool defaults to false.
        /// </summary>
        public bool IsPrintFullNameOfDeal { get; set; } = false;
        /// <summary>
        /// 打印会员卡号
        /// </summary>

        private bool _isPrintVipCard = true;
        /// <summary>
        /// The summary placed above the backing field describes this property. That field starts
        /// true, as does _isPrintVipName below.
        /// </summary>
        public bool IsPrintVipCard
        {
            get { return _isPrintVipCard; }
            set { _isPrintVipCard = value; }
        }
        /// <summary>
        /// 打印新小票打印格式
        /// </summary>
        public bool IsPrintNewTicket { get; set; } = false;

        /// <summary>
        /// 打小票的时候是否永其分组打印
        /// </summary>
        public bool IsPrintGoodGroup { get; set; } = false;

        private bool _isPrintVipName = true;
        /// <summary>
        /// 打印会员名称
        /// </summary>
        public bool IsPrintVipName
        {
            get { return _isPrintVipName; }
            set { _isPrintVipName = value; }
        }
        /// <summary>
        /// 打印所属门店
        /// </summary>
        public bool IsPrintVipStore { get; set; }
        /// <summary>
        /// 打印会员剩余积分
        /// </summary>
        public bool IsPrintVipIntegral { get; set; }
        /// <summary>
        /// 打印机号
        /// </summary>
        public bool IsPrintDeskNo { get; set; }
        /// <summary>
        /// 打印流水号
        /// </summary>
        public bool IsPrintFlowNo { get; set; }
        /// <summary>
        /// 打印当前软件名称
        /// </summary>
        public bool IsPrintSoftName { get; set; }
        /// <summary>
        /// 打印单据号
        /// </summary>
        public bool IsPrintSheetNo { get; set; }
        private bool _isPrintThisVipIntegral = false;
        /// <summary>
        /// 打印当前交易积分
        /// </summary>
        public bool IsPrintThisVipIntegral
        {
            get { return _isPrintThisVipIntegral; }
            set { _isPrintThisVipIntegral = value; }
        }
        /// <summary>
        /// Stored apart from IsPrintSize further down, which starts true. This one starts false,
        /// and changing either leaves the other as it was.
        /// </summary>
        public bool IsPrintItemSize { get; set; } = false;
        private bool _isPrintVipAddress = false;
        /// <summary>
        /// 打印销售单会员地址
        /// </summary>
        public bool IsPrintVipAddress
        {
            get { return _isPrintVipAddress; }
            set { _isPrintVipAddress = value; }
        }

        private bool _isPrintSize = true;
        /// <summary>
        /// 打印尺码
        /// </summary>
        public bool IsPrintSize
        {
            get { return _isPrintSize; }
            set { _isPrintSize = value; }
        }
        private bool _isPrintColor = true;
        /// <summary>
        /// 打印颜色
        /// </summary>
        public bool IsPrintColor
        {
            get { return _isPrintColor; }
            set { _isPrintColor = value; }
        }
        private bool _IsPrintRemark = false;
        /// <summary>
        /// 打印单点备注信息
        /// </summary>
        public bool IsPrintRemark
        {
            get { return _IsPrintRemark; }
            set { _IsPrintRemark = value; }
        }

        /// <summary>
        /// 打印小票备注
        /// </summary>
        public bool IsPrintDPRemark { get; set; } = false;

        /// <summary>
        /// 是否打印小票备注 (单注): the receipt's remark setting, IsPrintRemark.
        /// </summary>
        public bool IsRemarkOrDefault()
        {
            // Returns IsPrintRemark alone. IsPrintDPRemark plays no part, so if IsPrintDPRemark is
            // true and IsPrintRemark is false, the result is still false.
            return IsPrintRemark;
        }

        /// <summary>
        /// A length setting that is a plain int defaulting to 18, while PrintFlowIdLen below
        /// defaults to 5. No bound is enforced, so zero or negative values are kept as set.
        /// </summary>
        private int _printBarcodeLen = 18;
        /// <summary>
        /// 打印条码长度
        /// </summary>
        public int PrintBarcodeLen
        {
            get { return _printBarcodeLen; }
            set { _printBarcodeLen = value; }
        }
        private int _printFlowIdLen = 5;
        /// <summary>
        /// 打印流水号长度
        /// </summary>
        public int PrintFlowIdLen
        {
            get { return _printFlowIdLen; }
            set { _printFlowIdLen = value; }
        }
        private bool _PrintYouHuiPrice = false;
        /// <summary>
        /// 打印优惠金额
        /// </summary>
        public bool IsPrintYouHuiPrice
        {
            get { return _PrintYouHuiPrice; }
            set { _PrintYouHuiPrice = value; }
        }
        private bool _PrintRoundAmt = false;
        /// <summary>
        /// 打印抹零金额
        /// </summary>
        public bool IsPrintRoundAmt
        {
            get { return _PrintRoundAmt; }
            set { _PrintRoundAmt = value; }
        }
        private bool _PrintSumQty = false;
        /// <summary>
        /// 打印总数量
        /// </summary>
        public bool IsPrintSumQty
        {
            get { return _PrintSumQty; }
            set { _PrintSumQty = value; }
        }
        private bool _PrintPayNo = false;
        /// <summary>
        /// 打印支付单号
        /// </summary>
        public bool IsPrintPayNo
        {
            get { return _PrintPayNo; }
            set { _PrintPayNo = value; }
        }

        /// <summary>
        /// Starts true. It is one of the few switches in this block that are on for a new object.
        /// </summary>
        private bool _TrimZero = true;
        /// <summary>
        /// 打印支付系统所传参数
        /// </summary>
        public bool IsTrimZero
        {
            get { return _TrimZero; }
            set { _TrimZero = value; }
        }

        /// <summary>
        /// 打印商品小计类目
        /// </summary>
        public bool IsPrintItemZRAmt { get; set; } = true;

        private bool _PrintImage = false;
        /// <summary>
        /// 打印图片
        /// </summary>
        public bool IsPrintImage
        {
            get { return _PrintImage; }
            set { _PrintImage = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null, so reading PrintImgUrl on a new object gives
        /// a non-null value. IsPrintImage, false by default, is the separate on/off switch.
        /// </summary>
        private string _printImgUrl = "";
        /// <summary>
        /// 打印图片地址
        /// </summary>
        public string PrintImgUrl
        {
            get { return _printImgUrl; }
            set { _printImgUrl = value; }
        }
        /// <summary>
        /// This property and IsPrintGiveGoods read fields declared further down. Their defaults,
        /// false and true respectively, are set at those field declarations.
        /// </summary>
        public bool IsPrintOrgAmount
        {
            get
            {
                return _isPrintOrgAmount;
            }
            set
            {
                _isPrintOrgAmount = value;
            }
        }
        public bool IsPrintGiveGoods
        {
            get
            {
                return _isPrintGiveGoods;
            }
            set
            {
                _isPrintGiveGoods = value;
            }
        }
        /// <summary>
        /// Backing fields for IsPrintOrgAmount, IsPrintGiveGoods, ColorWidth and CMWidth, which are
        /// declared earlier. Declaration order does not affect access, and each initializer runs
        /// when an instance is constructed, before any constructor body.
        /// </summary>
        private bool _isPrintOrgAmount = false;
        private bool _isPrintGiveGoods = true;
        private int _colorWidth = 8;
        private int _cmWidth = 6;
        /// <summary>
        /// Starts false. Like _isPrintPartVipName below, it is kept apart from IsPrintVipCard and
        /// IsPrintVipName, so the general member switches do not change it.
        /// </summary>
        private bool _isPrintPartVipNo = false;
        /// <summary>
        /// 折让金额打印会员卡号
        /// </summary>
        public bool IsPrintPartVipNo
        {
            get
            {
                return _isPrintPartVipNo;
            }
            set
            {
                _isPrintPartVipNo = value;
            }
        }
        private bool _isPrintPartVipName = false;

        /// <summary>
        /// 折让金额是否打印会员名称
        /// </summary>
        public bool IsPrintPartVipName
        {
            get
            {
                return _isPrintPartVipName;
            }
            set
            {
                _isPrintPartVipName = value;
            }
        }

        /// <summary>
        /// The switches for held sales, covering price, amount and salesperson, all start true.
        /// _isPrintSaleTime, declared later in the same group, starts false.
        /// </summary>
        private bool _isPrintWPrice = true;
        /// <summary>
        /// 销售挂单是否打印线下价
        /// </summary>
        public bool IsPrintWPrice
        {
            get
            {
                return _isPrintWPrice;
            }
            set
            {
                _isPrintWPrice = value;
            }
        }

        private bool _isPrintWAmount = true;
        /// <summary>
        /// 销售挂单是否打印线下金额
        /// </summary>
        public bool IsPrintWAmount
        {
            get
            {
                return _isPrintWAmount;
            }
            set
            {
                _isPrintWAmount = value;
            }
        }

        private bool _isPrintSaleman = true;
        /// <summary>
        /// 销售挂单是否打印营业员
        /// </summary>
        public bool IsPrintSaleman
        {
            get
            {
                return _isPrintSaleman;
            }
            set
            {
                _isPrintSaleman = value;
            }
        }
        /// <summary>
        /// Stored apart from IsPrintNameOnlyRow and IsWrapTaste. This class does not relate them,
        /// so setting one leaves the others as they were.
        /// </summary>
        private bool _isPrintNameFeedLine = false;
        /// <summary>
        /// 打印商品名称换行
        /// </summary>
        public bool IsPrintNameFeedLine
        {
            get
            {
                return _isPrintNameFeedLine;
            }
            set
            {
                _isPrintNameFeedLine = value;
            }
        }

        private bool _isPrintSaleTime = false;
        /// <summary>
        /// 销售挂单是否打印时间
        /// </summary>
        public bool IsPrintSaleTime
        {
            get
            {
                return _isPrintSaleTime;
            }
            set
            {
                _isPrintSaleTime = value;
            }
        }

        /// <summary>
        /// Both unit-price switches, this one and _isPrintSSPrice, start true. A fresh object
        /// therefore has both enabled.
        /// </summary>
        private bool _isPrintZRPrice = true;
        /// <summary>
        /// 打印折让单价
        /// </summary>
        public bool IsPrintZRPrice
        {
            get
            {
                return _isPrintZRPrice;
            }
            set
            {
                _isPrintZRPrice = value;
            }
        }

        private bool _isPrintSSPrice = true;
        /// <summary>
        /// 打印实收单价
        /// </summary>
        public bool IsPrintSSPrice
        {
            get
            {
                return _isPrintSSPrice;
            }
            set
            {
                _isPrintSSPrice = value;
            }
        }
        /// <summary>
        /// 打印下联金额是否在总金额里
        /// </summary>
        public bool IsPrintToken { get; set; } = false;


        /// <summary>
        /// Independent of IsPrintToken above. Both start false and are separate stored flags, so
        /// turning one on does not turn on the other.
        /// </summary>
        private bool _isContainsDealAmt = false;
        /// <summary>
        /// 小票金额是否包含下联金额
        /// </summary>
        public bool IsContainsDealAmt
        {
            get
            {
                return _isContainsDealAmt;
            }
            set
            {
                _isContainsDealAmt = value;
            }
        }
        /// <summary>
        /// 兑奖小票打印标注
        /// </summary>
        public bool IsPrintBWPay { get; set; } = true;

        /// <summary>
        /// Starts true. IsDealOffShowSmallCls, declared later with a similar purpose, starts false
        /// and is stored separately.
        /// </summary>
        private bool _isDealOffShowVpay = true;
        /// <summary>
        /// 虚拟支付方式缺失展示
        /// </summary>
        public bool IsDealOffShowVpay
        {
            get
            {
                return _isDealOffShowVpay;
            }
            set
            {
                _isDealOffShowVpay = value;
            }
        }
        /// <summary>
        /// Has no summary. The backing field starts false, and the property reads and writes only
        /// that field.
        /// </summary>
        private bool _isHideXJ = false;
        public bool IsHideXJ
        {
            get
            {
                return _isHideXJ;
            }
            set
            {
                _isHideXJ = value;
            }
        }

        /// <summary>
        /// 销售小票打印口味
        /// </summary>
        public bool IsPrintTastes { get; set; } = true;
        /// <summary>
        /// 小票打印折让信息换行
        /// </summary>
        public bool IsWrapTaste { get; set; } = false;

        /// <summary>
        /// Starts false and has no summary. The int after it, PrintSheetNoSubNum, starts at 4 and
        /// accepts any value.
        /// </summary>
        public bool IsPrintInputBarCode { get; set; } = false;
        /// <summary>
        /// 打印问题件所选择的单号数
        /// </summary>
        public int PrintSheetNoSubNum { get; set; } = 4;
        /// <summary>
        /// 虚拟支付方式不携带支付渠道字符
        /// </summary>
        public bool IsVpayPrintActualPayType { get; set; } = false;
        /// <summary>
        /// 交易款项缺失时展示小类名称
        /// </summary>
        public bool IsDealOffShowSmallCls { get; set; } = false;
        /// <summary>
        /// 销售折让
        /// </summary>
        public bool SpecresultDiscountRate { get; set; } = false;
        /// <summary>
        /// 小票标题字体类别
        /// </summary>
        public string TicketTitleFont { get; set; } = "中号字体";
        /// <summary>
        /// 小票内容字体类别
        /// </summary>
        public string TicketContentFont { get; set; } = "小号字体";

        /// <summary>
        /// 打印会员手机号
        /// </summary>
        public bool IsPrintVipTel { get; set; } = false;
        /// <summary>
        /// 打印会员加密的手机号
        /// </summary>
        public bool IsPrintHideVipTel { get; set; } = false;
    }

    /// <summary>
    /// 打印设置
    /// </summary>
    public class SetupPrintSet
    {
        /// <summary>
        /// Starts at PrintMode.None, and PrintType is the only member that reads or writes it. The
        /// string PrinterMold is a separate member and is not derived from this value.
        /// </summary>
        private PrintMode _printTpye = PrintMode.None;
        /// <summary>
        /// 打印模块类型 USBLPT-USB打印机直接打印；COM-串口打印机直接打印；
        /// NET-Windows服务共享打印机-基于网络端口打印；WdsCOM-Windows服务打印-可设置共享端口进行采购打印；
        /// Shared-使用共享服务打印模块，支持应用在扫描枪、电子称、银行刷卡器等设备
        /// </summary>
        public PrintMode PrintType
        {
            get { return _printTpye; }
            set { _printTpye = value; }
        }

        /// <summary>
        /// 作废字段：打印模式
        /// </summary>
        public string PrinterMold { get; set; }

        /// <summary>
        /// 打印机名称
        /// </summary>
        public string PrinterName { get; set; }

        /// <summary>
        /// The line count starts at 0 and the copy count below at 1. Neither setter rejects zero or
        /// negative values.
        /// </summary>
        private int _printLine = 0;
        /// <summary>
        /// 打印行数
        /// </summary>
        public int PrintLine
        {
            get { return _printLine; }
            set { _printLine = value; }
        }

        private int _printNum = 1;
        /// <summary>
        /// 打印份数
        /// </summary>
        public int PrintNum
        {
            get { return _printNum; }
            set { _printNum = value; }
        }

        /// <summary>
        /// A selection index starting at 0 with no range check. SelModelIndex further down is a
        /// second, independent index for price labels.
        /// </summary>
        private int _selIndex = 0;
        /// <summary>
        /// 选择方案
        /// </summary>
        public int SelIndex
        {
            get { return _selIndex; }
            set { _selIndex = value; }
        }

        /// <summary>
        /// Starts true and is stored apart from _isNormalPrint below, which also starts true.
        /// Clearing one leaves the other as it was.
        /// </summary>
        private bool _isPrint = true;

        /// <summary>
        /// 是否打印小票
        /// </summary>
        public bool IsPrint
        {
            get { return _isPrint; }
            set { _isPrint = value; }
        }
        /// <summary>
        /// Declared public, so code can write this field directly or through IsNormalPrint, and
        /// both reach the same storage. It starts true.
        /// </summary>
        public bool _isNormalPrint = true;
        /// <summary>
        /// 是否正常打印小票
        /// </summary>
        public bool IsNormalPrint
        {
            get { return _isNormalPrint; }
            set { _isNormalPrint = value; }
        }

        /// <summary>
        /// 是否打印吐单信息
        /// </summary>
        public bool IsTDPrint { get; set; }
        /// <summary>
        /// 订货单单是否打印吐单信息
        /// </summary>
        public bool IsOrderGoodsTDPrint { get; set; }
        /// <summary>
        /// 订货单打印版本定位到提货
        /// </summary>
        public bool IsPickUpGoods { get; set; }
        /// <summary>
        /// 吐单打印机名称
        /// </summary>
        public string TDPrintName { get; set; }

        /// <summary>
        /// Public like _isNormalPrint. The port is kept as a string, so its default is text, and
        /// nothing checks that a new value parses as a number.
        /// </summary>
        public string _TDPrintPort = "7097";
        /// <summary>
        /// 吐单打印机端口
        /// </summary>
        public string TDPrintPort
        {
            get { return _TDPrintPort; }
            set { _TDPrintPort = value; }
        }

        /// <summary>
        /// This template field and the two after it all default to the text "default". Each is
        /// public and each is read back only through its own property.
        /// </summary>
        public string _TDPrintModel = "default";
        /// <summary>
        /// 吐单打印机模板
        /// </summary>
        public string TDPrintModel
        {
            get { return _TDPrintModel; }
            set { _TDPrintModel = value; }
        }

        public string _OrderDHTDPrintModel = "default";
        /// <summary>
        /// 订货吐单打印机模板
        /// </summary>
        public string OrderDHTDPrintModel
        {
            get { return _OrderDHTDPrintModel; }
            set { _OrderDHTDPrintModel = value; }
        }

        public string _OrderQHTDPrintModel = "default";
        /// <summary>
        /// 订货提货吐单打印机模板
        /// </summary>
        public string OrderQHTDPrintModel
        {
            get { return _OrderQHTDPrintModel; }
            set { _OrderQHTDPrintModel = value; }
        }

        /// <summary>
        /// 吐单打印机模板名称
        /// </summary>
        public string TDModelName { get; set; }
        /// <summary>
        /// The spit-out ticket copy count defaults to 1 and is independent of PrintNum. Each
        /// setting governs only its own count as stored here.
        /// </summary>
        private int _tdprintNum = 1;
        /// <summary>
        /// 吐单打印数
        /// </summary>
        public int TDPrintNum
        {
            get { return _tdprintNum; }
            set { _tdprintNum = value; }
        }

        /// <summary>
        /// Both the price-label and hang-tag switches, this one and _isLabPrint, start false. So a
        /// new object has neither enabled.
        /// </summary>
        private bool _isBarPrint = false;
        /// <summary>
        /// 是否打印价格标签
        /// </summary>
        public bool IsBarPrint
        {
            get { return _isBarPrint; }
            set { _isBarPrint = value; }
        }

        private bool _isLabPrint = false;
        /// <summary>
        /// 是否打印吊牌（只用于吊牌版本）
        /// </summary>
        public bool IsLabPrint
        {
            get { return _isLabPrint; }
            set { _isLabPrint = value; }
        }


        /// <summary>
        /// Private, unlike _TDPrintPort, but with the same default text. These three ports are
        /// independent strings, so changing one leaves the others at their values.
        /// </summary>
        private string _BarPrintPort = "7097";
        //价格标签打印端口
        public string BarPrintPort
        {
            get { return _BarPrintPort; }
            set { _BarPrintPort = value; }
        }

        private string _LabPrintPort = "7097";
        /// <summary>
        /// 吊牌打印端口
        /// </summary>
        public string LabPrintPort
        {
            get { return _LabPrintPort; }
            set { _LabPrintPort = value; }
        }

        /// <summary>
        /// The price-label and hang-tag template fields start as "default", matching the spit-out
        /// ticket templates. The name properties nearby have no initializer and start null.
        /// </summary>
        private string _BarPrintModel = "default";
        /// <summary>
        /// 价签打印机模板
        /// </summary>
        public string BarPrintModel
        {
            get { return _BarPrintModel; }
            set { _BarPrintModel = value; }
        }

        private string _LabPrintModel = "default";
        /// <summary>
        /// 吊牌打印机模板
        /// </summary>
        public string LabPrintModel
        {
            get { return _LabPrintModel; }
            set { _LabPrintModel = value; }
        }

        /// <summary>
        /// 吊牌打印机模板名称
        /// </summary>
        public string LabPrintName { get; set; }

        /// <summary>
        /// 备用价签打印机名称
        /// </summary>
        public string BarPrintName1 { get; set; }

        /// <summary>
        /// The price-label scheme index starts at 0 and is not range-checked against any list in
        /// this class.
        /// </summary>
        private int _selModelIndex = 0;
        /// <summary>
        /// 价格标签选择方案索引
        /// </summary>
        public int SelModelIndex
        {
            get { return _selModelIndex; }
            set { _selModelIndex = value; }
        }
        /// <summary>
        /// 移动终端打印机模板名称
        /// </summary>
        public string ZkmModelName { get; set; }

    }

    /// <summary>
    /// 打印小票单据模板
    /// </summary>
    public class SetupPrintTitleSet
    {
        /// <summary>
        /// Each caption in this class is a private field initialized to built-in Chinese text and
        /// returned by its property. A new object carries every default caption, and setting a
        /// property replaces only that one.
        /// </summary>
        private string _printOperId = "工号";
        /// <summary>
        /// 小票工号模板
        /// </summary>
        public string PrintOperId
        {
            get { return _printOperId; }
            set { _printOperId = value; }
        }

        private string _printJH = "机号";
        /// <summary>
        /// 小票机号模板
        /// </summary>
        public string PrintJH
        {
            get { return _printJH; }
            set { _printJH = value; }
        }

        private string _printItemName = "品名";
        /// <summary>
        /// 小票商品名称模板
        /// </summary>
        public string PrintItemName
        {
            get { return _printItemName; }
            set { _printItemName = value; }
        }

        private string _printItemQty = "数量";
        /// <summary>
        /// 小票数量模板
        /// </summary>
        public string PrintItemQty
        {
            get { return _printItemQty; }
            set { _printItemQty = value; }
        }

        private string _printItemUnit = "单位";
        /// <summary>
        /// 小票单位名称模板
        /// </summary>
        public string PrintItemUnit
        {
            get { return _printItemUnit; }
            set { _printItemUnit = value; }
        }

        private string _printItemPrc = "单价";
        /// <summary>
        /// 小票单价模板
        /// </summary>
        public string PrintItemPrc
        {
            get { return _printItemPrc; }
            set { _printItemPrc = value; }
        }

        private string _printItemSubno = "货号";
        /// <summary>
        /// 小票商品货号模板
        /// </summary>
        public string PrintItemSubno
        {
            get { return _printItemSubno; }
            set { _printItemSubno = value; }
        }

        private string _printItemBarcode = "条码";
        /// <summary>
        /// 小票条码模板
        /// </summary>
        public string PrintItemBarcode
        {
            get { return _printItemBarcode; }
            set { _printItemBarcode = value; }
        }

        /// <summary>
        /// The item amount caption defaults to "小计". Changing it leaves PrintRealAmt and
        /// PrintItemOrgAmt, which are separate captions, as they were.
        /// </summary>
        private string _printItemAmt = "小计";
        /// <summary>
        /// 小票金额模板
        /// </summary>
        public string PrintItemAmt
        {
            get { return _printItemAmt; }
            set { _printItemAmt = value; }
        }

        private string _printItemOrgPrc = "原价";
        /// <summary>
        /// 小票原价模板
        /// </summary>
        public string PrintItemOrgPrc
        {
            get { return _printItemOrgPrc; }
            set { _printItemOrgPrc = value; }
        }

        private string _printItemColor = "颜色";
        /// <summary>
        /// 小票商品颜色模板
        /// </summary>
        public string PrintItemColor
        {
            get { return _printItemColor; }
            set { _printItemColor = value; }
        }
        private string _printItemCm = "尺码";
        /// <summary>
        /// 小票尺码模板
        /// </summary>
        public string PrintItemCm
        {
            get { return _printItemCm; }
            set { _printItemCm = value; }
        }

        private string _printSheetNo = "单号";
        /// <summary>
        /// 小票单号模板
        /// </summary>
        public string PrintSheetNo
        {
            get { return _printSheetNo; }
            set { _printSheetNo = value; }
        }

        private string _printItemRemark = "单注";
        /// <summary>
        /// 小票单点备注模板
        /// </summary>
        public string PrintItemRemark
        {
            get { return _printItemRemark; }
            set { _printItemRemark = value; }
        }

        private string _printItemYHAmt = "优惠金额";
        /// <summary>
        /// 小票优惠金额模板
        /// </summary>
        public string PrintItemYHAmt
        {
            get { return _printItemYHAmt; }
            set { _printItemYHAmt = value; }
        }

        private string _printItemMLAmt = "抹零金额";
        /// <summary>
        /// 小票抹零金额模板
        /// </summary>
        public string PrintItemMLAmt
        {
            get { return _printItemMLAmt; }
            set { _printItemMLAmt = value; }
        }

        private string _printItemOrgAmt = "原价金额";
        /// <summary>
        /// 小票原价金额模板
        /// </summary>
        public string PrintItemOrgAmt
        {
            get { return _printItemOrgAmt; }
            set { _printItemOrgAmt = value; }
        }

        private string _printItemDisPrc = "折让";
        /// <summary>
        /// 小票折让模板
        /// </summary>
        public string PrintItemDisPrc
        {
            get { return _printItemDisPrc; }
            set { _printItemDisPrc = value; }
        }

        /// <summary>
        /// PrintTotalQty and PrintSumQty are two distinct captions with different default text.
        /// Neither falls back on the other when it is set to null or empty.
        /// </summary>
        private string _printTotalQty = "品种数量";
        /// <summary>
        /// 小票品种数量模板
        /// </summary>
        public string PrintTotalQty
        {
            get { return _printTotalQty; }
            set { _printTotalQty = value; }
        }

        private string _printRealAmt = "实收金额";
        /// <summary>
        /// 小票实收金额模板
        /// </summary>
        public string PrintRealAmt
        {
            get { return _printRealAmt; }
            set { _printRealAmt = value; }
        }

        private string _printChange = "找零";
        /// <summary>
        /// 小票找零模板
        /// </summary>
        public string PrintChange
        {
            get { return _printChange; }
            set { _printChange = value; }
        }

        private string _printPay = "付款";
        /// <summary>
        /// 小票付款模板
        /// </summary>
        public string PrintPay
        {
            get { return _printPay; }
            set { _printPay = value; }
        }

        private string _printBankCard = "银行卡号";
        /// <summary>
        /// 小票银行卡号模板
        /// </summary>
        public string PrintBankCard
        {
            get { return _printBankCard; }
            set { _printBankCard = value; }
        }

        private string _printFree = "免单";
        /// <summary>
        /// 小票免单模板
        /// </summary>
        public string PrintFree
        {
            get { return _printFree; }
            set { _printFree = value; }
        }

        private string _printGive = "赠送";
        /// <summary>
        /// 小票赠送模板
        /// </summary>
        public string PrintGive
        {
            get { return _printGive; }
            set { _printGive = value; }
        }

        private string _printSaleMan = "营业员";
        /// <summary>
        /// 销售小票营业员模板
        /// </summary>
        public string PrintSaleMan
        {
            get { return _printSaleMan; }
            set { _printSaleMan = value; }
        }

        /// <summary>
        /// The reprint and return captions are plain settable text like the rest. Nothing here
        /// picks between them; each is read directly by name.
        /// </summary>
        private string _printAgain = "重打小票";
        /// <summary>
        /// 小票重打模板
        /// </summary>
        public string PrintAgain
        {
            get { return _printAgain; }
            set { _printAgain = value; }
        }

        private string _printReturn = "销售退货单";
        /// <summary>
        /// 小票退货单模板
        /// </summary>
        public string PrintReturn
        {
            get { return _printReturn; }
            set { _printReturn = value; }
        }

        private string _printTime = "打印时间";
        /// <summary>
        /// 小票打印时间模板
        /// </summary>
        public string PrintTime
        {
            get { return _printTime; }
            set { _printTime = value; }
        }

        private string _printSumQty = "总数量";
        /// <summary>
        /// 小票总数量模板
        /// </summary>
        public string PrintSumQty
        {
            get { return _printSumQty; }
            set { _printSumQty = value; }
        }

        private string _printPayNo = "支付单号";
        /// <summary>
        /// 小票支付单号模板
        /// </summary>
        public string PrintPayNo
        {
            get { return _printPayNo; }
            set { _printPayNo = value; }
        }

        private string _printDiscountRate = "折扣率";
        /// <summary>
        /// 小票折扣率模板
        /// </summary>
        public string PrintDiscountRate
        {
            get { return _printDiscountRate; }
            set { _printDiscountRate = value; }
        }
    }

    /// <summary>
    /// 系统设置
    /// </summary>
    public class SetupSet
    {
        /// <summary>
        /// 前台参数配置(即 SysPara.Instance)
        /// </summary>
        public static SetupSet Instance => SysPara.Instance;

        /// <summary>
        /// 重新加载前台配置 (055's sale screens after the settings screen): SysPara.RefreshSetup.
        /// </summary>
        public static void Reload()
        {
            // Delegates to SysPara.RefreshSetup. Instance keeps no cache of its own, so reading it
            // after this call returns whatever SysPara.Instance then holds, while a reference kept
            // from before is still the object it was.
            SysPara.RefreshSetup();
        }

        /// <summary>
        /// 保存前台参数配置 (Config.xml, the file Instance loads)
        /// </summary>
        public bool Save()
        {
            // Writes the object that Save is called on, which need not be the shared Instance. It
            // passes the file name "Config.xml" to the Xml.SaveConfig helper and returns that
            // helper's bool unchanged, so edits not yet saved exist only in memory.
            return MILELOR.Utility.Xml.SaveConfig<SetupSet>(this, "", "Config.xml");
        }

        /// <summary>
        /// These section objects have no initializer and start null. Code that builds a SetupSet
        /// itself must assign them before reading their members, unlike orderSetConfig at the end,
        /// which starts as a new object.
        /// </summary>
        public SetupMoneyBox setupMoneyBox { get; set; }
        public SetupOpSet setupOpSet { get; set; }
        public SetupPrintPageSet setupPrintPageSet { get; set; }
        public SetupPrintSet setupPrintSet { get; set; }
        public SetupOther setupOther { get; set; }
        public SetupPayInfo setupPayInfo { get; set; }

        /// <summary>
        /// 客显秤
        /// </summary>
        public SelScaleSet SelScaleShow { get; set; }
        /// <summary>
        /// 市民卡
        /// </summary>
        public SelScaleSet SelDownScale1 { get; set; }
        /// <summary>
        /// 物流称
        /// </summary>
        public SelScaleSet SelDownScale2 { get; set; }
        /// <summary>
        /// 奶瓶清洗机
        /// </summary>
        public SelScaleSet SelDownScale3 { get; set; }
        /// <summary>
        /// 吸奶器安全检查
        /// </summary>
        public SelScaleSet SelDownScale4 { get; set; }

        /// <summary>
        /// 纸张尺寸
        /// </summary>
        public SelScaleSet SelDownScale5 { get; set; }
        /// <summary>
        /// 扫码枪
        /// </summary>
        public SelScaleSet SelDownScale6 { get; set; }
        /// <summary>
        /// BStore IC卡/会员二维码解析
        /// </summary>
        public SelScaleSet SelDownScale7 { get; set; }
        /// <summary>
        /// 小票打印机列宽
        /// </summary>
        public SelScaleSet SelDownScale8 { get; set; }
        /// <summary>
        /// 电子秤
        /// </summary>
        public SelScaleSet SelDownScale9 { get; set; }
        /// <summary>
        /// 吊牌打印机型号
        /// </summary>
        public SelScaleSet SelDownScale10 { get; set; }
        /// <summary>
        /// 扫描枪支持快捷键/电子称方向
        /// </summary>
        public SelScaleSet SelDownScale11 { get; set; }
        /// <summary>
        /// 默认种类
        /// </summary>
        public SelScaleSet SelDownScale12 { get; set; }
        /// <summary>
        /// 默认单位
        /// </summary>
        public SelScaleSet SelDownScale13 { get; set; }
        /// <summary>
        /// 展会台名称
        /// </summary>
        public SelScaleSet SelDownScale14 { get; set; }
        /// <summary>
        /// Like every SelDownScale slot, this one shares the SelScaleSet type and differs only by
        /// its property name. It has no summary and starts null.
        /// </summary>
        public SelScaleSet SelDownScale15 { get; set; }
        /// <summary>
        /// 小票打印模式
        /// </summary>
        public SelScaleSet SelDownScale16 { get; set; }
        /// <summary>
        /// 品名设置
        /// </summary>
        public SelScaleSet SelDownScale17 { get; set; }
        /// <summary>
        /// 门店库存查询
        /// </summary>
        public SelScaleSet SelDownScale18 { get; set; }
        /// <summary>
        /// 供应商Copyright
        /// </summary>
        public SelScaleSet SelDownScale19 { get; set; }
        /// <summary>
        /// 项目对接密码
        /// </summary>
        public SelScaleSet SelDownScale20 { get; set; }
        /// <summary>
        /// 支付方式页面选择语言
        /// </summary>
        public SelScaleSet SelDownScale21 { get; set; }
        /// <summary>
        /// 折让单价低于进价时阻止操作
        /// </summary>
        public SelScaleSet SelDownScale22 { get; set; }
        /// <summary>
        /// 小票打印方式
        /// </summary>
        public SelScaleSet SelDownScale23 { get; set; }
        /// <summary>
        /// 折让查询
        /// </summary>
        public SelScaleSet SelDownScale24 { get; set; }
        /// <summary>
        /// 相关数据查询
        /// </summary>
        public SelScaleSet SelDownScale25 { get; set; }
        /// <summary>
        /// 会员
        /// </summary>
        public SelScaleSet SelDownScale26 { get; set; }
        /// <summary>
        /// IC卡号2D码加解密
        /// </summary>
        public SelScaleSet SelDownScale27 { get; set; }
        /// <summary>
        /// Another SelScaleSet slot with no summary and no initializer, so it is null until
        /// assigned.
        /// </summary>
        public SelScaleSet SelDownScale28 { get; set; }
        /// <summary>
        /// 服务摄像头截屏保存地址
        /// </summary>
        public SelScaleSet SelDownScale29 { get; set; }
        /// <summary>
        /// 服务摄像头截屏方式
        /// </summary>
        public SelScaleSet SelDownScale30 { get; set; }
        /// <summary>
        /// The food, spit-out print, video, caption, payment type and main-screen sections all
        /// start null. Only orderSetConfig gets an instance at construction.
        /// </summary>
        public SetupFoodSet setupFoodSet { get; set; }
        /// <summary>
        /// 吐单打印
        /// </summary>
        public SetupTDPrintSet setupTDPrintSet { get; set; }
        /// <summary>
        /// 视频
        /// </summary>
        public SetupVideoSet setupVideoSet { get; set; }

        /// <summary>
        /// 打印小票单据模板
        /// </summary>
        public SetupPrintTitleSet setupPrintTitleSet { get; set; }
        /// <summary>
        /// 支付设置模板
        /// </summary>
        public PayTypeSetUp PayTypeSetUp { get; set; }
        /// <summary>
        /// 新收银台主界面配置
        /// </summary>
        public SetupNewMainSet setupNewMainSet { get; set; }
        /// <summary>
        /// 订单设置 (064 FrmMainNew); a Config.xml without it reads as all off
        /// </summary>
        public OrderSetConfig orderSetConfig { get; set; } = new OrderSetConfig();
    }

    /// <summary>
    /// 视频信息类
    /// </summary>
    public class SetupVideoSet
    {
        /// <summary>
        /// Video playback starts off. The connection and layout values below keep their defaults
        /// until set, whether or not the feature is on.
        /// </summary>
        private bool _isVideo = false;

        /// <summary>
        /// 是否启用视频播放功能
        /// </summary>
        public bool IsVideo
        {
            get { return _isVideo; }
            set { _isVideo = value; }
        }

        /// <summary>
        /// 视频型号--预留，将来多种型号之用
        /// </summary>
        public string VideoModel { get; set; }

        /// <summary>
        /// 视频加铝电IP地址
        /// </summary>
        public string VideoIp { get; set; }

        /// <summary>
        /// The video port is an int defaulting to 6605, whereas the printer ports in SetupPrintSet
        /// are strings.
        /// </summary>
        private int _VideoPort = 6605;
        /// <summary>
        /// 视频端口(暂默认)
        /// </summary>
        public int VideoPort
        {
            get { return _VideoPort; }
            set { _VideoPort = value; }
        }



        /// <summary>
        /// The display origin values VideoX and VideoY both start at 10, and any int is accepted.
        /// </summary>
        private int _VideoX = 10;
        /// <summary>
        /// 视频显示第一相素点
        /// </summary>
        public int VideoX
        {
            get { return _VideoX; }
            set { _VideoX = value; }
        }
        private int _VideoY = 10;
        /// <summary>
        /// 视频显示字宽
        /// </summary>
        public int VideoY
        {
            get { return _VideoY; }
            set { _VideoY = value; }
        }

        /// <summary>
        /// The line count starts at 15 and has no upper or lower bound.
        /// </summary>
        private int _VideoLineNum = 15;

        /// <summary>
        /// 视频显示行数
        /// </summary>
        public int VideoLineNum
        {
            get { return _VideoLineNum; }
            set { _VideoLineNum = value; }
        }


        /// <summary>
        /// Starts false. The property only stores the choice.
        /// </summary>
        private bool _isClear = false;

        /// <summary>
        /// 关机清屏幕
        /// </summary>
        public bool IsClear
        {
            get { return _isClear; }
            set { _isClear = value; }
        }
    }
    /// <summary>
    /// Holds four request values under lower-case names. softid is an int?, so an unset value stays
    /// null rather than 0, and the three strings start null.
    /// </summary>
    public class SheetNoParam
    {
        int? _softid;
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// This property is declared before its backing field _jh_no, and oper_date is likewise
        /// declared before _oper_date. Declaration order has no effect, and oper_date is a string,
        /// so any date format passes through unchanged.
        /// </summary>
        public string jh_no
        {
            get { return _jh_no; }
            set { _jh_no = value; }
        }
        string _jh_no;
        public string oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        string _oper_date;
    }
    /// <summary>
    /// Describes one shortcut key: a numeric key value, a key text, a usage text, a description and
    /// three modifier flags.
    /// </summary>
    public class ShutItem
    {
        int _KeyValue;

        /// <summary>
        /// 按键数值
        /// </summary>
        public int KeyValue { get => _KeyValue; set => _KeyValue = value; }

        /// <summary>
        /// _Key backs the property named KeyCode. The differing names matter only inside this
        /// class.
        /// </summary>
        string _Key;

        /// <summary>
        /// 按键值
        /// </summary>
        public string KeyCode { get =>_Key; set => _Key = value; }

        string _Use;

        /// <summary>
        /// 体验
        /// </summary>
        public string Use { get => _Use; set => _Use = value; }

        /// <summary>
        /// The property name is spelled Descriotion and the field starts null. _Key and _Use also
        /// start null because they have no initializer.
        /// </summary>
        private String _Descriotion = null;
        /// <summary>
        /// 描述
        /// </summary>
        public string Descriotion
        {
            get { return _Descriotion; }
            set { _Descriotion = value; }
        }

        private bool _Ctrl = false;
        /// <summary>
        /// 是否Ctrl按下
        /// </summary>
        public bool Ctrl
        {
            get { return _Ctrl; }
            set { _Ctrl = value; }
        }

        private bool _Alt = false;
        /// <summary>
        ///是否Alt按下
        /// </summary>
        public bool Alt
        {
            get { return _Alt; }
            set { _Alt = value; }
        }
        private bool _Shift = false;
        /// <summary>
        ///是否Shift按下
        /// </summary>
        public bool Shift
        {
            get { return _Shift; }
            set { _Shift = value; }
        }
        /// <summary>
        /// 参数car 按键值， ctrl是否按下， alt 是否按下
        /// </summary>
        /// <param name="shutKey"></param>
        /// <param name="keyCode"></param>
        /// <param name="ctrl"></param>
        /// <param name="alt"></param>
        /// <param name="shift"></param>
        public ShutItem(int shutKey, string keyCode, bool ctrl = false, bool alt = false, bool shift = false)
        {
            // Assigns through the properties, and any modifier the caller leaves out stays false.
            // For example, new ShutItem(5, "A", ctrl: true) gives KeyValue 5, KeyCode "A", Ctrl
            // true and Alt and Shift false, while Use and Descriotion stay null.
            KeyValue = shutKey; KeyCode = keyCode; Ctrl = ctrl; Alt = alt; Shift = shift;
        }

        /// <summary>
        /// The parameterless constructor leaves KeyValue 0, KeyCode, Use and Descriotion null, and
        /// all modifiers false. Callers or serializers that need a no-argument constructor use this
        /// one.
        /// </summary>
        public ShutItem() { }
    }

    /// <summary>
    /// An upload payload with version fields, all strings, plus a list of file entries.
    /// </summary>
    public class UploadFileModel
    {
        public string item_id { get; set; }

        public string ver_no { get; set; }
        public string ver_name { get; set; }
        public string ver_tag { get; set; }

        public string ver_type { get; set; }

        public string ver_memo { get; set; }
        public string ver_date { get; set; }

        public string sg { get; set; }

        /// <summary>
        /// Starts as an empty list, so entries can be added without a null check. Assigning null to
        /// the property replaces that list.
        /// </summary>
        public List<UpFileModel> detail_list { get; set; } = new List<UpFileModel>();

    }



    /// <summary>
    /// One file entry in detail_list. sort_no is the only numeric field, and everything else is
    /// text, including file_date.
    /// </summary>
    public class UpFileModel
    {
        public int sort_no { get; set; }
        public string file_type { get; set; }
        public string file_name { get; set; }
        public string file_key { get; set; }
        public string file_date { get; set; }
        public string file_url { get; set; }
        public string file_addr { get; set; }
    }


    /// <summary>
    /// 软件更新模型
    /// </summary>
    public class SelSWVerModel
    {
        public string softid { get; set; }
        public string branch_jg { get; set; }
        public string jh_no { get; set; }
        public string item_id { get; set; }
        public string pos_type { get; set; }
        public string ver_no { get; set; }
        public string ver_name { get; set; }
        /// <summary>
        /// ver_up_file_id and up_file_id are ints, while every other field is a string, including
        /// forceupdate and both dates, so their formats are whatever the sender writes.
        /// </summary>
        public int ver_up_file_id { get; set; }
        public string up_ver_no { get; set; }
        public string up_ver_name { get; set; }
        public int up_file_id { get; set; }
        public string forceupdate { get; set; }
        public string ver_memo { get; set; }
        public string ver_up_date { get; set; }
        public string ver_date { get; set; }
    }

    /// <summary>
    /// Carries the identity fields shared with SelSWVerModel plus forceupdate and sg, with no
    /// version numbers or file ids.
    /// </summary>
    public class UpSWVerStatusModel
    {
        public string softid { get; set; }
        public string branch_jg { get; set; }
        public string jh_no { get; set; }
        public string item_id { get; set; }
        public string pos_type { get; set; }
        public string forceupdate { get; set; }
        public string sg { get; set; } //下一个时间求出的签名
    }

    public class UploadSWVerModel
    {
        public string softid { get; set; }
        public string branch_jg { get; set; }
        public string jh_no { get; set; }
        public string item_id { get; set; }
        public string pos_type { get; set; }
        public int ver_file_id { get; set; }
        public int up_file_id { get; set; }
        public string forceupdate { get; set; }
        public string ver_memo { get; set; }
        /// <summary>
        /// A nullable DateTime here, whereas SelSWVerModel keeps ver_up_date as a string. Null
        /// means unset, and moving a value between the two models needs an explicit parse or
        /// format.
        /// </summary>
        public DateTime? ver_up_date { get; set; }

        public string sg { get; set; } //下一个时间求出的签名
    }

    /// <summary>
    /// 获取参数类
    /// </summary>
    public class SelectLoginModel
    {
        public string softid { get; set; }
        public string branch_jg { get; set; }
        public string jh_no { get; set; }
        public string oper_id { get; set; }
        public string item_id { get; set; }
        public string pos_type { get; set; }
        /// <summary>
        /// Both paging values start at 1. A caller that wants more than one row per page has to set
        /// page_size.
        /// </summary>
        public int page_index { get; set; } = 1;
        public int page_size { get; set; } = 1;
        public string sg { get; set; } //下一个时间求出的签名
    }
    /// <summary>
    /// 策略传递参数
    /// </summary>
    public class StrategyModel
    {
        /// <summary>
        /// Every field is a string, including time_chg, so no date or number conversion happens in
        /// this model.
        /// </summary>
        public string softid { get; set; }
        public string branch_jg { get; set; }
        public string jh_no { get; set; }
        public string stgy_no { get; set; }
        public string stgy_value { get; set; }
        public string time_chg { get; set; }
    }
    /// <summary>
    /// 更新策略传递参数
    /// </summary>
    public class UpdatestgyModel
    {
        /// <summary>
        /// file_id is a string here, while the upload models hold file ids as ints.
        /// </summary>
        public string file_id { get; set; }
        public string item_id { get; set; }
        public string ver_no { get; set; }
        public string status { get; set; }
    }
    /// <summary>
    /// 获取文件传递参数
    /// </summary>
    public class SoftWareModel
    {
        public string softid { get; set; }          //对应软件编码    
        public string branch_jg { get; set; }       //机构编码
        public string jh_no { get; set; }           //机号
        public string oper_id { get; set; }         //操作员
        public string ip { get; set; }              //IP             
        public string comp_name { get; set; }       //机器名称
        public string sign { get; set; }            //唯一标识                          
        public string item_id { get; set; }         //寻找游标
        public string pos_type { get; set; }        //软件类型
        public string db_ver { get; set; }          //数据库版本
        public string pos_db_ver { get; set; }      //软件数据库版本
        public string exe_ver { get; set; }         //软件版本
        public string exe_date { get; set; }        //软件日期
        public string service_uri { get; set; }     //服务URL
        public string sw_set { get; set; }          //软件参数设置
        public string hard_set { get; set; }        //硬件参数设置
        public string sg { get; set; }      //下一个时间求出的签名
        /// <summary>
        /// The server, ip and port fields for the main and log endpoints have no comment and are
        /// strings, so a port is kept as text and never checked.
        /// </summary>
        public string main_server { get; set; }
        public string main_ip { get; set; }
        public string main_port { get; set; }
        public string log_server { get; set; }
        public string log_ip { get; set; }
        public string log_port { get; set; }
    }
    /// <summary>
    /// 纸张选择设置
    /// </summary>
    public class SelScaleSet
    {
        /// <summary>
        /// The four strings at the top have no initializer and start null. The index, Min and Max
        /// start at 0 and VaMsg at an empty string, and nothing checks that SelDownScaleIndex lies
        /// between Min and Max.
        /// </summary>
        public string ScanItemSpeak { get; set; }
        public string AIIdentifySussRealAmtModel { get; set; }
        public string StateFlag { get; set; }
        public string AIType { get; set; }
        /// <summary>
        /// 选择的size
        /// </summary>
        private int _selDownScaleIndex = 0;
        /// <summary>
        /// 下面的最小值
        /// </summary>
        private int _Min = 0;
        /// <summary>
        /// 下面最大值
        /// </summary>
        private int _Max = 0;
        /// <summary>
        /// 当前值
        /// </summary>
        private string _vaMsg = "";
        /// <summary>
        /// 当前值
        /// </summary>
        public string VaMsg { get => _vaMsg; set => _vaMsg = value; }
        /// <summary>
        /// 下面最大值
        /// </summary>
        public int Max { get => _Max; set => _Max = value; }
        /// <summary>
        /// 下面的最小值
        /// </summary>
        public int Min { get => _Min; set => _Min = value; }
        /// <summary>
        /// 选择的size
        /// </summary>
        public int SelDownScaleIndex { get => _selDownScaleIndex; set => _selDownScaleIndex = value; }

        // ---- Scale settings that the Cloud parts read from SysPara.SelScaleShow (first-commit class held fewer).
        /// <summary>
        /// 电子秤名称
        /// </summary>
        public string scalgeName { get; set; }
        /// <summary>
        /// 串口
        /// </summary>
        public string SerialPort { get; set; } = "COM1";
        /// <summary>
        /// 速率
        /// </summary>
        public string BaudRate { get; set; } = "9600";
        /// <summary>
        /// 允许双重计量
        /// </summary>
        public bool IsDouWeight { get; set; }
        /// <summary>
        /// 称重数量小数位数（0-4）
        /// </summary>
        public string WeightNum { get; set; } = "3";
        /// <summary>
        /// 主界面显示电子秤
        /// </summary>
        public bool IsShowMain { get; set; }
        /// <summary>
        /// 称重误差（如 "5g"）
        /// </summary>
        public string ScaleWC { get; set; }
        /// <summary>
        /// 连续称重最小变化量（如 "4g"）
        /// </summary>
        public string MinAIWeight { get; set; }
        /// <summary>
        /// 连接电子秤称重（042 USaleCard）
        /// </summary>
        public bool IsConWeight { get; set; }
        /// <summary>
        /// 重量与上次相同时提示（042 USaleCard）
        /// </summary>
        public bool IsSomeWeightTip { get; set; }
        // Scale options of 042's settings screen (FrmSetupNew, pnlElebalance) that no original
        // member holds; each is named after its control.
        /// <summary>打开新AI接口</summary>
        public bool IsOpenNewAI { get; set; }
        /// <summary>AI秤</summary>
        public string AIEncrypt { get; set; }
        /// <summary>AI识别成功语音播报模板</summary>
        public string AIIdentifySussModel { get; set; }
        /// <summary>AI识别后自动加入销售</summary>
        public bool IsAIAddSale { get; set; }
        /// <summary>天平AI模式切换</summary>
        public bool IsVoiceAIItem { get; set; }
        /// <summary>只读取重量不识别商品</summary>
        public bool IsOnlyWeight { get; set; }
        /// <summary>
        /// 是否自动回车设置 (064 FrmMain/FrmMainAI: with it the weighing panel's confirm button is off)
        /// </summary>
        public bool IsAutoEnter { get; set; }
        // Serial settings of the 托利多Ariva-S scale that 055's ucWeight hands to EbMtArivaCom.MtArivaOpen;
        // the defaults are that method's own (protocol MT Contrans = 23).
        /// <summary>协议</summary>
        public int ProtocolType { get; set; } = 23;
        /// <summary>数据位</summary>
        public int DataBits { get; set; } = 7;
        /// <summary>停止位</summary>
        public int StopBits { get; set; } = 1;
        /// <summary>校验位</summary>
        public int ParityType { get; set; } = 2;
    }

}
