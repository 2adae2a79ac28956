/*
 * Shows a grid of forty large buttons from which the cashier picks one POS function, and hands the
 * choice back through the public childrenfrm field. On load it relabels and hides buttons from
 * system settings. For three trade types it then re-places the buttons cell by cell in a
 * five-column table, with CheckIndex walking left to right and top to bottom. Mouse clicks, each
 * button's Enter handler, the form's shortcut keys and PerformButtonClick all reach the same click
 * handlers. Most of those store a ChildrenFrm value, set DialogResult to OK and close. A few act
 * here instead: the cash drawer opens directly, the network toggle changes SysPara after
 * ManualNetstate approves, and some choices are refused by shift, network or practice-mode checks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMoreNew2 : FrmBase
    {
        /// <summary>
        /// Signature of the approval callback consulted before the offline/online toggle; a true
        /// return lets the toggle go ahead.
        /// </summary>
        public delegate bool ManualNetState();
        /// <summary>
        /// Raised only from bntlostNet_Click. With no subscriber the null-conditional call yields
        /// null, which the ?? operator turns into false, so the toggle is skipped. With several
        /// subscribers the multicast call returns only the last handler's result.
        /// </summary>
        public event ManualNetState ManualNetstate;
        /// <summary>
        /// 要打开的窗体
        /// </summary>
        public ChildrenFrm childrenfrm = ChildrenFrm.None;

        public FrmMoreNew2()
        {
            // Builds the designer grid. Button texts, visibility and cell positions are reworked
            // in FrmMoreNew2_Loaded, so layout values set in the designer for those buttons are
            // overridden on load for the three handled trades.
            InitializeComponent();
        }
        /// <summary>
        /// 窗体加载事件
        /// </summary>
        private void FrmMoreNew2_Loaded(object sender, EventArgs e)
        {
            #region  初始化部分样式
            // 爱客会员按钮是否显示
            bool lbl爱客会员但我们需要会员不启用= BizSystem.IsEnableDalneNiaApi();
            // The same flag later decides whether btnVipInfoDalneNia is placed before btnClose in the
            // layout.
            btnVipInfoDalneNia. Visible =lbl爱客会员但我们需要会员不启用;
            
            // 显示背景图
            LoadButtonImage();
            
            // 修改部分按钮文字
            btnDealNow.ButtonText = string.IsNullOrWhiteSpace(SysPara.DealNo) ? "当 班[_N]" : "交 班[_N]";

            // The label names the mode a click switches to: while SysPara.LostNet is true, the
            // button offers to go back online. bntlostNet_Click depends on this, because it picks
            // the direction by testing whether the current text contains 联网.
            bntlostNet.ButtonText = SysPara.LostNet ? "联网模式(_N)" : "断网模式(_N)";
           
            // Only the two return-related selling modes change this label. For TuiHuo it is set
            // back to the designer text, and any other mode keeps whatever text the button already
            // has. btnReturn_Click records FrmReturn whatever the label says.
            switch (FrmMain.sellWay)
            {
                case SellWay.TuiHuo:
                    btnReturn.ButtonText = "商品退货[_S]";
                    break;
                case SellWay.SaleChange:
                    btnReturn.ButtonText = "销售商品[_S]";
                    break;
                default:
                    break;
            }

            // Orange reuses the shop-order button for a different screen. This label pairs with
            // btnOrderShop_Click, which records FrmRetrive instead of ShopOrder for the same
            // trade, so the two must change together.
            if (SysPara.Trade == PosTrade.Orange)
            {
                btnOrderShop.ButtonText = "追溯查询(W)";
            }
            #endregion
            #region//2019-12-16折扣码
            // Visible only when the setting read for SysIds.IsPOSZKM equals the string "1"; any
            // other value hides it. Each trade branch below tests this button's Visible property
            // before giving it a table cell.
            btnPrintZKM.Visible = BizSystem.GetValue(SysIds.IsPOSZKM, false) == "1";
            #endregion
            #region //2019-12-16 进销存
            //获取进销存开关状态
            bool isBuyInbound = BizConfig.AllowOpen("BuyInbound");
            bool isBuyOutbound = BizConfig.AllowOpen("BuyOutbound");
            #endregion
            #region//2019-03-15 日报打印
            //获取日报打印状态
            btnDayReport.Visible = BizConfig.AllowOpen("DayReport");
            #endregion
            // A cursor into the five-column, eight-row grid, starting at the top-left cell.
            // CheckIndex advances it by ref after placements, so the order of the Add calls below
            // is the on-screen order, row by row.
            int rowIndex = 0;
            int colIndex = 0;
            #region //增加【快店】type=1
            // Each of the three trade branches re-places the buttons in its own order over the
            // designer positions. A trade matching none of them keeps the designer grid unchanged,
            // though the text and visibility changes above still apply.
            if (SysPara.Trade == PosTrade.Kuaidian) //快店
            {
                #region
                // Controls.Add with a column and a row assigns the button to cell (colIndex,
                // rowIndex). The button is already in the table from the designer, so the effect
                // that matters here is the new cell.
                table.Controls.Add(this.btnReSale, colIndex, rowIndex);
                // CheckIndex moves to the next cell. After the fifth button of a row, at column 4,
                // it wraps to column 0 of the next row.
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnSaleMan, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnCashbox, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnSetup, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnBarcode, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                // Row 1 starts here: the five buttons before it filled columns 0 to 4 of row 0.
                table.Controls.Add(this.btnDealNow, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnOpenMgr, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnLock, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnOrderShop, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnLabel, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                // Row 2. Each blank-line group so far holds exactly five buttons, so each group is
                // one screen row.
                table.Controls.Add(this.btnStock, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnSaleQuery, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnVipQuery, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnShowItemInfo, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnDealOffQue, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                // Row 3, followed by row 4 starting at btnSoreExchange.
                table.Controls.Add(this.btnUpData, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnDownData, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnReturn, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnRetGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnPanDian, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnSoreExchange, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnWeight, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnStorIns, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnStorOut, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnOrderGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                // This group holds six buttons, not five, so its last one spills over into the
                // next row.
                table.Controls.Add(this.btnPickUpGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnChange, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnPrice, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnNewGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnDealDown, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                // As the sixth button of its group, this lands at row 6, column 0. The next group
                // fills columns 1 to 4 of row 6.
                table.Controls.Add(this.btnPrintInvoiceQrCode, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.bntlostNet, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnPosMemo, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnVPayOrder, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                // btnBSFunc lands at row 6, column 4, and no CheckIndex follows, so the cursor
                // stays on that filled cell. Each optional button below therefore calls CheckIndex
                // before its Add rather than after, which leaves no empty cell when an optional
                // button is skipped.
                table.Controls.Add(this.btnBSFunc, colIndex, rowIndex);

                //2019-12-16
                if (btnPrintZKM.Visible)
                {
                    // When placed, this takes row 7, column 0.
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnPrintZKM, colIndex, rowIndex);
                }
                
                //2019-06-25
                if (btnDayReport.Visible)
                {
                    // Row 7, column 1 if btnPrintZKM was placed, otherwise row 7, column 0.
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnDayReport, colIndex, rowIndex);
                }

                // Worked example: with btnPrintZKM and btnDayReport both placed and the flag true,
                // btnVipInfoDalneNia lands at row 7, column 2 and btnClose at column 3. With
                // neither placed and the flag false, btnClose sits at row 7, column 0. At most 39
                // of the 40 cells are used, so placement stays inside the eight rows.
                if (lbl爱客会员但我们需要会员不启用)
                {
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnVipInfoDalneNia, colIndex, rowIndex);
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnClose, colIndex, rowIndex);
                }
                else
                {
                    // btnClose is placed last in every path, right after whatever optional buttons
                    // came before it.
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnClose, colIndex, rowIndex);
                } 
                #endregion
            }
            #endregion
            #region 【超市】type=3
            else if (SysPara.Trade == PosTrade.Market)//超市
            {
                #region 屏蔽部分业务
                // btnWeight is hidden and also left out of the placement list below. The buttons
                // after btnSoreExchange therefore sit one cell earlier than in the other two
                // trades.
                btnWeight.Visible = false;
                // btnLqPublic already starts hidden in the designer and is never given a cell by
                // any trade branch; this line keeps it hidden for this trade.
                btnLqPublic.Visible = false;


                // Like btnWeight, this button is skipped in the sequence below; in the other
                // trades it follows btnDealDown.
                btnPrintInvoiceQrCode.Visible = false;// 超市不显示打印发票二维码
                #endregion
                #region
                // Same order as the Kuaidian branch minus btnWeight and btnPrintInvoiceQrCode, so
                // 33 fixed buttons are placed instead of 35.
                table.Controls.Add(this.btnReSale, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnSaleMan, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnCashbox, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnSetup, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnBarcode, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnDealNow, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnOpenMgr, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnLock, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnOrderShop, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnLabel, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnStock, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnSaleQuery, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnVipQuery, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnShowItemInfo, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnDealOffQue, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnUpData, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnDownData, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnReturn, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnRetGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnPanDian, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnSoreExchange, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnStorIns, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnStorOut, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                // btnOrderGoods fills row 4, column 3. Without btnWeight, the next group starts
                // one cell earlier than in the Kuaidian branch, at row 4, column 4.
                table.Controls.Add(this.btnOrderGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnPickUpGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnChange, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnPrice, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnNewGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnDealDown, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                // bntlostNet ends row 5 at column 4, so btnPosMemo opens row 6.
                table.Controls.Add(this.bntlostNet, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnPosMemo, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnVPayOrder, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                // Here btnBSFunc lands at row 6, column 2. With no optional buttons, btnClose
                // takes row 6, column 3; with all optional buttons present, they fill row 6,
                // columns 3 and 4, and row 7, columns 0 and 1, with btnClose last.
                table.Controls.Add(this.btnBSFunc, colIndex, rowIndex);

                //2019-12-16
                if (btnPrintZKM.Visible)
                {
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnPrintZKM, colIndex, rowIndex);
                }

                //2019-06-25
                if (btnDayReport.Visible)
                {
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnDayReport, colIndex, rowIndex);
                }

                if (lbl爱客会员但我们需要会员不启用)
                {
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnVipInfoDalneNia, colIndex, rowIndex);
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnClose, colIndex, rowIndex);
                }
                else
                {
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnClose, colIndex, rowIndex);
                } 
                #endregion
            } 
            #endregion
            #region 【橙子】type=11
            else if (SysPara.Trade == PosTrade.Orange)//橙子
            {
                #region 屏蔽部分业务
                // btnWeight and btnPrintInvoiceQrCode stay visible in this trade. Only btnLqPublic
                // is hidden, so the placement order and cells below match the Kuaidian branch
                // exactly.
                btnLqPublic.Visible = false;
                #endregion
                #region
                table.Controls.Add(this.btnReSale, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnSaleMan, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnCashbox, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnSetup, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnBarcode, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnDealNow, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnOpenMgr, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnLock, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnOrderShop, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnLabel, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnStock, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnSaleQuery, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnVipQuery, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnShowItemInfo, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnDealOffQue, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnUpData, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnDownData, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnReturn, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnRetGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnPanDian, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnSoreExchange, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                // Unlike the Market branch, btnWeight keeps a cell here, at row 4, column 1.
                table.Controls.Add(this.btnWeight, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
              
                table.Controls.Add(this.btnStorIns, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnStorOut, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnOrderGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.btnPickUpGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnChange, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnPrice, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnNewGoods, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnDealDown, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                // As in the Kuaidian branch, this sixth button of its group spills into row 6,
                // column 0.
                table.Controls.Add(this.btnPrintInvoiceQrCode, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);

                table.Controls.Add(this.bntlostNet, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnPosMemo, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                table.Controls.Add(this.btnVPayOrder, colIndex, rowIndex);
                CheckIndex(ref rowIndex, ref colIndex);
                // Row 6, column 4. The optional buttons and btnClose then fill row 7 from column
                // 0, as traced in the Kuaidian branch.
                table.Controls.Add(this.btnBSFunc, colIndex, rowIndex);

                //2019-12-16
                if (btnPrintZKM.Visible)
                {
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnPrintZKM, colIndex, rowIndex);
                }

                //2019-06-25
                if (btnDayReport.Visible)
                {
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnDayReport, colIndex, rowIndex);
                }

                if (lbl爱客会员但我们需要会员不启用)
                {
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnVipInfoDalneNia, colIndex, rowIndex);
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnClose, colIndex, rowIndex);
                }
                else
                {
                    CheckIndex(ref rowIndex, ref colIndex);
                    table.Controls.Add(this.btnClose, colIndex, rowIndex);
                }

                #endregion
            }
            #endregion
        }
        #region  方法
        
        /// <summary>
        /// 加载按钮图像
        /// </summary>
        private void LoadButtonImage()
        {
            // Images come from the ResourcesEx resource class. Only 28 buttons get one here. The
            // other 12, among them btnPrice, btnNewGoods, bntlostNet and the optional buttons,
            // keep whatever BackImage they already have.
            btnReSale.BackImage = ResourcesEx.Properties.Resources.reset;
            btnSaleMan.BackImage = ResourcesEx.Properties.Resources.saleMan;
            btnCashbox.BackImage = ResourcesEx.Properties.Resources.cashbox;
            btnDealNow.BackImage = ResourcesEx.Properties.Resources.dealNow;
            // The leading underscore is there because return is a C# keyword and cannot serve as a
            // bare property name.
            btnReturn.BackImage = ResourcesEx.Properties.Resources._return;
            btnRetGoods.BackImage = ResourcesEx.Properties.Resources.returnOrder;
            btnStock.BackImage = ResourcesEx.Properties.Resources.stock;
            btnSaleQuery.BackImage = ResourcesEx.Properties.Resources.salequery;
            btnVipQuery.BackImage = ResourcesEx.Properties.Resources.vipQuery;
            btnShowItemInfo.BackImage = ResourcesEx.Properties.Resources.itemSearch;
            btnUpData.BackImage = ResourcesEx.Properties.Resources.upData;
            btnDownData.BackImage = ResourcesEx.Properties.Resources.downData;
            btnSetup.BackImage = ResourcesEx.Properties.Resources.setup;
            btnOpenMgr.BackImage = ResourcesEx.Properties.Resources.OpenMgr;
            btnLock.BackImage = ResourcesEx.Properties.Resources.Lock;
            btnClose.BackImage = ResourcesEx.Properties.Resources.close1;
            btnOrderShop.BackImage = ResourcesEx.Properties.Resources.order;
            btnSoreExchange.BackImage = ResourcesEx.Properties.Resources.integralExchange;
            // These two resource properties have Chinese identifiers, which C# accepts. Renaming
            // the resources means updating these two lines.
            btnStorIns.BackImage = ResourcesEx.Properties.Resources.存货;
            btnStorOut.BackImage = ResourcesEx.Properties.Resources.取货;
            btnPanDian.BackImage = ResourcesEx.Properties.Resources.pandian;
            btnBarcode.BackImage = ResourcesEx.Properties.Resources.barcodePrint;
            btnLabel.BackImage = ResourcesEx.Properties.Resources.labelPrint;
            btnWeight.BackImage = ResourcesEx.Properties.Resources.barcodeSet;
            btnDealOffQue.BackImage = ResourcesEx.Properties.Resources.dealoffquery;
            btnPickUpGoods.BackImage = ResourcesEx.Properties.Resources.pickup;
            btnOrderGoods.BackImage = ResourcesEx.Properties.Resources.saleorder;
            btnChange.BackImage = ResourcesEx.Properties.Resources.changeGoods;
        }
        /// <summary>
        /// 键盘事件
        /// </summary>
        private void FrmMoreNew2_KeyDown(object sender, KeyEventArgs e)
        {
            // Equality with Keys.Control holds only when Ctrl is the sole modifier held.
            // Ctrl+Shift+N, for example, falls to the else branch, where N has no case.
            if (ModifierKeys == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    // Ctrl+N goes through the real click handler, so the ManualNetstate approval
                    // and the label-based direction apply just as for a mouse click. Null sender
                    // and arguments are harmless, because that handler reads neither.
                    case Keys.N:
                        bntlostNet_Click(null, null);
                        break;
                    // Ctrl+R runs the invoice handler, which records PrintInvoinceQrCode and
                    // closes the form.
                    case Keys.R:
                        btnPrintInvoiceQrCode_Click(null, null);
                        break;
                    // Ctrl+M only records AddReMark, the same value btnPosMemo_Click uses. The
                    // form is then left to the DialogResult assignment at the end of this method
                    // rather than to Close.
                    case Keys.M:
                        childrenfrm = ChildrenFrm.AddReMark;
                        break;
                }
            }
            else
            {
                // Without Ctrl, most keys only record a ChildrenFrm value. They do not run the
                // matching click handlers, so the checks made there, such as the shift test in
                // btnRetGoods_Click or the network test in btnUpData_Click, are not applied on
                // this path.
                switch (e.KeyCode)
                {
                    // Enter activates whichever big button has focus, through the name lookup in
                    // PerformButtonClick.
                    case Keys.Enter:
                        PerformButtonClick(sender, e);
                        break;
                    // D0 calls btnSaleMan_Click, which checks Enabled and closes. D1 below records
                    // the same FrmSaleMan value without those steps.
                    case Keys.D0:
                        btnSaleMan_Click(sender, e);
                        break;
                    case Keys.D1:
                        childrenfrm = ChildrenFrm.FrmSaleMan;
                        break;
                    case Keys.D2:
                        childrenfrm = ChildrenFrm.OpenMoenyBox;
                        break;
                    // D4 mirrors btnDealNow_Click: a blank SysPara.DealNo selects DealNow,
                    // otherwise DealOff. This is the same test that chose the button's label on
                    // load.
                    case Keys.D4:
                        childrenfrm = ChildrenFrm.DealNow;
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo)) childrenfrm = ChildrenFrm.DealNow;
                        else childrenfrm = ChildrenFrm.DealOff;
                        break;
                    case Keys.D5:
                        childrenfrm = ChildrenFrm.FrmReturn;
                        break;
                    case Keys.D6:
                        childrenfrm = ChildrenFrm.FrmReturnGoods;
                        break;
                    case Keys.D7:
                        childrenfrm = ChildrenFrm.FrmStock;
                        break;
                    case Keys.D8:
                        childrenfrm = ChildrenFrm.FrmSlae;
                        break;
                    case Keys.D9:
                        childrenfrm = ChildrenFrm.FrmVipQuery;
                        break;
                    case Keys.U:
                        childrenfrm = ChildrenFrm.Updata;
                        break;
                    case Keys.D:
                        childrenfrm = ChildrenFrm.DownLoad;
                        break;
                    case Keys.S:
                        childrenfrm = ChildrenFrm.FrmSetup;
                        break;
                    case Keys.C:
                        childrenfrm = ChildrenFrm.FrmLock;
                        break;
                    // Escape closes the form without recording any ChildrenFrm value.
                    case Keys.Escape:
                        this.Close();
                        break;
                    case Keys.O:
                        childrenfrm = ChildrenFrm.FrmVipStorIns;
                        break;
                    case Keys.B:
                        childrenfrm = ChildrenFrm.FrmVipStorOut;
                        break;
                    case Keys.PageDown:
                        childrenfrm = ChildrenFrm.FrmPickUpGoods;
                        break;
                    case Keys.PageUp:
                        childrenfrm = ChildrenFrm.FrmOrderGoods;
                        break;
                    case Keys.Insert:
                        childrenfrm = ChildrenFrm.FrmNewGoods;
                        break;
                    // Divide is the numeric-keypad slash, which matches the [_/] hint on
                    // btnDealDown's label.
                    case Keys.Divide:
                        childrenfrm = ChildrenFrm.DealDown;
                        break;
                    case Keys.G:
                        childrenfrm = ChildrenFrm.PrintZKM;//2019-12-16
                        break;
                    case Keys.I:
                        childrenfrm = ChildrenFrm.DayReport;//2019-12-16
                        break;
                }
            }
            // Every key that reaches this line, matched or not, leaves DialogResult as OK. A
            // caller must look at childrenfrm to learn what was chosen. For keys with no case,
            // childrenfrm keeps its previous value, which is None when the form was just opened.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 触发button单击事件
        /// </summary>
        private void PerformButtonClick(object sender, EventArgs e)
        {
            // Maps each button to its click handler. btnLqPublic is the only one of the forty
            // buttons not listed, so Enter on it does nothing here. The dictionary is built anew
            // on every call.
            Dictionary<Control, EventHandler> dicButton = new Dictionary<Control, EventHandler>{
        {bntlostNet,bntlostNet_Click},
        {btnBSFunc,btnBSFunc_Click},
        {btnBarcode,btnBarcode_Click},
        {btnCashbox,btnCashbox_Click},
        {btnChange,btnChange_Click},
        {btnClose,btnClose_Click},
        {btnDealDown,btnDealDown_Click},
        {btnDealNow,btnDealNow_Click},
        {btnDealOffQue,btnDealOffQue_Click},
        {btnDownData,btnDownData_Click},
        {btnLabel,btnLabel_Click},
        {btnLock,btnLock_Click},
        {btnNewGoods,btnNewGoods_Click},
        {btnOpenMgr,btnOpenMgr_Click},
        {btnOrderGoods,btnOrderGoods_Click},
        {btnOrderShop,btnOrderShop_Click},
        {btnPanDian,btnPanDian_Click},
        {btnPickUpGoods,btnPickUpGoods_Click},
        {btnPrice,btnPrice_Click},
        {btnPrintInvoiceQrCode,btnPrintInvoiceQrCode_Click},
        {btnReSale,btnReSale_Click},
        {btnRetGoods,btnRetGoods_Click},
        {btnReturn,btnReturn_Click},
        {btnSaleMan,btnSaleMan_Click},
        {btnSaleQuery,btnSaleQuery_Click},
        {btnSetup,btnSetup_Click},
        {btnShowItemInfo,btnShowItemInfo_Click},
        {btnSoreExchange,btnSoreExchange_Click},
        {btnStock,btnStock_Click},
        {btnStorIns,btnStorIns_Click},
        {btnStorOut,btnStorOut_Click},
        {btnUpData,btnUpData_Click},
        {btnVipInfoDalneNia,btnVipInfoDalneNia_Click},
        {btnVipQuery,btnVipQuery_Click},
        {btnWeight,btnWeight_Click},
        {btnPosMemo,btnPosMemo_Click},
        {btnPrintZKM,btnPrintZKM_Click},
        {btnDayReport,btnDayReport_Click},
        {btnVPayOrder,btnVPayOrder_Click},
        
            };
            // Only a focused BtnImage triggers anything. With no active control, or any other kind
            // of control, the method returns without action.
            Control currentActiveControl = this.ActiveControl;

            if (currentActiveControl == null)
                return;
            if (!(currentActiveControl is BtnImage))
                return;
            BtnImage currentActiveButton = currentActiveControl as BtnImage;
            foreach (var kvp in dicButton)
            {
                // Matches by Name rather than by reference. The designer gives every button a
                // distinct Name, so at most one entry fires, and the loop stops at the first
                // match.
                if (kvp.Key.Name == currentActiveButton.Name)
                {
                    // The handler receives the form's sender and the KeyEventArgs passed on as
                    // plain EventArgs; none of the mapped handlers read either.
                    kvp.Value(sender, e);
                    break;
                }
            }
        }
        #endregion
        #region 方法
        /// <summary>
        /// 计算下一个按钮所在的行列
        /// </summary>
        /// <param name="row">行</param>
        /// <param name="col">列</param>
        private void CheckIndex(ref int row, ref int col)
        {
            // Worked example: at row 0, column 4, col becomes 5, which is past the last column
            // index 4 of the five-column table, so the cursor moves to row 1, column 0. Rows are
            // not bounded here; the callers place at most 39 buttons, which keeps within the eight
            // rows.
            col++;
            if (col > 4)
            {
                col = 0;
                row++;
            }
        }
        #endregion
        #region 按钮click事件

        #region 1、重新开单
        /// <summary>
        /// 按钮触发事件--重新开单
        /// </summary>
        private void btnReSale_Click(object sender, EventArgs e)
        {
            // This is the pattern most handlers below share: record the chosen ChildrenFrm value,
            // set DialogResult to OK, then close, leaving the opener to act on the value.
            childrenfrm = ChildrenFrm.ResetSale;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnReSale_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter is acted on here; other keys are ignored by this handler.
            if (e.KeyCode == Keys.Enter)
                btnReSale_Click(sender, e);
        }
        #endregion
        #region 2、营业员
        /// <summary>
        /// 按钮触发事件--营业员
        /// </summary>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            // Enabled is tested because this handler is also called directly, from the D0 key, its
            // Enter handler and PerformButtonClick. Those paths do not pass through the control's
            // own input handling, which would not raise Click on a disabled button.
            if (!btnSaleMan.Enabled)
                return;
            childrenfrm = ChildrenFrm.FrmSaleMan;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnSaleMan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnSaleMan_Click(sender, e);
        }
        #endregion
        #region 3、开钱箱
        /// <summary>
        /// 按钮触发事件--开钱箱
        /// </summary>
        private void btnCashbox_Click(object sender, EventArgs e)
        {
            // The form is hidden while the authorisation prompt runs. AuthOper.Authorized is
            // called with a fixed code. On refusal the handler returns at once, with the form
            // still hidden and no DialogResult or childrenfrm set.
            this.Hide();
            string err = string.Empty;
            bool ok = AuthOper.Authorized("AB", "", "");
            if (!ok)
                return;
            // Shown again only after authorisation succeeds, so the failure message below has a
            // visible owner.
            this.Show();
            // Cashbox.Open reports its failure text through err. Either way the form closes
            // without setting childrenfrm or DialogResult, because the drawer is opened here
            // rather than by the opener.
            if (!Cashbox.Open(ref err))
            {
                MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + err);
                this.Close();
                return;
            }
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnCashbox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnCashbox_Click(sender, e);
        }
        #endregion
        #region 4、参数设置
        /// <summary>
        /// 按钮触发事件--参数设置
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            // Same Enabled guard as btnSaleMan_Click, for the same direct-call paths.
            if (!btnSetup.Enabled)
                return;
            childrenfrm = ChildrenFrm.FrmSetup;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnSetup_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnSetup_Click(sender, e);
        }
        #endregion
        #region 5、条码或标签
        /// <summary>
        /// 按钮触发事件--条码设计
        /// </summary>
        private void btnBarcode_Click(object sender, EventArgs e)
        {
            // Records ChildrenFrm.Barcode with no guard. Its KeyDown handler is empty, so keyboard
            // users reach this through Enter via PerformButtonClick.
            childrenfrm = ChildrenFrm.Barcode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnBarcode_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 6、当班/交班

        #region 交班
        /// <summary>
        /// 按钮触发事件--当班/交班
        /// </summary>
        private void btnDealNow_Click(object sender, EventArgs e)
        {
            // The form hides first, then the shift state picks the action. A blank SysPara.DealNo
            // selects DealNow, otherwise DealOff; both branches then set OK and close.
            this.Hide();
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                childrenfrm = ChildrenFrm.DealNow;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                childrenfrm = ChildrenFrm.DealOff;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnDealNow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnDealNow_Click(sender, e);
        }
        #endregion

        #endregion
        #region 7、进入后台
        /// <summary>
        /// 按钮触发事件-进入后台
        /// </summary>
        private void btnOpenMgr_Click(object sender, EventArgs e)
        {
            // Records OpenMgr unconditionally; no guard or shortcut key applies, since
            // FrmMoreNew2_KeyDown has no case for P.
            childrenfrm = ChildrenFrm.OpenMgr;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnOpenMgr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOpenMgr_Click(sender, e);

        }
        #endregion
        #region 8、锁屏
        /// <summary>
        /// 按钮触发事件-锁屏
        /// </summary>
        private void btnLock_Click(object sender, EventArgs e)
        {
            // Records FrmLock; key C in FrmMoreNew2_KeyDown records the same value.
            childrenfrm = ChildrenFrm.FrmLock;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnLock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnLock_Click(sender, e);
        }
        #endregion
        #region 9订单

        #region  商城订单按钮事件
        /// <summary>
        /// 按钮触发事件--  订单
        /// </summary>
        private void btnOrderShop_Click(object sender, EventArgs e)
        {
            // The Orange trade records FrmRetrive through this button, matching the relabel done
            // on load; every other trade records ShopOrder.
            if(SysPara.Trade==PosTrade.Orange)
                childrenfrm = ChildrenFrm.FrmRetrive;
            else
                childrenfrm = ChildrenFrm.ShopOrder;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnOrderShop_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #endregion
        #region 10、标签打印
        /// <summary>
        /// 按钮触发事件--标签
        /// </summary>
        private void btnLabel_Click(object sender, EventArgs e)
        {
            // Records LabelCode; no shortcut key sets it, because F has no case in
            // FrmMoreNew2_KeyDown.
            childrenfrm = ChildrenFrm.LabelCode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnLabel_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 11、库存查询
        /// <summary>
        /// 按钮触发事件-库存查询
        /// </summary>
        private void btnStock_Click(object sender, EventArgs e)
        {
            // Same Enabled guard as btnSaleMan_Click; key D7 records the same FrmStock value
            // without it.
            if (!btnStock.Enabled) return;
            childrenfrm = ChildrenFrm.FrmStock;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnStock_Click(sender, e);
        }
        #endregion
        #region 12、销售查询
        /// <summary>
        /// 按钮触发事件--销售查询
        /// </summary>
        private void btnSaleQuery_Click(object sender, EventArgs e)
        {
            if (!btnSaleQuery.Enabled)
                return;
            // Key D8 records the same value without the Enabled guard above.
            childrenfrm = ChildrenFrm.FrmSlae;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnSaleQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnSaleQuery_Click(sender, e);
        }
        #endregion
        #region 13、会员查询
        /// <summary>
        /// 按钮触发事件-会员查询
        /// </summary>
        private void btnVipQuery_Click(object sender, EventArgs e)
        {
            if (!btnVipQuery.Enabled)
                return;
            // Key D9 records the same FrmVipQuery value without the Enabled guard.
            childrenfrm = ChildrenFrm.FrmVipQuery;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnVipQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnVipQuery_Click(sender, e);
        }
        #endregion
        #region 14、商品查看
        /// <summary>
        /// 按钮触发事件-商品查看
        /// </summary>
        private void btnShowItemInfo_Click(object sender, EventArgs e)
        {
            // Records BiItemInfo; no shortcut key sets it.
            childrenfrm = ChildrenFrm.BiItemInfo;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnShowItemInfo_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 15、交班查询
        /// <summary>
        /// 按钮触发事件-交班查询
        /// </summary>
        private void btnDealOffQue_Click(object sender, EventArgs e)
        {
            // Records DealOffQuery; no shortcut key sets it.
            childrenfrm = ChildrenFrm.DealOffQuery;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnDealOffQue_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 16、上传数据
        /// <summary>
        /// 按钮触发事件-上传数据
        /// </summary>
        private void btnUpData_Click(object sender, EventArgs e)
        {
            // When SysPara.Net is false, a message blocks the upload, and the form stays open for
            // another choice. Nothing is recorded in that case.
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(this, "离线模式无法上传");
                return;
            }
            // Key U records the same Updata value, without the network check above.
            childrenfrm = ChildrenFrm.Updata;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnUpData_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnUpData_Click(sender, e);
        }
        #endregion
        #region 17、下载数据
        /// <summary>
        /// 按钮触发事件-下载数据
        /// </summary>
        private void btnDownData_Click(object sender, EventArgs e)
        {
            // Same network check as the upload button, with its own message.
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(this, "离线模式无法下载");
                return;
            }
            childrenfrm = ChildrenFrm.DownLoad;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnDownData_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnDownData_Click(sender, e);
        }
        #endregion
        #region 18、商品退货
        /// <summary>
        /// 按钮触发事件-商品退货
        /// </summary>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            // Same Enabled guard as btnSaleMan_Click; key D5 records the same FrmReturn value
            // without it.
            if (!btnReturn.Enabled)
                return;
            childrenfrm = ChildrenFrm.FrmReturn;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnReturn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnReturn_Click(sender, e);
        }
        #endregion
        #region 19、按单退货
        /// <summary>
        /// 按钮触发事件-按单退货
        /// </summary>
        private void btnRetGoods_Click(object sender, EventArgs e)
        {
            // The shift check runs before the Enabled check, so its message appears even for a
            // disabled button. With no open shift, nothing is recorded and the form stays open.
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不能按单退货！");
                return;
            }
            if (!btnRetGoods.Enabled)
                return;
            childrenfrm = ChildrenFrm.FrmReturnGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnRetGoods_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnRetGoods_Click(sender, e);
        }
        #endregion
        #region 20、盘点
        /// <summary>
        /// 按钮触发事件-盘点
        /// </summary>
        private void btnPanDian_Click(object sender, EventArgs e)
        {
            // Records PanDian; key C is taken by the lock screen, so this has no shortcut.
            childrenfrm = ChildrenFrm.PanDian;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnPanDian_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnPanDian_Click(sender, e);
        }
        #endregion



        #region 21、积分兑换
        /// <summary>
        /// 按钮触发事件--积分兑换
        /// </summary>
        private void btnSoreExchange_Click(object sender, EventArgs e)
        {
            // Points exchange needs an open shift, tested the same way as in btnRetGoods_Click;
            // there is no Enabled guard.
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不能积分兑换！");
                return;
            }
            childrenfrm = ChildrenFrm.ScoeExchange;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnSoreExchange_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnSoreExchange_Click(sender, e);
        }
        #endregion
        #region 22、条码标签秤设置
        /// <summary>
        /// 按钮触发事件--条码标签设置
        /// </summary>
        private void btnWeight_Click(object sender, EventArgs e)
        {
            // Records Weight. In the Market trade this button is hidden, so it cannot be clicked
            // or focused there.
            childrenfrm = ChildrenFrm.Weight;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnWeight_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnWeight_Click(sender, e);
        }
        #endregion
        #region 23、商品暂存
        /// <summary>
        /// 按钮触发事件--商品暂存
        /// </summary>
        private void btnStorIns_Click(object sender, EventArgs e)
        {
            // Key O in FrmMoreNew2_KeyDown records the same FrmVipStorIns value.
            childrenfrm = ChildrenFrm.FrmVipStorIns;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnStorIns_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnStorIns_Click(sender, e);
        }
        #endregion
        #region 24、商品取货
        /// <summary>
        /// 按钮触发事件--商品取货
        /// </summary>
        private void btnStorOut_Click(object sender, EventArgs e)
        {
            // Key B records the same FrmVipStorOut value.
            childrenfrm = ChildrenFrm.FrmVipStorOut;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnStorOut_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnStorOut_Click(sender, e);
        }
        #endregion
        #region 25、客户订货订货
        /// <summary>
        /// 按钮触发事件--客户订货
        /// </summary>
        private void btnOrderGoods_Click(object sender, EventArgs e)
        {
            // PageUp in FrmMoreNew2_KeyDown records the same FrmOrderGoods value.
            childrenfrm = ChildrenFrm.FrmOrderGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnOrderGoods_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOrderGoods_Click(sender, e);
        }
        #endregion
        #region 26、客户取货
        /// <summary>
        /// 按钮触发事件--客户取货
        /// </summary>
        private void btnPickUpGoods_Click(object sender, EventArgs e)
        {
            // PageDown records the same FrmPickUpGoods value.
            childrenfrm = ChildrenFrm.FrmPickUpGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnPickUpGoods_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnPickUpGoods_Click(sender, e);
        }
        #endregion
        #region 27、商品换购
        /// <summary>
        /// 按钮触发事件--商品换购
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // No shortcut key sets FrmChangeGoods; keyboard users reach it through Enter on the
            // focused button.
            childrenfrm = ChildrenFrm.FrmChangeGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnChange_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnChange_Click(sender, e);
        }
        #endregion
        #region 28、商品调价
        /// <summary>
        /// 按钮触发事件--商品调价
        /// </summary>
        private void btnPrice_Click(object sender, EventArgs e)
        {
            // In practice mode (SysPara.IsExercisePay), price changes are refused with a message,
            // and the form stays open.
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                return;
            }
            childrenfrm = ChildrenFrm.FrmChangePrice;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnPrice_Click(sender, e);
        }
        #endregion
        #region 29、礼券统一发行
        /// <summary>
        /// 按钮触发事件-礼券统一发行
        /// </summary>
        private void btnLqPublic_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnLqPublic_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 30、交办
        /// <summary>
        /// 按钮触发事件-交办
        /// </summary>
        private void btnDealDown_Click(object sender, EventArgs e)
        {
            // The keypad Divide key records the same DealDown value.
            childrenfrm = ChildrenFrm.DealDown;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnDealDown_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 31、打印发票
        /// <summary>
        /// 按钮触发事件--打印发票
        /// </summary>
        private void btnPrintInvoiceQrCode_Click(object sender, EventArgs e)
        {
            // Also run directly by Ctrl+R from FrmMoreNew2_KeyDown.
            childrenfrm = ChildrenFrm.PrintInvoinceQrCode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnPrintInvoiceQrCode_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 32、新建商品
        /// <summary>
        /// 按钮触发事件--新建商品
        /// </summary>
        private void btnNewGoods_Click(object sender, EventArgs e)
        {
            // Insert records the same FrmNewGoods value.
            childrenfrm = ChildrenFrm.FrmNewGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnNewGoods_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 33、联网或断网
        /// <summary>
        /// 按钮触发事件--联网或断网
        /// </summary>
        private void bntlostNet_Click(object sender, EventArgs e)
        {
            // Approval comes first. Only when the ManualNetstate call returns true does anything
            // change; otherwise the label, SysPara and the form stay as they are.
            if (ManualNetstate?.Invoke() ?? false)
            {
                // The current label tells the direction, as set on load: a label containing 联网
                // means LostNet is on, so this branch turns it off.
                if (bntlostNet.ButtonText.Contains("联网"))
                {
                    // Both branches set SysPara.Net to false. They differ only in LostNet and in
                    // the label, which is flipped to name the next switch.
                    SysPara.Net = false;
                    SysPara.LostNet = false;
                    bntlostNet.ButtonText = "断网模式(_N)";
                }
                else
                {
                    SysPara.LostNet = true;
                    SysPara.Net = false;
                    bntlostNet.ButtonText = "联网模式(_N)";
                }
                // Closes with OK but leaves childrenfrm unchanged, because the switch has already
                // been made here.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void bntlostNet_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 34、后台业务
        /// <summary>
        /// 按钮触发事件--后台业务
        /// </summary>
        private void btnBSFunc_Click(object sender, EventArgs e)
        {
            // Records BSFunc; no shortcut key sets it, so keyboard users reach it through Enter.
            childrenfrm = ChildrenFrm.BSFunc;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnBSFunc_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion



        #region 35、退出
        /// <summary>
        /// 按钮触发事件--退出
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without setting DialogResult or childrenfrm. When the form was shown with
            // ShowDialog, Close makes the result Cancel.
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnClose_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion

       
        #region 36、爱客会员
        /// <summary>
        /// 按钮触发事件-爱客会员
        /// </summary>
        private void btnVipInfoDalneNia_Click(object sender, EventArgs e)
        {
            // Reachable only when BizSystem.IsEnableDalneNiaApi made the button visible on load,
            // since a hidden button cannot be clicked or focused.
            childrenfrm = ChildrenFrm.VipInfoDalneNia;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按钮上按键响应事件
        /// </summary>
        private void btnVipInfoDalneNia_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 37、整单备注
        /// <summary>
        /// 按钮触发事件-整单备注
        /// </summary>
        private void btnPosMemo_Click(object sender, EventArgs e)
        {
            // Ctrl+M in FrmMoreNew2_KeyDown records the same AddReMark value.
            childrenfrm = ChildrenFrm.AddReMark;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 大按鈕上按鍵響應事件
        /// </summary>
        private void btnPosMemo_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 38、威支付查询
        /// <summary>
        /// 按钮触发事件-威支付查询
        /// </summary>
        private void btnVPayOrder_Click(object sender, EventArgs e)
        {
            // No shortcut key sets VPayOrder; keyboard users reach it through Enter on the focused
            // button.
            childrenfrm = ChildrenFrm.VPayOrder;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 大按鈕上按鍵響應事件
        /// </summary>
        private void btnVPayOrder_KeyDown(object sender, KeyEventArgs e)
        {
        }
        #endregion
        #region 39、折扣码打印按钮事件
        /// <summary>
        /// Shown only when the IsPOSZKM setting is "1". Key G records the same PrintZKM value.
        /// </summary>
        private void btnPrintZKM_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.PrintZKM;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
        #region 40、打印日结按钮事件
        private void btnDayReport_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.DayReport;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion
        #endregion
    }
}
