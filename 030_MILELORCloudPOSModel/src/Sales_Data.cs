/*
 * Plain data classes for the POS model: result rows for a sheet's header and detail lines, request
 * and result shapes for a daily payment report and a member debt report, argument bundles for
 * adding sale items, item search parameters, and device, catering and main-menu settings. Almost
 * every member is an auto-property with no logic, so the values live on each instance and the only
 * links between classes are references such as ro_detailResult's list of ro_detailmore and
 * SetupNewMainSet's list of FunCSet. The members that do have behaviour are SechParam.branchNo,
 * which recomputes its value from SysPara on every read; SetupNewMainSet.MyFunCSet, which creates
 * its list on first read; and the settings classes, whose backing fields start with values other
 * than the type defaults. No call order is required: each class can be built without constructor
 * arguments and then filled one property at a time.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// A flat result row for one line of a sheet. Its numeric and date columns are nullable, so a
    /// row read with missing columns keeps null rather than zero, and callers must check for null
    /// before doing arithmetic on quantities, prices or amounts.
    /// </summary>
    public class ro_detailResult
    {
        /// <summary>
        /// 库别
        /// </summary>
        public int? softid { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 顺序号
        /// </summary>
        public int? sheet_sort { get; set; }

        /// <summary>
        /// 代码
        /// </summary>
        public int? item_id { get; set; }

        /// <summary>
        /// 输入条码
        /// </summary>
        public string input_bar { get; set; }

        /// <summary>
        /// 件装
        /// </summary>
        public decimal? max_pack { get; set; }

        /// <summary>
        /// 箱装
        /// </summary>
        public decimal? max_qty { get; set; }

        /// <summary>
        /// 计价单位
        /// </summary>
        public string unit_no { get; set; }

        /// <summary>
        /// 进货
        /// </summary>
        public decimal? in_qty { get; set; }

        /// <summary>
        /// 退出
        /// </summary>
        public decimal? ret_qty { get; set; }

        /// <summary>
        /// 售价
        /// </summary>
        public decimal? sale_prc { get; set; }

        /// <summary>
        /// 售额
        /// </summary>
        public decimal? sale_amt { get; set; }

        /// <summary>
        /// 赠品
        /// </summary>
        public decimal? sub_qty { get; set; }

        /// <summary>
        ///  SubQty & " / " & GiveQty
        /// </summary>
        public decimal? give_qty { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public decimal? org_prc { get; set; }

        /// <summary>
        /// 实售价
        /// </summary>
        public decimal? real_prc { get; set; }

        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? zk_rate { get; set; }

        /// <summary>
        /// 原售额
        /// </summary>
        public decimal? org_amt { get; set; }

        /// <summary>
        /// 赠送额
        /// </summary>
        public decimal? sub_amt { get; set; }

        /// <summary>
        /// 保质日期
        /// </summary>
        public DateTime? valid_date { get; set; }

        /// <summary>
        /// 生日
        /// </summary>
        public DateTime? birth_date { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get; set; }

        /// <summary>
        /// 小票编号
        /// </summary>
        public string voucher_no { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int? voucher_sort { get; set; }

        /// <summary>
        /// 箱装
        /// </summary>
        public decimal? curr_pack { get; set; }

        /// <summary>
        /// 其他信息
        /// </summary>
        public string item_subno { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string item_barcode { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string item_name { get; set; }
        #region 规格
        /// <summary>
        /// 规格
        /// </summary>
        public string item_size { get; set; }
        /// <summary>
        /// 审单序号
        /// </summary>
        public int? guid { get; set; }

        /// <summary>
        /// 是否导入
        /// </summary>
        public int? isimport { get; set; }

        /// <summary>
        /// Kept as one raw string with no parsing or validation here, so any structure inside it is
        /// left to whoever reads it.
        /// </summary>
        public string qtys { get; set; }
        #endregion

        #region 颜色
        /// <summary>
        /// 颜色ID
        /// </summary>
        /// 
        public int? color_id { get; set; }

        /// <summary>
        /// 颜色
        /// </summary>
        /// 
        public string color_name { get; set; }
        #endregion

        #region 尺码
        /// <summary>
        /// 尺码ID
        /// </summary>
        /// 
        public int? cm_id { get; set; }

        /// <summary>
        /// 尺码
        /// </summary>
        /// 
        public string cm_name { get; set; }
        #endregion
        #region 颜色尺码条码
        /// <summary>
        /// Stored separately from item_barcode and input_bar, and nothing in this class keeps the
        /// three barcode strings consistent with each other.
        /// </summary>
        public string colorcm_bar { get; set; }
        #endregion
        #region 尺码其它信息2016-11-9新加
        #region 尺码数量，尺码其它字符，尺码明细
        /// <summary>
        /// These three underscore-prefixed members are public auto-properties despite their
        /// field-style names; they hold raw text that nothing here splits or checks.
        /// </summary>
        public string _cm_qty { get; set; }
        public string _cm_other { get; set; }
        public string _cm_flag { get; set; }
        #endregion
        #endregion
        /// <summary>
        /// Null until it is assigned, not an empty list, so check it before iterating or adding to
        /// it.
        /// </summary>
        public List<ro_detailmore> roDetailmoreList { get; set; }

    }

    /// <summary>
    /// A header row for a sheet. Each code property has a separate display-name property
    /// (sup_no/sup_name, branch_no/branch_name, oper_id/oper_name, deal_man/deal_man_name), and
    /// each pair is filled independently, so a code and its name can disagree.
    /// </summary>
    public class ro_masterResult
    {
        /// <summary>
        /// 库别
        /// </summary>
        public int? softid { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 小票编号
        /// </summary>
        public string voucher_no { get; set; }

        /// <summary>
        /// 供应商号
        /// </summary>
        public string sup_no { get; set; }

        /// <summary>
        /// 分店
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal? sheet_amt { get; set; }

        /// <summary>
        /// 已付金额
        /// </summary>
        public decimal? repay_amt { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 职员
        /// </summary>
        public string deal_man { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public DateTime? oper_date { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? approve_date { get; set; }

        /// <summary>
        /// 创建日期
        /// </summary>
        public DateTime? pay_date { get; set; }

        /// <summary>
        /// 审核标记
        /// </summary>
        public string approve_flag { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get; set; }

        /// <summary>
        /// 审单流水
        /// </summary>
        public int? guid { get; set; }

        /// <summary>
        /// 供应商
        /// </summary>
        public string sup_name { get; set; }

        /// <summary>
        /// 分店
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_name { get; set; }

        /// <summary>
        /// 职员
        /// </summary>
        public string deal_man_name { get; set; }
    }


    #region rpt_dayPayParam请求参数
    /// <summary>
    /// The date range is carried as strings and is never parsed or checked here, so the caller must
    /// supply whatever format the receiver expects. softid is 0 when unset, and branchs stays null
    /// until assigned, which is not the same as an empty list.
    /// </summary>
    public class rpt_dayPayParam
    {
        public int softid { get; set; }
        public string start_date { get; set; }
        public string end_date { get; set; }
        public List<string> branchs { get; set; }
    }
    #endregion
    #region rpt_dayPayResult返回结果
    /// <summary>
    /// Unlike the request, this result carries its dates as DateTime?. pay_amt is a non-nullable
    /// decimal, so a row with no amount reads as 0. Codes sit beside their display names
    /// (deal_type/deal_name, pay_way/pay_name, oper_id/oper_name).
    /// </summary>
    public class rpt_dayPayResult
    {
        public int softid { get; set; }
        public string branch_jg { get; set; }

        public string branch_name { get; set; }

        public string jh_no { get; set; }

        public string oper_id { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_name { get; set; }

        public DateTime? start_date { get; set; }

        public DateTime? end_date { get; set; }

        public string deal_type { get; set; }

        public string deal_name { get; set; }

        public string pay_way { get; set; }

        public string pay_name { get; set; }

        public decimal pay_amt { get; set; }
    }
    #endregion
    #region rp_vipdebtParam请求参数
    /// <summary>
    /// Repeats the nine columns of rp_vipdebtResult and adds startDate, endDate, jh_no and oper_id.
    /// The amounts are non-nullable decimals that start at 0, so an unset amount cannot be told
    /// apart from an explicit zero.
    /// </summary>
    public class rp_vipdebtParam
    {
        public int softid { get; set; }
        public string vip_no { get; set; }
        public string oper_date { get; set; }
        public string sheet_no { get; set; }
        public decimal debt_amt { get; set; }
        public decimal settle_amt { get; set; }
        public decimal free_amt { get; set; }
        public decimal needpay_amt { get; set; }
        public string settle_flag { get; set; }
        public string startDate { get; set; }

        public string endDate { get; set; }
        public string jh_no { get; set; }

        public string oper_id { get; set; }
    }
    #endregion
    #region rp_vipdebtResult返回结果
    public partial class rp_vipdebtResult
    {
        public int softid { get; set; }
        public string vip_no { get; set; }
        /// <summary>
        /// oper_date is a string here, as it is in the request class, so the class does no date
        /// conversion and formatting is left to whoever fills it.
        /// </summary>
        public string oper_date { get; set; }
        public string sheet_no { get; set; }
        public decimal debt_amt { get; set; }
        public decimal settle_amt { get; set; }
        public decimal free_amt { get; set; }
        public decimal needpay_amt { get; set; }
        public string settle_flag { get; set; }
    }
    #endregion
    #region AddSaleItemParam请求参数
    /// <summary>
    /// Has three constructors. The empty one leaves every member at its default. Each long form
    /// sets the same eleven shared members (unitType, selltype, isClick, saleQty, colorcm,
    /// scanshop, scanSource, barCodeMsg, searchKey, isJF, IsScanAmt) plus its own extras. No
    /// constructor sets isAI or IsTJDBOnlyShowMain, so both stay false until assigned.
    /// </summary>
    public class AddSaleItemParam
    {
        /// <summary>
        /// The public parameterless constructor keeps the class usable with object initializers and
        /// with serializers that need a no-argument constructor.
        /// </summary>
        public AddSaleItemParam()
        {
        }

        /// <summary>
        /// 064 FrmMain/FrmMainAI's AddSaleItem arguments, in the order of its long form.
        /// </summary>
        public AddSaleItemParam(string unitType, SellWay selltype, bool isClick, decimal saleQty, bi_itemcolorcm colorcm, bool scanshop, bool isEighteen, decimal addNum, bool isAutoItem, string sale_memo,
            int scanSource, string barCodeMsg, string searchKey, bool isJF, bool IsScanAmt)
        {
            // Each parameter has the same name as its property, so the this. prefix is what writes
            // to the property. Without it, each parameter would be assigned to itself and the
            // property would keep its default. This form leaves reFresh, needConWeight, EditPrice,
            // memo, saleMan and saleManName at false or null.
            this.unitType = unitType;
            this.selltype = selltype;
            this.isClick = isClick;
            this.saleQty = saleQty;
            this.colorcm = colorcm;
            this.scanshop = scanshop;
            this.isEighteen = isEighteen;
            this.addNum = addNum;
            this.isAutoItem = isAutoItem;
            this.sale_memo = sale_memo;
            this.scanSource = scanSource;
            this.barCodeMsg = barCodeMsg;
            this.searchKey = searchKey;
            this.isJF = isJF;
            this.IsScanAmt = IsScanAmt;
        }

        /// <summary>
        /// 064 FrmMain/FrmMainAI's AddSpecSaleItem arguments, in the order of its long form.
        /// </summary>
        public AddSaleItemParam(string unitType, SellWay selltype, bool isClick, decimal saleQty, bi_itemcolorcm colorcm, bool scanshop, bool reFresh, bool needConWeight, decimal? EditPrice, string memo,
            string saleMan, string saleManName, int scanSource, string barCodeMsg, string searchKey, bool isJF, bool IsScanAmt)
        {
            // This form leaves isEighteen, isAutoItem and sale_memo at false or null and addNum at
            // 0. memo and sale_memo are separate properties, so text passed here lands only in
            // memo.
            this.unitType = unitType;
            this.selltype = selltype;
            this.isClick = isClick;
            this.saleQty = saleQty;
            this.colorcm = colorcm;
            this.scanshop = scanshop;
            this.reFresh = reFresh;
            this.needConWeight = needConWeight;
            this.EditPrice = EditPrice;
            this.memo = memo;
            this.saleMan = saleMan;
            this.saleManName = saleManName;
            this.scanSource = scanSource;
            this.barCodeMsg = barCodeMsg;
            this.searchKey = searchKey;
            this.isJF = isJF;
            this.IsScanAmt = IsScanAmt;
        }

        public bool IsTJDBOnlyShowMain { get; set; }
        public string unitType { get; set; }
        public SellWay selltype { get; set; }
        public bool isClick { get; set; }
        public decimal saleQty { get; set; }
        public bool isAI { get; set; }
        public bi_itemcolorcm colorcm { get; set; }
        public bool scanshop { get; set; }
        public bool isEighteen { get; set; }
        public bool isJF { get; set; }
        public bool IsScanAmt { get; set; }
        public bool isAutoItem { get; set; }
        public string sale_memo { get; set; }
        public int scanSource { get; set; }
        public string barCodeMsg { get; set; }
        public bool reFresh { get; set; }
        public bool needConWeight { get; set; }
        /// <summary>
        /// Nullable, so null (no edited price) stays distinct from an edited price of 0.
        /// </summary>
        public Decimal? EditPrice { get; set; }
        public string memo { get; set; }
        #region 营业员
        public string saleMan { get; set; }

        public string saleManName { get; set; }
        #endregion
        #region 搜索输入的键值
        public string searchKey { get; set; }
        #endregion
        #region 增加的数量
        /// <summary>
        /// Hides the backing field from the debugger's variable windows, so only addNum appears
        /// there. The property adds no logic over the field, so it behaves exactly like an
        /// auto-property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private decimal _addNum;

        public Decimal addNum
        {
            get
            {
                return _addNum;
            }
            set
            {
                _addNum = value;
            }
        }
        #endregion 
    }
    #endregion
    #region SaleItemParam
    /// <summary>
    /// The initializers set the starting state: isClick and isAIClick are true, every other flag is
    /// false, scanSource is 0, and the three strings are empty rather than null. e and colorcm
    /// start as null, so they need a null check while the strings do not, unless someone assigns
    /// null to them.
    /// </summary>
    public class SaleItemParam
    {
        public EventArgs e { get; set; }
        public bi_itemcolorcm colorcm { get; set; }
        public bool isClick { get; set; } = true;
        public string searchKey { get; set; } = "";
        public string tmpKey { get; set; } = "";
        public bool isAIClick { get; set; } = true;
        public bool isAutoItem { get; set; } = false;
        public bool IsAI { get; set; } = false;

        public int scanSource { get; set; } = 0;
        public bool isJF { get; set; } = false;
        public bool IsScanAmt { get; set; } = false;
        public string barCodeMsg { get; set; } = string.Empty;
        public bool bItemFlag { get; set; } = false;
        public bool isWeight { get; set; } = false;
    }
    #endregion
    #region SaleMasterParam
    /// <summary>
    /// Paging is controlled by iIndexPage and iPageSize, and both are 0 when unset. startTime and
    /// endTime are plain strings that are not checked here.
    /// </summary>
    public class SaleMasterParam
    {
        public int softId { get; set; }

        public string branchNo { get; set; }

        public string sheetNo { get; set; }

        public string sheet_type { get; set; }

        public int iIndexPage { get; set; }

        public string startTime { get; set; }

        public string endTime { get; set; }

        public int iPageSize { get; set; }

        /// <summary>
        /// 营业员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 收银员
        /// </summary>
        public string jh_no { get; set; }
    }
    #endregion
    #region ScalageJFModel
    /// <summary>
    /// saleQty and saleAmtQty are nullable, so "not supplied" stays distinct from a quantity or
    /// amount of 0. The flags start false and the strings start null.
    /// </summary>
    public class ScalageJFModel
    {
        /// <summary>
        /// 实抄数
        /// </summary>
        public Decimal? saleQty { get; set; }
        /// <summary>
        /// 18码
        /// </summary>
        public bool isEighteen { get; set; }
        /// <summary>
        /// 散称
        /// </summary>
        public bool isScalage { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public QueryType realType { get; set; }
        /// <summary>
        /// 金额/重量
        /// </summary>
        public Decimal? saleAmtQty { get; set; }
        /// <summary>
        /// 扫码类型
        /// </summary>
        public string codeType { get; set; }
        /// <summary>
        /// 加工券
        /// </summary>
        public string tempsechkey { get; set; }
        /// <summary>
        /// 加工券
        /// </summary>
        public int scanSource { get; set; }
        /// <summary>
        /// 扫码枪
        /// </summary>
        public string barCodeType { get; set; }
        /// <summary>
        /// 是否是积分
        /// </summary>
        public bool IsJF { get; set; }

        /// <summary>
        /// 是否是扫金额
        /// </summary>
        public bool IsScanAmt { get; set; }

    }
    #endregion
    /// <summary>
    /// bi_itemparam请求参数
    /// </summary>
    public class SechItemParam
    {
        /// <summary>
        /// 是否查询价格
        /// </summary>
        public bool isSale { get; set; } = false;
        /// <summary>
        /// 价格
        /// </summary>
        private Decimal _price = default(decimal);
        /// <summary>
        /// Backed by an explicit field initialised to default(decimal), which is 0, so it behaves
        /// like an auto-property.
        /// </summary>
        public Decimal price
        {
            get { return _price; }
            set { _price = value; }
        }

        /// <summary>
        /// Null unless assigned, so code that reads its members needs a null check first.
        /// </summary>
        public bi_itemparam bi_Itemparam { get; set; }

        public bool isZoreCode { get; set; } = false;
        /// <summary>
        /// 扫码枪标记
        /// </summary>
        public bool isScanCode { get; set; } = false;
        /// <summary>
        /// 拼音码
        /// </summary>
        public bool isPYM { get; set; } = false;

        /// <summary>
        /// 是否是扫码枪
        /// </summary>
        public bool isPYMRealTimeQuery { get; set; } = false;
    }
    /// <summary>
    /// 商品查询
    /// </summary>
    public class SechParam
    {
        /// <summary>
        /// Has no setter and is recomputed on every read, so it always reflects the current
        /// SysPara.BranchNo and cannot be assigned through this class.
        /// </summary>
        public string branchNo
        {
            get
            {
                // Returns only the first four characters; for example, a six-character branch
                // number gives back its first four. A value shorter than four characters throws
                // ArgumentOutOfRangeException, and a null value throws NullReferenceException.
                return SysPara.BranchNo.Substring(0, 4);
            }
        }
        public int? softid { get; set; }
        /// <summary>
        /// 预留
        /// </summary>
        public string querType { get; set; }

        public string querValue { get; set; }

        /// <summary>
        /// Starts false, so a new SechParam does not set this flag unless the caller turns it on.
        /// </summary>
        public bool isAllowLastSearch { get; set; } = false;
    }
    #region 设置
    /// <summary>
    /// 收银设备参数设置
    /// </summary>
    public class SelDeviceList
    {
        public string Brand { get; set; }//品牌

        /// <summary>
        /// Null unless assigned.
        /// </summary>
        public List<string> DeviceMoldList { get; set; }//型号
    }
    /// <summary>
    /// 收银设备参数设置
    /// </summary>
    public class SelOption
    {
        /// <summary>
        /// 串口打印机
        /// </summary>
        /// 
        public List<SelDeviceList> Printer_serialPort;//串口打印机
        /// <summary>
        /// 并口打印机
        /// </summary>
        /// 
        public List<SelDeviceList> Printer_parallelport;//并口打印机
        /// <summary>
        /// 副显设备
        /// </summary>
        public List<SelDeviceList> DveZHGuserShow;

        /// <summary>
        /// 副显设备
        /// </summary>
        public List<SelDeviceList> DveENGuserShow;

        /// <summary>
        /// 副显设备
        /// </summary>
        public List<SelDeviceList> DveNMGuserShow;//客显设备

        /// <summary>
        /// 电子秤设备
        /// </summary>
        public List<SelDeviceList> DveScale;//客显设备

        /// <summary>
        /// 下显设备
        /// </summary>
        public List<SelDeviceList> DveScaleDown;//客显设备

        /// <summary>
        /// 身份证读卡器设备
        /// </summary>
        public List<SelDeviceList> IDCradReader;//客显设备

    }
    /// <summary>
    /// 餐饮设置
    /// </summary>
    public class SetupFoodSet
    {
        /// <summary>
        /// 厨打
        /// </summary>
        public bool IsKitchenPrint { get; set; }
        /// <summary>
        /// 厨打
        /// </summary>
        public string KitchenPrintIp { get; set; }
        /// <summary>
        /// 厨打
        /// </summary>
        public string KitchenPrintPort { get; set; }
        /// <summary>
        /// 标签打印
        /// </summary>
        public bool IsLabelPrint { get; set; }
        /// <summary>
        /// 标签打印机型号
        /// </summary>
        public string LabePrintMold { get; set; }
        /// <summary>
        /// 标签打印机品牌
        /// </summary>
        public string LabePrintName { get; set; }
        /// <summary>
        /// 打印标签的模式
        /// </summary>
        public string LabelPrintModelName { get; set; }

        /// <summary>
        /// These backing fields set starting values that differ from the type defaults:
        /// IsPrintDetailcs, IsPrintJaiJia and IsOldMinPrint start true, LabelPrintPort starts as
        /// "7097" and PrintLableSubNum starts at 5. Any code that creates the object and sets only
        /// some members keeps these values for the rest.
        /// </summary>
        private bool _isPrintDetailcs = true;//是否打印小票尺码
        private bool _isOrgPricePrint = false; //是否已原价打印小票
        private bool _isPrintJiaJia = true;

        /// <summary>
        /// Held as text, with no numeric parsing or range check, so any string is accepted.
        /// </summary>
        private string _LabelPrintPort = "7097";

        private bool _isPrintNumByDetail = false;//不打印假交易小票标记

        private bool _isOldMinPrint = true;//此单小票打印开关
        private bool _isPrintLableSub = false;//是否打印多张标签

        /// <summary>
        /// Neither the field nor the property enforces a bound, so zero or negative counts are
        /// accepted as they are.
        /// </summary>
        private int _printLableSubNum = 5;//打印标签的次数

        /// <summary>
        /// Starts false.
        /// </summary>
        public bool IsPrintZCItem { get; set; } = false;

        /// <summary>
        /// 是否重新打印小票尺码
        /// </summary>
        public bool IsPrintDetailcs { get { return _isPrintDetailcs; } set { _isPrintDetailcs = value; } }
        /// <summary>
        /// 是否已原价打印小票
        /// </summary>
        public bool IsOrgPricePrint { get { return _isOrgPricePrint; } set { _isOrgPricePrint = value; } }

        /// <summary>
        /// Has no initializer, so it starts false.
        /// </summary>
        public bool IsLabelNewPrint { get; set; }

        /// <summary>
        /// The property is spelled IsPrintJaiJia while its field is _isPrintJiaJia; both names
        /// refer to one flag, so a text search needs both spellings.
        /// </summary>
        public bool IsPrintJaiJia { get { return _isPrintJiaJia; } set { _isPrintJiaJia = value; } }

        public string LabelPrintPort { get { return _LabelPrintPort; } set { _LabelPrintPort = value; } }

        public bool IsPrintNumByDetail { get { return _isPrintNumByDetail; } set { _isPrintNumByDetail = value; } }

        public bool IsOldMinPrint { get { return _isOldMinPrint; } set { _isOldMinPrint = value; } }
        /// <summary>
        /// 多张打印标记
        /// </summary>
        public bool IsPrintLableSub { get { return _isPrintLableSub; } set { _isPrintLableSub = value; } }
        /// <summary>
        /// 打印标记
        /// </summary>
        public int PrintLableSubNum { get { return _printLableSubNum; } set { _printLableSubNum = value; } }

        /// <summary>
        /// Starts true. DealZKRange and ItemModeFood below have no initializers, so both start at
        /// 0.
        /// </summary>
        public bool IsPrintZoreLab { get; set; } = true;
        /// <summary>
        /// 零售单一价去角用小数宰数
        /// </summary>
        public int DealZKRange { get; set; }
        /// <summary>
        /// 商品列表模式(餐饮; 042 FrmSetupNew pnlFoodSetup.cboItemModeFood)
        /// </summary>
        public int ItemModeFood { get; set; }
    }
    #region 电子秤设置(一期功能)
    /// <summary>
    /// 设置电子秤相关信息
    /// </summary>
    public class SetupMoneyBox
    {
        /// <summary>
        /// 默认端口
        /// </summary>
        public string _moneyBoxPort = "none";
        /// <summary>
        /// 默认显示
        /// </summary>
        public bool _IsOption = false;

        /// <summary>
        /// A comma-separated text value that is stored and returned as is; nothing in this class
        /// parses it.
        /// </summary>
        private string _moneyBoxCmd = "27,112,0,128,128";
        /// <summary>
        /// MoneyBoxPort wraps the public field _moneyBoxPort, so writing either the field or the
        /// property changes the same value, which starts as "none".
        /// </summary>
        public string MoneyBoxPort { get { return _moneyBoxPort; } set { _moneyBoxPort = value; } }
        public string MoneyBoxCmd { get { return _moneyBoxCmd; } set { _moneyBoxCmd = value; } }

        /// <summary>
        /// 客显设备
        /// </summary>
        public string SelecdGuestDvType { get { return _selecdGuestDvType; } set { _selecdGuestDvType = value; } }

        /// <summary>
        /// 选中的副显设备
        /// </summary>
        public string SeledShowDevice { get { return _seledShowDevice; } set { _seledShowDevice = value; } }

        /// <summary>
        /// Reads a field declared further down the class. C# runs all field initializers before any
        /// constructor body, wherever they appear in the text, so this property already returns
        /// "none" on a new instance.
        /// </summary>
        public string SeledShowDevicePort { get { return _seledShowDevicePort; } set { _seledShowDevicePort = value; } }

        /// <summary>
        /// 是否连接了打印机
        /// </summary>
        public bool IsConPrinter { get { return _IsOption; } set { _IsOption = value; } }

        /// <summary>
        /// Starts true. IsConPrinter above is backed by the public field _IsOption, so both names
        /// read and write one flag.
        /// </summary>
        public bool IsPayGusetClear { get; set; } = true;

        private string _selecdGuestDvType = "none";   //客显设备  
        private string _seledShowDevice = "none";//选中的副显设备
        private string _seledShowDevicePort = "none";    //选中的副显端口
        /// <summary>
        /// Starts as an empty string, not "none" like the neighbouring device fields, so an unset
        /// baud rate reads as "".
        /// </summary>
        private string _guestBaudRate = "";

        public string GuestBaudRate { get { return _guestBaudRate; } set { _guestBaudRate = value; } }

        /// <summary>
        /// Public, like _moneyBoxPort and _IsOption, so it can be changed directly or through
        /// IsOpenMoneyBox with the same effect; it starts true.
        /// </summary>
        public bool _IsOpenMoneyBox = true;  //打开钱箱

        public bool IsOpenMoneyBox { get { return _IsOpenMoneyBox; } set { _IsOpenMoneyBox = value; } }

    }
    #endregion

    #region 设置主界面//一期标准(不能更改)
    [Serializable]
    public class SetupNewMainSet
    {
        /// <summary>
        /// Starts null. Only the getter below replaces null with a list.
        /// </summary>
        private List<FunCSet> myFuncSet;
        /// <summary>
        /// 功能菜单
        /// </summary>
        public List<FunCSet> MyFunCSet
        {
            get
            {
                // On the first read this creates an empty list and stores it, so the getter never
                // returns null. Even after the property is set to null, the next read stores a new
                // empty list, which lets callers call Add without setting up the list first.
                return myFuncSet ?? (myFuncSet = new List<FunCSet>());
            }
            set
            {
                myFuncSet = value;
            }
        }
    }
    /// <summary>
    /// 序列化和反序列化 
    /// </summary>
    [Serializable]
    public class FunCs
    {
        /// <summary>
        /// Makes XmlSerializer write each FunCSet as a repeated &lt;FunC&gt; element directly
        /// inside the FunCs element, with no wrapping list element. Changing the name changes which
        /// elements are read back into the list.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FunC")]
        public List<FunCSet> FunCSet { get; set; }

    }
    /// <summary>
    /// 功能菜单设置
    /// </summary>
    public class FunCSet
    {

        public string funCName { get; set; }

        public string funCHotKey { get; set; }

        /// <summary>
        /// Starts at 0. Nothing in these classes orders MyFunCSet by this value, so the list keeps
        /// whatever order items were added in.
        /// </summary>
        public int sortId { get; set; }

        /// <summary>
        /// Starts false when a FunCSet is created without setting it.
        /// </summary>
        public bool isShow { get; set; }

    }
    #endregion
    #endregion
}
