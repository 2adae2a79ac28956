/*
 * Holds the payment panel's state and its two result events. The constructor stores the amount,
 * sheet, member, earlier payments, sale way, member info, used tokens and earlier debt count, then
 * applies the configured button layout. The handlers in the other parts read and overwrite these
 * fields. They report through ResultPay for a settled payment and through ResultOtherPay for a
 * grid card.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ShopMall;
using System.Collections.Concurrent;
using MILELOR.Cloud.POS.ShopMall.Model.ResultModel;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay.Model;
using MILELOR.Pay;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmPay : pnlBaseCtrl
    {
        /// <summary>
        /// 销售单号
        /// </summary>
        public string sheetNo;
        /// <summary>
        /// 支付交易号
        /// </summary>
        public string payId;
        /// <summary>
        /// 销售方式
        /// </summary>
        private SellWay sellWay;

        /// <summary>
        /// 支付方式点击按钮后返回事件
        /// </summary>
        public event Action<vip_infoResult, string, decimal, string> ResultPay;
        /// <summary>
        /// 其他支付方式点击按钮后返回事件
        /// </summary>
        public event Action<string, string> ResultOtherPay;
        /// <summary>
        /// 扫描条码
        /// </summary>
        public string ScanBarcode { get; set; }

        /// <summary>
        /// 销售明细列表
        /// </summary>
        public List<pos_detail> SaleDetail { get; set; }

        /// <summary>
        /// Amount still to pay. Every dialog receives it, and the amount prompt in btnVPay_Click
        /// may overwrite it.
        /// </summary>
        public decimal payAmt = 0;
        /// <summary>
        /// Last chosen payment code. Handlers set it before opening a dialog and reset it to "100"
        /// when the dialog is cancelled.
        /// </summary>
        public string payWay = string.Empty;//支付方式

        /// <summary>
        /// Amount the last dialog actually settled, which is reported instead of payAmt.
        /// </summary>
        private decimal tmpPayable = 0;

        /// <summary>
        /// Debts already taken on this order. Any value above zero makes VipDebtCertain refuse
        /// another debt.
        /// </summary>
        private int DebtCount = 0;//欠款操作频率
        /// <summary>
        /// 已使用的提货卡号
        /// </summary>
        private List<string> tokenList = new List<string>();
        private string vipNo = string.Empty;//会员
        private vip_infoResult vipinfo = null;

        /// <summary>
        /// Grid spacing and cell size. GetItemAddNum overwrites the size and its limits on Load, so
        /// these defaults matter only before then.
        /// </summary>
        private int itemGap = 5;
        private int iItemWeight = 180;//按钮大小
        private int iItemWeightMax = 250;
        private int iItemWeightMin = 121;
        private int iItemHeightMax = 128;
        private int iItemHeightMin = 106;
        private int iItemHeight = 106;

        /// <summary>
        /// Passed to the member dialogs as HadPayVipInfo.
        /// </summary>
        public List<string> pays = new List<string>();//已刷过的VIP卡

        /// <summary>
        /// 是否检查pos专用的订单多次付款(false,代表不检查多次收款)
        /// </summary>
        private bool isCheckPosReceiptTimes = false;

        private List<PayInfo> payDetails = null;

        /// <summary>
        /// 其他支付方式
        /// </summary>
        private string selfPayWay = "";

        /// <summary>
        /// 其他支付方式名称
        /// </summary>
        private string selfPayWayName = "";

        /// <summary>
        /// Filled by GetVipTokenList and trimmed of used tokens before the token dialog opens.
        /// </summary>
        List<vip_tokenResult> retlist = new List<vip_tokenResult>();
        /// <summary>
        /// 智鼎返回的会员信息
        /// </summary>
        public ZDVipInfo zDVipInfo = new ZDVipInfo();

        /// <summary>
        /// 付款名称
        /// </summary>
        private string payName = string.Empty;
        /// <summary>
        /// 付款名称
        /// </summary>
        private string payTypeText = string.Empty;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="payAmt">需付金额</param>
        /// <param name="sheetNo">销售单号</param>
        /// <param name="vipNo">vip卡号</param>
        /// <param name="payDetails">付款明细</param>
        /// <param name="sellWay">销售方式</param>
        /// <param name="vipinfo">VIP信息</param>
        /// <param name="tList">已结算卡列表</param>
        /// <param name="debtCount">已操作多次欠款计数</param>
        public FrmPay(decimal payAmt, string sheetNo, string vipNo, List<PayInfo> payDetails, SellWay sellWay, vip_infoResult vipinfo, List<string> tList = null, int debtCount = 0)
        {
            // The controls must exist before GetGridStyle shows and renames them, so
            // InitializeComponent runs first.
            InitializeComponent();
            this.payAmt = payAmt;
            this.sheetNo = sheetNo;
            this.vipNo = vipNo;
            this.payDetails = payDetails;
            this.sellWay = sellWay;
            this.vipinfo = vipinfo;
            // tList defaults to null, and in that case the used-token filters are skipped.
            tokenList = tList;
            DebtCount = debtCount;
            GetGridStyle();
        }


        /// <summary>
        /// 返回支付结果
        /// </summary>
        /// <param name="vipInfo"></param>
        /// <param name="payWay"></param>
        /// <param name="payAmt"></param>
        /// <param name="transNo"></param>
        private void DoResultPay(vip_infoResult vipInfo, string payWay, decimal payAmt, string transNo)
        {
            // Nothing is raised when no handler has subscribed.
            if (ResultPay != null)
                ResultPay(vipinfo, payWay, payAmt, transNo);
        }

        /// <summary>
        /// 返回其他支付方式
        /// </summary>
        /// <param name="payWay"></param>
        /// <param name="payWayName"></param>
        private void DoResultOtherPay(string payWay, string payWayName)
        {
            // Nothing is raised when no handler has subscribed. The card's number and name are
            // passed as they were read from the clicked button.
            if (ResultOtherPay != null)
                ResultOtherPay(payWay, payWayName);
        }
    }
}
