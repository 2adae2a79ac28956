/*
 * A pop-up menu of cashier functions, shown as a five-column grid of Bntex buttons, that reports
 * the user's choice instead of running it. Each choice sets the public childrenfrm value and
 * closes the form with DialogResult.OK. On load it relabels some buttons from the current SysPara
 * state and shows or hides optional buttons from configuration switches. It then re-packs the
 * buttons into consecutive cells with CheckIndex, in an order that depends on the trade (retail,
 * pharmacy or catering), and labels them from the ShutData shortcut list. Key presses go through
 * FrmNewNewMore_KeyDown, which hands the pressed combination to Run; Run looks it up in the same
 * list and sets childrenfrm much as the click handlers do. The network-mode button instead asks
 * the ManualNetstate event for permission and flips SysPara's network flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS
{
    public partial class FrmNewNewMore : FrmBase
    {
        //断网按钮委托
        public delegate bool ManualNetState();
        //断网按钮事件
        public event ManualNetState ManualNetstate;

        /// <summary>
        /// Shortcut definitions shared by InitializeToolTip and Run. InitializeToolTip searches
        /// them by Use, the function key string; Run searches them by modifier flags plus key
        /// value. The constructor replaces this starting list with ShutData.ShutLst.
        /// </summary>
        List<ShutItem> Shutlist = new List<ShutItem>();

        /// <summary>
        /// The action the user picked; it stays None until a button or shortcut sets it. It is
        /// public so that whoever opened the menu can read which function to start once the form
        /// has closed. This form starts none of those functions itself.
        /// </summary>
        public ChildrenFrm childrenfrm = ChildrenFrm.None;

        public FrmNewNewMore()
        {
            // This must run first: it creates every button and places it in its designer cell, and
            // FrmNewNewMore_Load later moves the buttons from there.
            InitializeComponent();

            // When ShutData.ShutLst is null an empty list is used instead, so neither lookup meets
            // null. The menu then still works, but with no shortcut tooltips and no keyboard
            // shortcuts.
            Shutlist = ShutData.ShutLst;

            if (Shutlist == null)
                Shutlist = new List<ShutItem>();
        }

        /// <summary>
        /// A single ToolTip instance serves every button; InitializeToolTip registers one text per
        /// button on it.
        /// </summary>
        ToolTip toolTip = new ToolTip();

        public bool IsActivateShop { get; set; }

        /// <summary>
        /// 点击关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult to OK and leaves childrenfrm as it was, so no
            // function is reported.
            this.Close();
        }

        /// <summary>
        /// 营业员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            // A disabled button chooses nothing. Otherwise this handler follows the pattern of all
            // the action buttons: record the choice in childrenfrm, set DialogResult to OK, then
            // close.
            if (!btnSaleMan.Enabled) return;

            childrenfrm = ChildrenFrm.FrmSaleMan;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 检查索引
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        private void CheckIndex(ref int row, ref int col)
        {
            // Moves one cell to the right and wraps after the fifth column (index 4), matching the
            // table's five 20% columns. For example, row 1, col 4 becomes row 2, col 0, and row 1,
            // col 2 becomes row 1, col 3. Both values are passed by ref, so the caller's cursor is
            // the only state this method changes.
            col = col + 1;
            if (col > 4)
            {
                col = 0;
                row = row + 1;
            }
        }

        /// <summary>
        /// Runs the three load steps in order: labels and visibility from SysPara and
        /// configuration, then button placement for the current trade, then shortcut tooltips. All
        /// three sit in one try block, so an exception in one step is logged and the later steps,
        /// including the tooltips, are skipped. A trade other than Retail, Pharmacy or CateRing
        /// matches no branch and keeps the designer layout.
        /// </summary>
        private void FrmNewNewMore_Load(object sender, EventArgs e)
        {
            try
            {
                // One button either starts a shift or ends it. With no shift number it offers to
                // start one; with a number it offers to hand the shift over. btnDealNow_Click and
                // the DealNow shortcut make the same choice from the same SysPara.DealNo test.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    this.btnDealNow.ButtonText = "当  班(N)";
                }
                else
                {
                    this.btnDealNow.ButtonText = "交 班(N)";
                }

                // The network button shows the mode it will switch to: online mode while offline,
                // offline mode otherwise. bntlostNet_Click reads this text back to decide which
                // way to toggle, so only the online-mode label may contain the word 联网.
                if (SysPara.LostNet)
                {
                    this.bntlostNet.ButtonText = "联网模式(N)";
                }
                else
                {
                    this.bntlostNet.ButtonText = "断网模式(N)";
                }

                // The label follows the main form's current sell way, and any sell way other than
                // Return or Sell keeps the designer label. The click reports FrmReturn whatever
                // the label says.
                switch (FrmMain.sellWay)
                {
                    case SellWay.Return:
                        this.btnReturn.ButtonText = "商品退货(S)";
                        break;
                    case SellWay.Sell:
                        this.btnReturn.ButtonText = "销售商品(S)";
                        break;
                }

                // In catering the mall-order button becomes a trace query. btnShopOrder_Click and
                // the ShopOrder shortcut test the same trade to report FrmRetrive instead of
                // ShopOrder.
                if (SysPara.Trade == PosTrade.CateRing)
                {
                    this.btnShopOrder.ButtonText = "追溯查询(W)";
                }

                // The DalneNia button shows only when that API is enabled. The same flag decides
                // below whether the button gets a grid cell before BSFunc.
                bool IsEnableDalneNiaApi = BizSystem.IsEnableDalneNiaApi();
                this.btnVipInfoDalnenia.Visible = IsEnableDalneNiaApi;

                // Both purchase buttons start hidden for every trade. Only the retail branch can
                // show them again, so pharmacy and catering never display them.
                this.btnbugInbound.Visible = false;
                this.btnBuyOutbound.Visible = false;

                //权限是否开通
                //适配进销存系统开关

                bool allow_BuyInbound = BizConfig.AllowOpen("BuyInbound");
                // Each switch is read once and then used both for Visible and for whether the
                // button takes a cell. This keeps visibility and placement in step.
                bool allow_BuyOutbound = BizConfig.AllowOpen("BuyOutbound");

                bool allow_DayReport = BizConfig.AllowOpen("DayPrint");
                // Row and column of the next cell. Every branch starts at the top-left corner and
                // calls CheckIndex before each further button, so the placed buttons are packed
                // with no gaps.
                int row = 0 ;
                int col = 0;
                // The discount-code print button shows only when the system value is exactly "1".
                // Any other value hides it and also keeps it out of the grid in every branch.
                this.btnPrintZKM.Visible = BizSystem.GetValue(SysIds.IsPOSZKM, false) == "1";
                // Retail places 34 fixed buttons, then these in order: optional day report,
                // optional purchase inbound and outbound, the fixed VPay button, optional
                // discount-code print, optional DalneNia. BSFunc and Close come last. With no
                // optional buttons, VPayOrder lands at (6,4), BSFunc at (7,0) and Close at (7,1).
                // With all five shown, Close lands at (8,1), in the last of the table's nine rows.
                if (SysPara.Trade == PosTrade.Retail)
                {
                    this.btnbugInbound.Visible = allow_BuyInbound;
                    this.btnBuyOutbound.Visible = allow_BuyOutbound;
                    this.btnDayReport.Visible = allow_DayReport;


                    // Calling Controls.Add on a button the designer already put in the table gives
                    // it the new cell, so this sequence overrides the designer positions. A button
                    // skipped here keeps its designer cell.
                    table.Controls.Add(btnReSale, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnSaleMan, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(bntex2, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnSetup, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnBarcode, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnDealNow, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnOpenMgr, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnLock, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnShopOrder, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnLabel, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnStock, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnSaleQuery, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(bntex5, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnShowItemInfo, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(bntDealOffQue, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnUpdata, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnDownLoad, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnReturn, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnRetGoods, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnPanDian, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnScoreExchange, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnWeight, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnStorIns, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnStorOut, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnOrderGoods, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnPickUpGoods, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnChangeGoods, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnPrice, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnNewGoods, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnDealDown, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnPrintInvoiceQrCode, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(bntItemRemark, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnPosMemo, col, row);
                    this.CheckIndex(ref row, ref col);
                    // bntlostNet is the 34th fixed button and sits at row 6, column 3. From here
                    // on the cursor moves only when an optional button is actually placed.
                    table.Controls.Add(bntlostNet, col, row);
                    // btnDayReport.Visible was just set from allow_DayReport, so this test is the
                    // same as testing that flag.
                    if(this.btnDayReport.Visible) //是否显示
                    {
                        this.CheckIndex(ref row, ref col); 
                        table.Controls.Add(btnDayReport, col, row);
                    }
                    // Uses the same flag that set the button's visibility above, so a hidden
                    // purchase button never takes a cell.
                    if (allow_BuyInbound)
                    {
                        this.CheckIndex(ref row, ref col);  //是否显示
                        table.Controls.Add(btnbugInbound, col, row);
                    }
                    if (allow_BuyOutbound)
                    {
                        this.CheckIndex(ref row, ref col);  //是否显示

                        table.Controls.Add(btnBuyOutbound, col, row);
                    }
                    // VPayOrder is always placed, right after whichever of the day report and
                    // purchase buttons were shown.
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(this.btnVPayOrder, col, row);
                    // Retail puts the discount-code button after VPayOrder; pharmacy puts it
                    // before.
                    if (this.btnPrintZKM.Visible)
                    {
                        this.CheckIndex(ref row, ref col);
                        table.Controls.Add(this.btnPrintZKM, col, row);
                    }
                    //最后一行
                    if (IsEnableDalneNiaApi)
                    {
                        // BSFunc and Close always fill the last two cells in that order, with
                        // btnVipInfoDalnenia just before them when the DalneNia API is enabled. All three
                        // trades end the same way.
                        this.CheckIndex(ref row, ref col); //是否显示
                        table.Controls.Add(btnVipInfoDalnenia, col, row);
                        this.CheckIndex(ref row, ref col);  //是否显示

                        table.Controls.Add(btnBSFunc, col, row);
                        this.CheckIndex(ref row, ref col); //是否显示
                        table.Controls.Add(btnClose, col, row); //返回键
                    }
                    else
                    {
                        this.CheckIndex(ref row, ref col);
                        table.Controls.Add(btnBSFunc, col, row);
                        this.CheckIndex(ref row, ref col); //是否显示
                        table.Controls.Add(btnClose, col, row); //返回键
                    }
                }
                else if (SysPara.Trade == PosTrade.Pharmacy)
                {
                    // Pharmacy hides the scale button and gives it no cell. The BarcodeScale
                    // shortcut in Run also leaves childrenfrm unchanged for this trade.
                    this.btnWeight.Visible = false;
                    // The invoice button is forced visible for pharmacy, as it is for catering.
                    this.btnPrintInvoiceQrCode.Visible = true;
                    this.btnDayReport.Visible = allow_DayReport;

                    // Pharmacy gives btnWeight no cell. With none of the optional buttons, Close
                    // lands at (7,0). With print code, day report and the DalneNia button all shown,
                    // Close lands at (7,3).
                    table.Controls.Add(btnReSale, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnSaleMan, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(bntex2, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnSetup, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnBarcode, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnDealNow, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnOpenMgr, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnLock, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnShopOrder, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnLabel, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnStock, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnSaleQuery, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(bntex5, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnShowItemInfo, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(bntDealOffQue, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnUpdata, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnDownLoad, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnReturn, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnRetGoods, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnPanDian, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnScoreExchange, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnStorIns, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnStorOut, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnOrderGoods, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnPickUpGoods, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnChangeGoods, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnPrice, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnNewGoods, col, row);
                    this.CheckIndex(ref row, ref col); 
                    // Pharmacy orders the tail differently from retail: the network button comes
                    // before remote shift hand-over, and the invoice button comes after the order
                    // memo.
                    table.Controls.Add(bntlostNet, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnDealDown, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(bntItemRemark, col, row);
                    this.CheckIndex(ref row, ref col); 
                    table.Controls.Add(btnPosMemo, col, row);
                    this.CheckIndex(ref row, ref col); 
                    // The invoice button is the last fixed button here. With no optional buttons
                    // it sits at row 6, column 2.
                    table.Controls.Add(btnPrintInvoiceQrCode, col, row);
                    if (this.btnPrintZKM.Visible)
                    {
                        this.CheckIndex(ref row, ref col);
                        table.Controls.Add(this.btnPrintZKM, col, row);
                    }
                    // In pharmacy, VPayOrder follows the optional discount-code button, and the
                    // day report follows VPayOrder when it is shown.
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(this.btnVPayOrder, col, row);
                    if (this.btnDayReport.Visible)
                    {
                        this.CheckIndex(ref row, ref col);
                        table.Controls.Add(btnDayReport, col, row);
                    }
                    //最后一行
                    if (IsEnableDalneNiaApi)
                    {
                        this.CheckIndex(ref row, ref col); //是否显示
                        table.Controls.Add(btnVipInfoDalnenia, col, row);
                        this.CheckIndex(ref row, ref col);

                        table.Controls.Add(btnBSFunc, col, row);
                        this.CheckIndex(ref row, ref col); //是否显示
                        table.Controls.Add(btnClose, col, row); //返回键
                    }
                    else
                    {
                        this.CheckIndex(ref row, ref col);
                        table.Controls.Add(btnBSFunc, col, row);
                        this.CheckIndex(ref row, ref col); //是否显示
                        table.Controls.Add(btnClose, col, row); //返回键
                    }
                }else if (SysPara.Trade == PosTrade.CateRing) 
                {
                    // Catering uses the same invoice and day-report rules as pharmacy, but it
                    // keeps the scale button and gives it a cell after the stock-taking button.
                    this.btnPrintInvoiceQrCode.Visible = true;
                    this.btnDayReport.Visible = allow_DayReport;

                    // Catering places every button including btnWeight. With none of the optional
                    // buttons, Close lands at (7,1). With print code, day report and the DalneNia
                    // button all shown, Close lands at (7,4).
                    table.Controls.Add(btnReSale, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnSaleMan, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(bntex2, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnSetup, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnBarcode, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnDealNow, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnOpenMgr, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnLock, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnShopOrder, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnLabel, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnStock, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnSaleQuery, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(bntex5, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnShowItemInfo, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(bntDealOffQue, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnUpdata, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnDownLoad, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnReturn, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnRetGoods, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnPanDian, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnWeight, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnScoreExchange, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnStorIns, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnStorOut, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnOrderGoods, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnPickUpGoods, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnChangeGoods, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnPrice, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnNewGoods, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnDealDown, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(bntItemRemark, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnPosMemo, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(bntlostNet, col, row);
                    this.CheckIndex(ref row, ref col);
                    // In catering VPayOrder comes before the invoice button, the reverse of the
                    // pharmacy order.
                    table.Controls.Add(this.btnVPayOrder, col, row);
                    this.CheckIndex(ref row, ref col);
                    table.Controls.Add(btnPrintInvoiceQrCode, col, row);
                    if (this.btnPrintZKM.Visible)
                    {
                        this.CheckIndex(ref row, ref col);
                        table.Controls.Add(this.btnPrintZKM, col, row);
                    }
                    // The day report is the last optional button before the DalneNia and closing
                    // buttons, as in pharmacy.
                    if (this.btnDayReport.Visible) //是否显示
                    {
                        this.CheckIndex(ref row, ref col);
                        table.Controls.Add(btnDayReport, col, row);
                    }
                    //最后一行
                    if (IsEnableDalneNiaApi)
                    {
                        this.CheckIndex(ref row, ref col); //是否显示
                        table.Controls.Add(btnVipInfoDalnenia, col, row);
                        this.CheckIndex(ref row, ref col); //是否显示

                        table.Controls.Add(btnBSFunc, col, row);
                        this.CheckIndex(ref row, ref col); //是否显示
                        table.Controls.Add(btnClose, col, row); //返回键
                    }
                    else
                    {
                        this.CheckIndex(ref row, ref col);
                        table.Controls.Add(btnBSFunc, col, row);
                        this.CheckIndex(ref row, ref col); //是否显示
                        table.Controls.Add(btnClose, col, row); //返回键
                    }
                }
                // Tooltips come after all the relabelling above because InitializeToolTip rewrites
                // the key inside each label's parentheses. Run any earlier, the labels set above
                // would bring back the designer letters.
                InitializeToolTips();
            }
            catch (Exception ex)
            {
                // A failure is only logged; the form still opens, possibly with a partial layout
                // and without tooltips.
                Log.WriteLog(typeof(FrmNewNewMore), ex);
            }
        }
        /// <summary>
        /// Pairs each button with the Use string of its shortcut entry. InitializeToolTip has its
        /// own try block, so a failure for one button does not stop the buttons after it.
        /// </summary>
        private void InitializeToolTips()
        {
            try
            {

                // Each key must equal ShutItem.Use in the shortcut list exactly. A key with no
                // matching entry leaves its button with no tooltip and with its current label.
                InitializeToolTip(btnReSale, "ReSale");
                InitializeToolTip(btnSaleMan, "SaleMan");
                InitializeToolTip(bntex2, "OpenMoneyBox");
                InitializeToolTip(btnSetup, "Setup");
                InitializeToolTip(btnBarcode, "Barcode");
                InitializeToolTip(btnDealNow, "DealNow");
                InitializeToolTip(btnOpenMgr, "OpenMgr");
                InitializeToolTip(btnLock, "Lock");
                InitializeToolTip(btnShopOrder, "ShopOrder");
                InitializeToolTip(btnLabel, "LabelCode");
                InitializeToolTip(btnStock, "Stock");
                InitializeToolTip(btnSaleQuery, "Sale");
                InitializeToolTip(bntex5, "VipQuery");
                InitializeToolTip(btnShowItemInfo, "ItemInfo");
                InitializeToolTip(bntDealOffQue, "DealOff");
                InitializeToolTip(btnUpdata, "UpData");
                InitializeToolTip(btnDownLoad, "DownData");
                InitializeToolTip(btnReturn, "Return");
                InitializeToolTip(btnRetGoods, "ReturnGoods");
                InitializeToolTip(btnPanDian, "PanDian");
                InitializeToolTip(btnScoreExchange, "ScoeExchange");
                InitializeToolTip(btnWeight, "BarcodeScale");
                InitializeToolTip(btnStorIns, "VipStorIns");
                InitializeToolTip(btnStorOut, "VipStorOut");
                InitializeToolTip(btnOrderGoods, "OrderGoods");
                InitializeToolTip(btnPickUpGoods, "PickUpGoods");
                InitializeToolTip(btnChangeGoods, "ChangeGoods");
                InitializeToolTip(btnPrice, "ChangePrice");
                InitializeToolTip(btnNewGoods, "NewGoods");
                InitializeToolTip(btnDealDown, "DealDown");
                InitializeToolTip(btnPrintInvoiceQrCode, "PrintInvoinceQrCode");
                InitializeToolTip(bntItemRemark, "AddItemReMark");
                InitializeToolTip(btnPosMemo, "AddReMark");
                InitializeToolTip(bntlostNet, "NetControl");
                InitializeToolTip(btnVipInfoDalnenia, "VipInfoDalneNia");
                InitializeToolTip(btnBSFunc, "BSFunc");
                InitializeToolTip(btnVPayOrder, "VPayOrder");
                InitializeToolTip(btnClose, "Close");
                InitializeToolTip(btnbugInbound, "BuyInbound");
                InitializeToolTip(btnBuyOutbound, "BuyOutbound");
                InitializeToolTip(btnPrintZKM, "PrintZKM");
                InitializeToolTip(btnDayReport, "DayReport");

            }
            catch (Exception error)
            {
                Log.WriteLog(typeof(FrmNewNewMore), error);
            }
        }
        /// <summary>
        /// 显示tooltip
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="key"></param>
        private void InitializeToolTip(Bntex btn, string key)
        {
          
            try
            {
                // Takes the first entry whose Use equals the key, so if the list holds duplicates
                // only the first one labels the button.
                ShutItem shutItem = Shutlist.Find(delegate (ShutItem p) { return p.Use == key; });
                if (shutItem != null)
                {
                    // Builds the shortcut text in the fixed order Ctrl, Alt, Shift, then the key
                    // code, joined with "+"; the first part goes in without one. For example, Ctrl
                    // and Shift with key code F5 give "Ctrl+Shift+F5". An entry with no modifiers
                    // gives just "F5".
                    string text = "";
                    if (shutItem.Ctrl)
                    {
                        text = text.ToStringEx() == "" ? "Ctrl" : text + "+" + "Ctrl";
                    }
                    if (shutItem.Alt)
                    {
                        text = text.ToStringEx() == "" ? "Alt" : text + "+" + "Alt";
                    }
                    if (shutItem.Shift)
                    {
                        text = text.ToStringEx() == "" ? "Shift" : text + "+" + "Shift";
                    }
                    text = text.ToStringEx() == "" ? shutItem.KeyCode : text + "+" + shutItem.KeyCode;
                    // The tooltip carries the full combination, modifiers included.
                    toolTip.SetToolTip(btn, "快捷键：" + text);
                    // The label keeps only the key code: everything from the first opening
                    // parenthesis is replaced. For example, "库存查询(T)" with key code F5 becomes
                    // "库存查询(F5)", dropping any modifiers. A label with no parenthesis passes
                    // through unchanged.
                    string sBntextold = btn.ButtonText;
                    if (sBntextold.IndexOf("(") != -1)
                    {
                        sBntextold = sBntextold.Substring(0, sBntextold.IndexOf("("));
                        sBntextold = sBntextold + "(" + shutItem.KeyCode + ")";
                    }
                    UIHelper.SetButtonText(btn,sBntextold);
                }
            }
            catch (Exception error)
            {
                Log.WriteLog(typeof(FrmNewNewMore), error);
            }
        }

        /// <summary>
        /// Handles keys pressed while the menu is active. It works out the three modifier flags and
        /// passes any key in the list below, with its numeric code, to Run. An exception rethrown
        /// by Run ends up in this method's catch and is only logged.
        /// </summary>
        private void FrmNewNewMore_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                bool altKey = false, ctrl = false, shift = false;

                // Only these four combinations set more than one flag. Any other state sets at
                // most one flag, and only when Control.ModifierKeys holds exactly that one key.
                if (e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt))
                {
                    ctrl = true;
                    altKey = true;
                    shift = true;
                }
                else if (e.Modifiers == (Keys.Control | Keys.Alt))
                {
                    ctrl = true;
                    altKey = true;
                }
                else if (e.Modifiers == (Keys.Control | Keys.Shift))
                {
                    ctrl = true;
                    shift = true;
                }
                else if (e.Modifiers == (Keys.Shift | Keys.Alt))
                {
                    altKey = true;
                    shift = true;
                }
                else
                {
                    // Single modifiers are read from Control.ModifierKeys, the keyboard state when
                    // the handler runs, not from the event arguments.
                    if (Control.ModifierKeys == Keys.Control)
                    {
                        ctrl = true;
                    }
                    else if (Control.ModifierKeys == Keys.Alt)
                    {
                        altKey = true;
                    }
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        shift = true;
                    }
                }
                // Only the listed keys reach Run, which compares the key code with
                // ShutItem.KeyValue. A shortcut stored on any other key never fires from this
                // menu.
                switch (e.KeyCode)
                {
                    case Keys.Tab:
                    case Keys.Enter:
                    case Keys.Escape:
                    case Keys.PageUp:
                    case Keys.PageDown:
                    case Keys.Home:
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Insert:
                    case Keys.Delete:
                    case Keys.D0:
                    case Keys.D1:
                    case Keys.D2:
                    case Keys.D3:
                    case Keys.D4:
                    case Keys.D5:
                    case Keys.D6:
                    case Keys.D7:
                    case Keys.D8:
                    case Keys.D9:
                    case Keys.A:
                    case Keys.B:
                    case Keys.C:
                    case Keys.D:
                    case Keys.E:
                    case Keys.F:
                    case Keys.G:
                    case Keys.H:
                    case Keys.I:
                    case Keys.J:
                    case Keys.K:
                    case Keys.L:
                    case Keys.M:
                    case Keys.N:
                    case Keys.O:
                    case Keys.P:
                    case Keys.Q:
                    case Keys.R:
                    case Keys.S:
                    case Keys.T:
                    case Keys.U:
                    case Keys.V:
                    case Keys.W:
                    case Keys.X:
                    case Keys.Y:
                    case Keys.Z:
                    case Keys.NumPad0:
                    case Keys.NumPad1:
                    case Keys.NumPad2:
                    case Keys.NumPad3:
                    case Keys.NumPad4:
                    case Keys.NumPad5:
                    case Keys.NumPad6:
                    case Keys.NumPad7:
                    case Keys.NumPad8:
                    case Keys.NumPad9:
                    case Keys.Add:
                    case Keys.Subtract:
                    case Keys.Divide:
                    case Keys.F1:
                    case Keys.F2:
                    case Keys.F3:
                    case Keys.F4:
                    case Keys.F5:
                    case Keys.F6:
                    case Keys.F7:
                    case Keys.F8:
                    case Keys.F9:
                    case Keys.F10:
                    case Keys.F11:
                    case Keys.F12:
                    case Keys.Oemplus:
                    case Keys.OemMinus:
                    case Keys.OemQuestion:
                        // The key code goes as its integer Keys value, which Run compares with
                        // ShutItem.KeyValue. For example, Keys.F5 arrives as 116 and Keys.A as 65.
                        Run(altKey, ctrl, shift, (int)e.KeyCode, sender, e);
                        break;
                    default:
                        if (e.KeyCode == Keys.Escape)
                        {
                            this.Close();
                        }
                        else if (e.KeyCode == Keys.Down)
                        {
                            SendKeys.Send("{Tab}");
                        }
                        else if (e.KeyCode == Keys.Up)
                        {
                            SendKeys.Send("{BackSpace}");
                        }

                        break;

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmNewNewMore), ex);
            }
        }

        /// <summary>
        /// Looks up the shortcut for the pressed combination and records its action in childrenfrm.
        /// All three modifier flags must match exactly, so an entry stored as Ctrl+F5 does not fire
        /// for Ctrl+Shift+F5. Any entry that is found ends with DialogResult set to OK, even when
        /// its Use matches no case and childrenfrm keeps its earlier value.
        /// </summary>
        private void Run(bool alt, bool ctrl, bool shift, int shutKey, object sender, KeyEventArgs e)
        {
            try
            {
                // Takes the first entry matching both the modifiers and the key value; later
                // entries with the same combination are never reached.
                ShutItem shutItem = Shutlist.Find(delegate (ShutItem p)
                {
                    return p.Alt == alt && p.Ctrl == ctrl && p.Shift == shift && p.KeyValue == shutKey;
                });

                /*
                 * F10和“/”键网商键盘均已BD键
                 * 添加一层转换，数字键盘上的“/”
                 */
                if (shutItem == null && shutKey == 191)
                {
                    // The retry runs only when nothing matched the main-keyboard slash
                    // (Keys.OemQuestion, 191). It looks for numeric-keypad divide (Keys.Divide,
                    // 111) with the same modifiers. A shortcut saved on keypad divide therefore
                    // also fires from the main slash key; the reverse lookup is not made.
                    shutItem = Shutlist.Find(delegate (ShutItem p)
                    {
                        return p.Alt == alt && p.Ctrl == ctrl && p.Shift == shift && p.KeyValue == 111;
                    });
                }

                // When no entry matches, nothing is set and the menu stays open.
                if (shutItem != null)
                {
                    // Some Use strings lead to the same action. For example, "Updata" and "UpData"
                    // both report Updata, and "DownLoad" and "DownData" both report DownLoad.
                    switch (shutItem.Use)
                    {
                        case "NetControl": //断网  
                            // The network toggle calls its click handler directly with null
                            // arguments, and that handler may close the form itself. DialogResult
                            // is set to OK below whether or not the toggle took place.
                            bntlostNet_Click(null, null);
                            break;
                        case "PrintInvoinceQrCode": //打印发票
                            childrenfrm = ChildrenFrm.PrintInvoinceQrCode;
                            break;
                        case "VipInfoDalneNia":  //菜云会员
                            childrenfrm = ChildrenFrm.VipInfoDalneNia;
                            break;
                        case "BSFunc":  //行业后台管理工具
                            childrenfrm = ChildrenFrm.BSFunc;
                            break;
                        case "ReSale": //重新开单
                            childrenfrm = ChildrenFrm.ResetSale;
                            break;
                        case "SaleManY": //营业员
                            childrenfrm = ChildrenFrm.FrmSaleMan;
                            break;
                        case "OpenMoenyBox": //开钱箱
                            childrenfrm = ChildrenFrm.OpenMoenyBox;
                            break;
                        // The first assignment is always replaced by the test below, which mirrors
                        // btnDealNow_Click: with no shift number it starts a shift, otherwise it
                        // hands the shift over.
                        case "DealNow": //交班
                            //不当班就不能交班
                            childrenfrm = ChildrenFrm.DealNow;
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                childrenfrm = ChildrenFrm.DealNow;
                            else
                                childrenfrm = ChildrenFrm.DealOff; //交班
                            break;
                        case "Return": //商品退货
                            childrenfrm = ChildrenFrm.FrmReturn;
                            break;
                        case "ReturnGoods": //按单退货
                            childrenfrm = ChildrenFrm.FrmReturnGoods;
                            break;
                        case "Stock": //库存查询
                            childrenfrm = ChildrenFrm.FrmStock;
                            break;
                        case "Slae": //销售查询
                            childrenfrm = ChildrenFrm.FrmSlae;
                            break;
                        case "VipQuery": //会员查询
                            childrenfrm = ChildrenFrm.FrmVipQuery;
                            break;
                        case "Updata": //上传数据
                            childrenfrm = ChildrenFrm.Updata;
                            break;
                        case "DownLoad": //下载数据
                            childrenfrm = ChildrenFrm.DownLoad;
                            break;
                        case "Setup": //参数设置
                            childrenfrm = ChildrenFrm.FrmSetup;
                            break;
                        case "Lock"://锁屏
                            childrenfrm = ChildrenFrm.FrmLock;
                            break;
                        case "ScoeExchange"://积分兑换
                            childrenfrm = ChildrenFrm.ScoeExchange;
                            break;

                        // Uses the same trade test as btnShopOrder_Click, which matches the
                        // catering label set at load.
                        case "ShopOrder"://商城订单
                            if (SysPara.Trade == PosTrade.CateRing)
                                childrenfrm = ChildrenFrm.FrmRetrive;
                            else
                                childrenfrm = ChildrenFrm.ShopOrder;
                            break;
                        case "OrderGoods"://客户订货
                            childrenfrm = ChildrenFrm.FrmOrderGoods;
                            break;
                        case "VipStorOut"://商品取货
                            childrenfrm = ChildrenFrm.FrmVipStorOut;
                            break;
                        case "VipStorIns"://商品暂存
                            childrenfrm = ChildrenFrm.FrmVipStorIns;
                            break;
                        case "PickUpGoods"://客户取货
                            childrenfrm = ChildrenFrm.FrmPickUpGoods;
                            break;
                        case "NewGoods"://新建商品
                            childrenfrm = ChildrenFrm.FrmNewGoods;
                            break;
                        case "DealDown"://远程交班
                            childrenfrm = ChildrenFrm.DealDown;
                            break;
                        case "AddReMark"://打开备注菜单
                            childrenfrm = ChildrenFrm.AddReMark;
                            break;
                        case "BuyInbound":
                            childrenfrm = ChildrenFrm.BuyInBound;
                            break;
                        case "BuyOutbound":
                            childrenfrm = ChildrenFrm.BuyOutBound;
                            break;
                        case "VPayOrder":
                            childrenfrm = ChildrenFrm.VPayOrder;
                            break;
                        case "PrintZKM":
                            childrenfrm = ChildrenFrm.PrintZKM;
                            break;

                        #region 收银下班
                        case "Barcode": //条码
                            childrenfrm = ChildrenFrm.Barcode;
                            break;
                        case "LabelCode": //标签
                            childrenfrm = ChildrenFrm.LabelCode;
                            break;
                        case "OpenMgr": //进入后台
                            childrenfrm = ChildrenFrm.OpenMgr;
                            break;
                        case "ItemInfo":  //查看商品
                            childrenfrm = ChildrenFrm.BiItemInfo;
                            break;
                        case "DealOff": //收银员交班查询
                            childrenfrm = ChildrenFrm.DealOffQuery;
                            break;

                        case "DownData": //下载数据
                            childrenfrm = ChildrenFrm.DownLoad;
                            break;
                        case "UpData": //上传数据
                            childrenfrm = ChildrenFrm.Updata;
                            break;
                        case "PanDian": //盘点机
                            childrenfrm = ChildrenFrm.PanDian;
                            break;
                        // For pharmacy, where the scale button is hidden, childrenfrm stays
                        // unchanged, but DialogResult is still set to OK below.
                        case "BarcodeScale": //条码标签秤
                            if (SysPara.Trade != PosTrade.Pharmacy)
                                childrenfrm = ChildrenFrm.Weight;
                            break;
                        #endregion
                        case "ChangeGoods": //客户换购
                            childrenfrm = ChildrenFrm.FrmChangeGoods;
                            break;
                        case "ChangePrice": //商品调价
                            childrenfrm = ChildrenFrm.FrmChangePrice;
                            break;
                        case "AddItemReMark"://打开单品备注菜单
                            childrenfrm = ChildrenFrm.FrmItemRemark;
                            break;
                        case "DayReport"://打印日结
                            childrenfrm = ChildrenFrm.DayReport;
                            break;
                    }
                    // On the key path, setting DialogResult is what ends the menu, because Run
                    // never calls Close. Assigning DialogResult on a form shown with ShowDialog
                    // closes that form.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex1)
            {
                throw ex1;
            }
        }

        private void FrmNewNewMore_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// 后台业务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void btnBSFunc_Click(object sender, EventArgs e)
        {
            // No Enabled or network check is made; the choice is reported as soon as the button is
            // clicked.
            childrenfrm = ChildrenFrm.BSFunc;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 菜云会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVipInfoDalnenia_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.VipInfoDalneNia;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void bntlostNet_Click(object sender, EventArgs e)
        {
            // Asks the ManualNetstate subscribers whether the switch may happen. With no
            // subscriber the call yields null, which is not true, so nothing changes and the menu
            // stays open. With several subscribers, the multicast delegate returns the last
            // handler's result.
            if (ManualNetstate?.Invoke() == true)
            {
                // The direction is read from the current label rather than from SysPara.LostNet: a
                // label containing 联网 means the menu was offering online mode.
                if (this.bntlostNet.ButtonText.Contains("联网"))
                {
                    SysPara.Net=false;
                    SysPara.LostNet = false;
                    this.bntlostNet.ButtonText = "断网模式(N)";
                }
                else
                {
                    SysPara.LostNet = true;
                    SysPara.Net = false;
                    this.bntlostNet.ButtonText = "联网模式(N)";
                }
                // Closes with OK but leaves childrenfrm as it was, so no function is reported;
                // only the SysPara flags change.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// 添加备注（整单备注）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPosMemo_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.AddReMark;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 单品备注
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntItemRemark_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmItemRemark;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 打印发票
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrintInvoiceQrCode_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.PrintInvoinceQrCode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// 远程交班
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDealDown_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.DealDown;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 新建商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmNewGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 商品调价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrice_Click(object sender, EventArgs e)
        {
            // Practice mode blocks price changes: a message appears and the menu stays open. The
            // ChangePrice shortcut in Run sets FrmChangePrice without this check.
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false); return;
            }
            childrenfrm = ChildrenFrm.FrmChangePrice;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 客户换购
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangeGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmChangeGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 客户取货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPickUpGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmPickUpGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 客户订货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrderGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmOrderGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 商品出库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStorOut_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmVipStorOut;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 商品入库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStorIns_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmVipStorIns;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 电子秤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWeight_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.Weight;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 积分兑换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnScoreExchange_Click(object sender, EventArgs e)
        {
            // Points exchange needs an open shift; with no SysPara.DealNo a message appears and
            // the menu stays open. This test comes before the Enabled test, so a disabled button
            // with no shift still shows the message.
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不能积分兑换！", "", false); return;
            }
            // The ScoeExchange shortcut in Run sets the same value without either check.
            if (!btnScoreExchange.Enabled) return;

            childrenfrm = ChildrenFrm.ScoeExchange;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 盘点机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPanDian_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.PanDian;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 按单退货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRetGoods_Click(object sender, EventArgs e)
        {
            // Return by order also needs an open shift; otherwise a message appears and nothing is
            // chosen.
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不能按单退货！", "", false); return;
            }
            if (!btnRetGoods.Enabled) return;

            childrenfrm = ChildrenFrm.FrmReturnGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 销售退货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            // The label may read return or sale depending on the sell way at load, but the
            // reported value is FrmReturn either way.
            if (!btnReturn.Enabled) return;

            childrenfrm = ChildrenFrm.FrmReturn;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #region 收银下班
        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownLoad_Click(object sender, EventArgs e)
        {
            // Downloading needs the network: while SysPara.Net is false a message appears and
            // nothing is chosen. The DownLoad and DownData shortcuts in Run skip this check.
            if (SysPara.Net == false)
            {
                MessageBoxEx.Show(this, "离线模式无法下载", "", false); return;
            }
            childrenfrm = ChildrenFrm.DownLoad;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdata_Click(object sender, EventArgs e)
        {
            // Uploading has the same network rule; the Updata and UpData shortcuts in Run skip it.
            if (SysPara.Net == false)
            {
                MessageBoxEx.Show(this, "离线模式无法上传", "", false); return;
            }
            childrenfrm = ChildrenFrm.Updata;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 收银员交班查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntDealOffQue_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.DealOffQuery;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 查看商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowItemInfo_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.BiItemInfo;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 会员查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntex5_Click(object sender, EventArgs e)
        {
            // Like the other query buttons, a disabled button chooses nothing.
            if (!bntex5.Enabled) return;

            childrenfrm = ChildrenFrm.FrmVipQuery;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 销售查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaleQuery_Click(object sender, EventArgs e)
        {
            if (!btnSaleQuery.Enabled) return;

            childrenfrm = ChildrenFrm.FrmSlae;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 库存查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStock_Click(object sender, EventArgs e)
        {
            if (!btnStock.Enabled) return;

            childrenfrm = ChildrenFrm.FrmStock;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 标签设计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLabel_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.LabelCode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 商城订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShopOrder_Click(object sender, EventArgs e)
        {
            // Catering relabels this button as a trace query at load, so here it reports
            // FrmRetrive instead of a mall order.
            if (SysPara.Trade == PosTrade.CateRing)
                childrenfrm = ChildrenFrm.FrmRetrive;
            else
                childrenfrm = ChildrenFrm.ShopOrder;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 锁屏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLock_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmLock;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 进入后台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenMgr_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.OpenMgr;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 收银对账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDealNow_Click(object sender, EventArgs e)
        {
            // The menu is hidden before the choice is made and closed in both branches. The branch
            // only picks between starting a shift and handing it over.
            this.Hide();
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {//如果未当班
                childrenfrm = ChildrenFrm.DealNow;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                childrenfrm = ChildrenFrm.DealOff;//交班
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 条码设计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBarcode_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.Barcode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 参数设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            if (!btnSetup.Enabled) return;

            childrenfrm = ChildrenFrm.FrmSetup;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntex2_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.OpenMoenyBox;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 重新开单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReSale_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.ResetSale;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
        /// <summary>
        /// 采购入库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnbugInbound_Click(object sender, EventArgs e)
        {
            // Outside retail the purchase buttons stay hidden, so the click reaches this only in
            // retail. The BuyInbound shortcut in Run sets the same value for any trade.
            childrenfrm = ChildrenFrm.BuyInBound;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 采购退货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBuyOutbound_Click(object sender, EventArgs e)
        {
            // Same visibility rule as the inbound button; the BuyOutbound shortcut in Run is not
            // limited by trade.
            childrenfrm = ChildrenFrm.BuyOutBound;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnVPayOrder_Click(object sender, EventArgs e)
        {
            // VPayOrder is placed in every trade and has no guard here.
            childrenfrm = ChildrenFrm.VPayOrder;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void btnPrintZKM_Click(object sender, EventArgs e)
        {
            // The discount-code print button is reachable by click only when the system value made
            // it visible at load.
            childrenfrm = ChildrenFrm.PrintZKM;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bntItemRemark_ChangeUICues(object sender, UICuesEventArgs e)
        {

        }

        private void btnDayReport_Click(object sender, EventArgs e)
        {
            // The day report button is placed only when its configuration switch is open; the
            // DayReport shortcut in Run does not check that switch.
            childrenfrm = ChildrenFrm.DayReport;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
