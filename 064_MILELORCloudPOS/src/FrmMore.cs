/*
 * Shows a grid of function buttons and reports which function the user picked. Every button
 * handler works the same way: it stores a ChildrenFrm value in the public field childrenfrm, sets
 * DialogResult to OK and closes the form, so the choice leaves the form through that field.
 * FrmMore_Load first snapshots each button's designer position. It then sets button texts from
 * shift state, network mode, sell way and trade, and moves buttons between those snapshot cells
 * per trade. Key presses go through FrmMore_KeyDown, which reduces the modifiers to three flags
 * and passes them to Run. Run finds a matching ShutItem in Shutlist, the list taken from
 * ShutData.ShutLst in the constructor, and sets childrenfrm from its Use string.
 */
using MILELOR.Cloud.POS.Pub;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using WindowsInput.Native;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 更多功能
    /// </summary>
    public partial class FrmMore : FrmBase
    {
        /// <summary>
        /// 是否激活了美业门店：如果返回为True，则允许将会员充值或消费的数据上传到美业系统
        /// </summary>
        public bool IsActivateShop { get; set; }

        /// <summary>
        /// 快捷键集合
        /// </summary>
        List<ShutItem> Shutlist = new List<ShutItem>();
        /// <summary>
        /// 更多页面功能类型
        /// </summary>
        public ChildrenFrm childrenfrm = ChildrenFrm.None;

        public FrmMore()
        {
            InitializeComponent();
            Shutlist = ShutData.ShutLst;
            // Falls back to an empty list so that Run can call Find without a null check. With an
            // empty list no shortcut ever matches, and key presses only get the form's default
            // handling.
            if (Shutlist == null) Shutlist = new List<ShutItem>();
        }
        /// <summary>
        /// 设置断网模式的委托
        /// </summary>
        public delegate bool ManualNetState();

        /// <summary>
        /// 断网模式的事件
        /// </summary>       
        public event ManualNetState ManualNetstate;

        /// <summary>
        /// Closes without touching childrenfrm or DialogResult. childrenfrm therefore keeps its
        /// field default None, unless a shortcut in Run changed it before the form closed.
        /// </summary>
        private void btnClos_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmMore_Load(object sender, EventArgs e)
        {
            try
            {
                // All designer positions are captured before any button moves. Point is a value
                // type, so these snapshots stay fixed after a Location is reassigned. Each layout
                // rule below can therefore name an original designer cell without caring in which
                // order the moves happen.
                Point btnReSaleP = GetBtnPoint(btnReSale);//重开按钮
                Point btnSaleManP = GetBtnPoint(btnSaleMan);//营业员按钮
                Point bntex2P = GetBtnPoint(bntex2);//开钱
                Point btnSetupP = GetBtnPoint(btnSetup);//参数
                //
                Point btnBarcodeP = GetBtnPoint(btnBarcode);//条码
                Point btnDealNowP = GetBtnPoint(btnDealNow);//收银对账
                Point btnOpenMgrP = GetBtnPoint(btnOpenMgr);//后台
                Point btnLockP = GetBtnPoint(btnLock);//锁屏
                Point btnShopOrderP = GetBtnPoint(btnShopOrder);//商城订单
                Point btnLabelP = GetBtnPoint(btnLabel);//标签
                Point btnStockP = GetBtnPoint(btnStock);//库存查询
                Point btnSaleQueryP = GetBtnPoint(btnSaleQuery);//销售查询
                Point bntex5P = GetBtnPoint(bntex5);//会员查询
                Point btnShowItemInfoP = GetBtnPoint(btnShowItemInfo);//查看商品
                Point bntDealOffQueP = GetBtnPoint(bntDealOffQue);//交班查询
                Point btnUpdataP = GetBtnPoint(btnUpdata);//上传
                Point btnDownLoadP = GetBtnPoint(btnDownLoad);//下载
                Point btnReturnP = GetBtnPoint(btnReturn);//商品退货
                Point btnRetGoodsP = GetBtnPoint(btnRetGoods);//按单退货
                Point btnPanDianP = GetBtnPoint(btnPanDian);//盘点
                Point btnScoreExchangeP = GetBtnPoint(btnScoreExchange);//积分兑换
                Point btnWeightP = GetBtnPoint(btnWeight);//条码称设置

                Point btnStorInsP = GetBtnPoint(btnStorIns);//商品暂存按钮
                Point btnStorOutP = GetBtnPoint(btnStorOut);//商品取货按钮
                Point btnOrderGoodsP = GetBtnPoint(btnOrderGoods);//客户订货按钮
                Point btnPickUpGoodsP = GetBtnPoint(btnPickUpGoods);//客户取货按钮
                Point btnChangeGoodsP = GetBtnPoint(btnChangeGoods);//客户换购按钮
                Point btnPriceP = GetBtnPoint(btnPrice);//商品调价按钮
                Point btnLqPublicP = GetBtnPoint(btnLqPublic);//礼券发行按钮
                Point btnDealDownP = GetBtnPoint(btnDealDown);//远程交班按钮
                Point btnPrintInvoiceQrCodeP = GetBtnPoint(btnPrintInvoiceQrCode);//打印发票按钮
                Point btnNewGoodsP = GetBtnPoint(btnNewGoods);//新建商品按钮
                Point bntItemRemarkP = GetBtnPoint(bntItemRemark);//单品备注按钮
                Point btnCloseP = GetBtnPoint(btnClose);//返回按钮
                Point btnBSFuncP = GetBtnPoint(btnBSFunc);//后台业务按钮
                Point btnVipInfoDalneniaP = GetBtnPoint(btnVipInfoDalnenia);//【我店】会员
                Point bntlostNetP = GetBtnPoint(bntlostNet);//断网模式
                Point btnQyjP = GetBtnPoint(btnQyj);//群友价
                Point btnPosMemoP = GetBtnPoint(btnPosMemo);//整单备注

                // Both buttons are hidden on every path. Their Click handlers stay wired, and
                // btnBSFunc_Click's ChildrenFrm.BSFunc can still be reached from the keyboard
                // through Run's "BSFunc" entry.
                btnBSFunc.Visible = false;
                btnQyj.Visible = false;
                // This one flag decides whether the member button is shown. In the catering and
                // RetailPro blocks below it also decides where that button and btnClose are
                // placed, and in the SpecialBusiness4 block where the member button goes.
                bool enabledaike = BizSystem.IsEnableDalneNiaApi();
                btnVipInfoDalnenia.Visible = enabledaike;
                // An empty DealNo is the no-shift-open state. btnDealNow_Click and Run's "DealNow"
                // entry apply the same test to choose ChildrenFrm.DealNow or ChildrenFrm.DealOff,
                // so the label always matches where the button leads.
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    btnDealNow.ButtonText = "当  班(N)"; 
                }
                else
                {
                    btnDealNow.ButtonText = "交 班(N)"; 
                }
                // The text is a state flag as well as a label. bntlostNet_Click reads whether the
                // text contains "联网" to decide which way to switch, so this text must stay in step
                // with SysPara.LostNet.
                if (SysPara.LostNet)
                {
                    //替换连网显示文本
                    bntlostNet.ButtonText = "联网模式(N)"; 
                }
                else
                {
                    //替换断网显示文本
                    bntlostNet.ButtonText = "断网模式(N)"; 
                }
                // Only OutBound and InBound_meiye relabel the button; any other sellWay keeps the
                // designer label. Either way the click still yields ChildrenFrm.FrmReturn.
                switch (FrmMain.sellWay)
                {
                    case SellWay.OutBound:
                        //替换退货显示文本
                        btnReturn.ButtonText = "商品退货(S)"; 
                        break;
                    case SellWay.InBound_meiye:
                        //替换退货显示文本
                        btnReturn.ButtonText = "销售商品(S)"; 
                        break;
                }
                // The relabel matches the routing: for RetailPro, btnShopOrder_Click and Run's
                // "ShopOrder" entry both yield FrmRetrive instead of ShopOrder.
                if (SysPara.Trade == PosTrade.RetailPro)//根据行业的判断显示的名称
                {
                    //替换商城订单微型文本
                    btnShopOrder.ButtonText = "追溯查询(W)"; 
                }
                // The gift-voucher button is hidden for every trade. Its cell (313,277) becomes a
                // free slot that the trade layouts below reuse.
                btnLqPublic.Visible = false;
                #region 按行业调整位置
                // Catering layout, with the designer slots filled in. New goods moves to the
                // gift-voucher cell (313,277). Item remark moves to (113,331), order memo to
                // (213,331) and offline mode to the close cell (313,331). Close then moves to the
                // back-office cell (414,331), or to (13,385) if the Dalnenia member button takes
                // (414,331).
                if (SysPara.Trade == PosTrade.Cateing)
                {
                    // Reads the live Location instead of the snapshot. Both are (313,277) at this
                    // point because nothing has moved btnLqPublic yet.
                    btnNewGoods.Location = btnLqPublic.Location;//新建商品                
                    bntItemRemark.Location = btnNewGoodsP;//单品备注
                    btnPosMemo.Location = bntItemRemarkP;//整单备注
                    bntlostNet.Location = btnCloseP;//断网模式

                    if (enabledaike)
                    {
                        btnVipInfoDalnenia.Location = btnBSFuncP;//【我店】会员
                        btnClose.Location = btnVipInfoDalneniaP;
                    }
                    else
                    {
                        btnClose.Location = btnBSFuncP;
                    }
                }
                // PosTrade values are distinct, so at most one of this block, the catering block
                // above and the RetailPro branch below changes the layout for a given trade.
                if (SysPara.Trade == PosTrade.SpecialBusiness4)
                {
                    btnWeight.Visible = false;
                    btnLqPublic.Visible = false;
                    // Each button in this chain takes the cell of the one before it, filling the
                    // hidden weight button's cell. StorIns moves from (213,223) to (113,223),
                    // StorOut to (213,223), OrderGoods to (313,224), PickUpGoods to (414,223),
                    // ChangeGoods to (13,277), Price to (113,277) and NewGoods to (213,277).
                    // Reading from the snapshots means the order of these lines does not matter.
                    btnStorIns.Location = btnWeightP;//商品暂存
                    btnStorOut.Location = btnStorInsP;//商品取货
                    btnOrderGoods.Location = btnStorOutP;//客户订货
                    btnPickUpGoods.Location = btnOrderGoodsP;//客户取货
                    btnChangeGoods.Location = btnPickUpGoodsP;//客户换购
                    btnPrice.Location = btnChangeGoodsP;//商品调价
                    btnNewGoods.Location = btnPriceP;//新建商品
                    // Offline mode takes the freed gift-voucher cell (313,277). Item remark and
                    // invoice printing swap cells, (213,331) and (13,331). The order memo takes
                    // new goods' original cell (113,331).
                    bntlostNet.Location = btnLqPublicP;//断网模式
                    bntItemRemark.Location = btnPrintInvoiceQrCodeP;//单品备注
                    btnPosMemo.Location = btnNewGoodsP;//整单备注
                    btnPrintInvoiceQrCode.Location = bntItemRemarkP;//打印发票
                    if (enabledaike)
                    {
                        btnVipInfoDalnenia.Location = btnCloseP;
                    }
                    else
                    {
                        btnClose.Location = btnCloseP;
                    }
                }
                else if (SysPara.Trade == PosTrade.RetailPro)
                {
                    // The invoice button is hidden here. New goods then moves to (313,277), item
                    // remark to (13,331), order memo to (113,331) and offline mode to (213,331).
                    // With the member API enabled, the member button takes (313,331) and btnClose
                    // moves to (414,331). Otherwise btnClose stays at (313,331) and the member
                    // button stays hidden.
                    btnPrintInvoiceQrCode.Visible = false;
                    btnNewGoods.Location = btnLqPublicP;//新建商品
                    bntItemRemark.Location = btnPrintInvoiceQrCodeP;//单品备注
                    btnPosMemo.Location = btnNewGoodsP;//整单备注
                    bntlostNet.Location = bntItemRemarkP;//断网模式
                    if (enabledaike)
                    {
                        btnVipInfoDalnenia.Location = btnCloseP;//【我店】会员
                        btnClose.Location = btnBSFuncP;//返回
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // A failure part-way through is only logged. The form still opens, with whatever
                // texts and positions were applied before the exception.
                Log.WriteLog(typeof(FrmMore), ex);
            }
        }

        /// <summary>
        /// Builds a layout by reading live Location values instead of snapshots. Each move
        /// therefore sees the result of every move before it, and the order of statements decides
        /// the final grid.
        /// </summary>
        private void FrmMore_Load_bak(object sender, EventArgs e)
        {
            try
            {
                btnBSFunc.Visible = false;
                bool enabledaike = BizSystem.IsEnableDalneNiaApi();
                if (enabledaike) btnVipInfoDalnenia.Visible = true; else btnVipInfoDalnenia.Visible = false;
                // Any PosMainStyle other than 2 swaps the gift-voucher and new-goods cells through
                // two temporaries. LqPublic moves from (313,277) to (113,331) and NewGoods to
                // (313,277). Offline mode then takes item remark's (213,331), and item remark
                // takes (113,331), where both it and LqPublic end up hidden.
                if (SysPara.Instance.setupOpSet.PosMainStyle != 2)
                {
                    btnLqPublic.Visible = false;
                    bntItemRemark.Visible = false;
                    Point pointP = btnLqPublic.Location;
                    btnLqPublic.Location = btnNewGoods.Location;
                    Point pointP1 = btnNewGoods.Location;
                    btnNewGoods.Location = pointP;
                    bntlostNet.Location = bntItemRemark.Location;
                    bntItemRemark.Location = pointP1;
                }
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    btnDealNow.ButtonText = "当  班(N)";
                }
                else
                {
                    btnDealNow.ButtonText = "交 班(N)";
                }
                btnQyj.Visible = false;

                //该行业不使用称重功能暂时将其屏蔽
                if (SysPara.Trade == PosTrade.SpecialBusiness4)
                {
                    btnWeight.Visible = false;
                    // A fixed point rather than a snapshot; it equals the invoice button's
                    // designer cell.
                    btnClose.Location = new Point(13, 331);
                    // The chain runs from its tail backwards. bntlostNet copies NewGoods' position
                    // before NewGoods moves, NewGoods copies Price's before Price moves, and so
                    // on. In the reverse order several buttons would copy a position that had
                    // already been overwritten.
                    bntlostNet.Location = btnNewGoods.Location;
                    btnNewGoods.Location = btnPrice.Location;
                    btnPrice.Location = btnChangeGoods.Location;
                    btnChangeGoods.Location = btnPickUpGoods.Location;
                    btnPickUpGoods.Location = btnOrderGoods.Location;
                    btnOrderGoods.Location = btnStorOut.Location;
                    btnStorOut.Location = btnStorIns.Location;
                    btnStorIns.Location = btnWeight.Location;
                    bntItemRemark.Visible = false;
                    btnBSFunc.Location = btnPrintInvoiceQrCode.Location;
                    btnPrintInvoiceQrCode.Visible = false;
                }
                else
                {
                    btnWeight.Visible = true;
                }

                // Again each button reads its neighbour before the neighbour moves. Example after
                // the PosMainStyle swap above: bntlostNet sits at (213,331) and bntItemRemark at
                // (113,331). btnClose goes to (213,331), bntlostNet to (113,331) and bntItemRemark
                // to the invoice cell (13,331).
                if (SysPara.Trade != PosTrade.Cateing && SysPara.Trade != PosTrade.SpecialBusiness4)
                {//该行业不使用发票
                    btnClose.Location = bntlostNet.Location;
                    bntlostNet.Location = bntItemRemark.Location;
                    bntItemRemark.Location = btnPrintInvoiceQrCode.Location;
                    btnPrintInvoiceQrCode.Visible = false;
                }

                if (SysPara.Trade == PosTrade.Cateing)
                {
                    // Puts the order memo on the back-office button's cell, which stays free
                    // because btnBSFunc is hidden at the start of this method.
                    btnPosMemo.Location = btnBSFunc.Location;
                }

                //替换断网显示文本
                if (SysPara.LostNet)
                {
                    //替换连网显示文本
                    bntlostNet.ButtonText = "联网模式(N)";
                }
                else
                {
                    //替换断网显示文本
                    bntlostNet.ButtonText = "断网模式(N)";
                }

                // Same sell-way relabelling as in FrmMore_Load; only the two listed ways change
                // the text.
                switch (FrmMain.sellWay)
                {
                    case SellWay.OutBound:
                        //替换退货显示文本
                        btnReturn.ButtonText = "商品退货(S)";
                        break;
                    case SellWay.InBound_meiye:
                        //替换退货显示文本
                        btnReturn.ButtonText = "销售商品(S)";
                        break;
                }

                // Same RetailPro relabel as in FrmMore_Load, matching btnShopOrder_Click's
                // FrmRetrive routing.
                if (SysPara.Trade == PosTrade.RetailPro)//根据行业的判断显示的名称
                {
                    //替换商城订单微型文本
                    btnShopOrder.ButtonText = "追溯查询(W)";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMore), ex);
            }
        }

        /// <summary>
        /// 操作权限控制
        /// </summary>
        private void OperGrant()
        {
            // A control is shown and enabled only if its Tag text occurs anywhere in
            // SysPara.sGrant, ignoring case. Example: with sGrant "a3A4", a button tagged "A4"
            // stays visible and one tagged "AF" is hidden and disabled. Controls with an empty
            // Tag, such as btnClose, are left alone. One grant code can cover several buttons:
            // btnSetup, btnShowItemInfo and bntDealOffQue all carry "A4", and btnReturn and
            // btnRetGoods share "AD".
            string tagKey = string.Empty;
            foreach (Control con in Controls)
            {
                tagKey = Utils.ToStringEx(con.Tag);
                if (string.IsNullOrWhiteSpace(tagKey)) continue;//该控件没有权限信息，则不设置
                if (SysPara.sGrant.ToLower().IndexOf(tagKey.ToLower()) >= 0)
                {
                    // Enabled is set along with Visible because several handlers, for example
                    // btnSaleMan_Click and btnStock_Click, return early when their button is
                    // disabled.
                    con.Visible = con.Enabled = true;
                }
                else
                {
                    con.Visible = con.Enabled = false;
                }
            }
        }

        private void btnDownLoad_Click(object sender, EventArgs e)
        {
            // Offline (SysPara.Net false) shows a message and keeps the menu open with childrenfrm
            // unchanged. Only the online path records the choice and closes.
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(this, "离线模式无法下载");
                return;
            }
            else//如果不是离线模式就跳转
            {
                childrenfrm = ChildrenFrm.DownLoad;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnUpdata_Click(object sender, EventArgs e)
        {
            // Same offline rule as btnDownLoad_Click: the message path leaves the form open and
            // records nothing.
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(this, "离线模式无法上传");
                return;
            }
            else//如果不是离线模式就跳转
            {
                childrenfrm = ChildrenFrm.Updata;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// 营业员界面
        /// </summary>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            // The Enabled guard makes a direct call to this handler, for example through
            // PerformButtonClick, respect a button that OperGrant has disabled.
            if (!btnSaleMan.Enabled) return;
            childrenfrm = ChildrenFrm.FrmSaleMan;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 库存查询界面|库存管理界面
        /// </summary>
        private void btnStock_Click(object sender, EventArgs e)
        {
            // Guarded by Enabled for the same reason as btnSaleMan_Click.
            if (!btnStock.Enabled) return;
            childrenfrm = ChildrenFrm.FrmStock;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnSaleQuery_Click(object sender, EventArgs e)
        {
            // Yields ChildrenFrm.FrmSlae, the same value as Run's "Slae" entry.
            if (!btnSaleQuery.Enabled) return;
            childrenfrm = ChildrenFrm.FrmSlae;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            // Yields ChildrenFrm.FrmSetup, the same value as Run's "Setup" entry; the button is
            // hidden and disabled when OperGrant finds no "A4" grant.
            if (!btnSetup.Enabled) return;
            childrenfrm = ChildrenFrm.FrmSetup;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bntex5_Click(object sender, EventArgs e)
        {
            // Yields ChildrenFrm.FrmVipQuery, the same value as Run's "VipQuery" entry.
            if (!bntex5.Enabled) return;
            childrenfrm = ChildrenFrm.FrmVipQuery;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        ///通过快捷键触发按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PerformButtonClick(object sender, EventArgs e)
        {
            // The map is rebuilt on every call and pairs each button with the handler the designer
            // wires to its Click. Only buttons listed here can be triggered this way.
            Dictionary<MILELOR.Cloud.POS.ControlEx.Bntex, EventHandler> actions = new Dictionary<MILELOR.Cloud.POS.ControlEx.Bntex, EventHandler>
            {
                { bntDealOffQue, bntDealOffQue_Click },
                { bntItemRemark, bntItemRemark_Click },
                { bntex2, bntex2_Click },
                { bntex5, bntex5_Click },
                { bntlostNet, bntlostNet_Click },
                { btnBSFunc, btnBSFunc_Click },
                { btnBarcode, btnBarcode_Click },
                { btnChangeGoods, btnChangeGoods_Click },
                { btnClose, btnClos_Click },
                { btnDealDown, btnDealDown_Click },
                { btnDealNow, btnDealNow_Click },
                { btnDownLoad, btnDownLoad_Click },
                { btnLabel, btnLabel_Click },
                { btnLock, btnLock_Click },
                { btnLqPublic, btnLqPublic_Click },
                { btnNewGoods, btnNewGoods_Click },
                { btnOpenMgr, btnOpenMgr_Click },
                { btnOrderGoods, btnOrderGoods_Click },
                { btnPanDian, btnPanDian_Click },
                { btnPickUpGoods, btnPickUpGoods_Click },
                { btnPrice, btnPrice_Click },
                { btnPrintInvoiceQrCode, btnPrintInvoiceQrCode_Click },
                { btnReSale, btnReSale_Click },
                { btnRetGoods, btnRetGoods_Click },
                { btnReturn, btnReturn_Click },
                { btnSaleMan, btnSaleMan_Click },
                { btnSaleQuery, btnSaleQuery_Click },
                { btnScoreExchange, btnScoreExchange_Click },
                { btnSetup, btnSetup_Click },
                { btnShopOrder, btnShopOrder_Click },
                { btnShowItemInfo, btnShowItemInfo_Click },
                { btnStock, btnStock_Click },
                { btnStorIns, btnStorIns_Click },
                { btnStorOut, bntStorOut_Click },
                { btnUpdata, btnUpdata_Click },
                { btnVipInfoDalnenia, btnVipInfoDalnenia_Click },
                { btnWeight, btnWeight_Click },
            };

            // Nothing happens when focus is on no control or on a control that is not a Bntex.
            Control activeControl = this.ActiveControl;
            if (activeControl == null) return;
            // Check if the active control is a Button
            if (!(activeControl is MILELOR.Cloud.POS.ControlEx.Bntex)) return;
            MILELOR.Cloud.POS.ControlEx.Bntex currentButton = activeControl as MILELOR.Cloud.POS.ControlEx.Bntex;

            foreach (var action in actions)
            {
                // Matching is by Name. The designer gives each button a Name equal to its field
                // name, so each button matches only its own entry, and the first match ends the
                // loop.
                if (action.Key.Name == currentButton.Name)
                {
                    action.Value(sender, e);
                    break;
                }
            }
        }

        private void FrmMore_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The modifiers become three flags that must equal a ShutItem's Alt, Ctrl and
                // Shift exactly. Example: for Ctrl+N, e.Modifiers is Control alone, so none of the
                // combination tests match and the branch below sets only ctrl. Run then looks up
                // ctrl=true, alt=false, shift=false and key 78 (Keys.N).
                bool alt = false;
                bool ctrl = false;
                bool shift = false;

                // 根据修饰键的组合来设置对应的标志位
                if (e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt))
                {
                    ctrl = true;
                    alt = true;
                    shift = true;
                }
                else if (e.Modifiers == (Keys.Control | Keys.Alt))
                {
                    ctrl = true;
                    alt = true;
                }
                else if (e.Modifiers == (Keys.Control | Keys.Shift))
                {
                    ctrl = true;
                    shift = true;
                }
                // This test is separate from the chain above. For every state other than
                // Shift+Alt, the else branch compares Control.ModifierKeys for equality, so only a
                // single modifier held alone sets its flag. Combined modifiers were already
                // handled above and are not changed here.
                if (e.Modifiers == (Keys.Shift | Keys.Alt))
                {
                    alt = true;
                    shift = true;
                }
                else
                {
                    if (Control.ModifierKeys == Keys.Control)
                    {
                        ctrl = true;
                    }
                    else if (Control.ModifierKeys == Keys.Alt)
                    {
                        alt = true;
                    }
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        shift = true;
                    }
                }
                // 根据按下的键执行对应的操作
                switch (e.KeyCode)
                {
                    // Every key in this list, with its modifier flags, is handed to Run. Whether
                    // it does anything depends only on whether Shutlist has an entry for that
                    // exact combination.
                    case Keys.Tab:
                    case Keys.Return:
                    case Keys.Escape:
                    case Keys.Prior:// 向上翻页
                    case Keys.Next:// 向下翻页
                    case Keys.Home:// Home键 
                    case Keys.Up: // 上键盘                        
                    case Keys.Down:// 下键盘                                               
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
                    case Keys.OemMinus: // 减号
                    case Keys.OemQuestion: // 斜线号
                        // e.KeyCode is the numeric key code, matched against ShutItem.KeyValue.
                        // Keys not listed in these cases never reach the shortcut lookup.
                        Run(alt, ctrl, shift, (int)e.KeyCode, sender, e);
                        break;
                    default:

                        if (e.KeyCode == Keys.Escape) // 返回
                        {
                            this.Close();
                            return;
                        }
                        else if (e.KeyCode == Keys.Down)
                        {
                            // SendKeys.Send queues a simulated keystroke to the active window;
                            // "{Tab}" moves focus forward.
                            SendKeys.Send("{Tab}");
                            return;
                        }
                        else if (e.KeyCode == Keys.Up)
                        {
                            SendKeys.Send("{BackSpace}");
                            return;
                        }
                        break;
                }
            }
            catch (Exception x)
            {
                Log.WriteLog(typeof(FrmMore), x);
            }
        }
        /// <summary>
        /// 执行快捷键
        /// </summary>
        /// <param name="alt"></param>
        /// <param name="ctrl"></param>
        /// <param name="shift"></param>
        /// <param name="shutKey"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Run(bool alt, bool ctrl, bool shift, int shutKey, object sender, KeyEventArgs e)
        {
            // Exceptions go back to FrmMore_KeyDown, whose catch logs them.
            try
            {
                // Find returns the first item whose four fields all match. If Shutlist has
                // duplicate combinations, the earlier item wins; if nothing matches, nothing
                // happens.
                ShutItem shut = Shutlist.Find(p => p.Alt == alt && p.Ctrl == ctrl && p.Shift == shift && p.KeyValue == shutKey);
                if (shut != null)
                {
                    // A recognised Use string sets childrenfrm. An unrecognised one leaves
                    // childrenfrm as it was, but the DialogResult assignment after the switch
                    // still runs.
                    switch (shut.Use)
                    {
                        case "NetControl":
                            // Toggles the network mode through the button handler, passing null
                            // sender and args, which bntlostNet_Click does not read.
                            bntlostNet_Click(null, null);
                            break;
                        case "PrintInvoinceQrCode":
                            childrenfrm = ChildrenFrm.PrintInvoinceQrCode;
                            break;
                        case "VipInfoDalneNia":
                            childrenfrm = ChildrenFrm.VipInfoDalneNia;
                            break;
                        case "BSFunc":
                            childrenfrm = ChildrenFrm.BSFunc;
                            break;
                        case "ReSale":
                            childrenfrm = ChildrenFrm.ResetSale;
                            break;
                        case "SaleManY":
                            childrenfrm = ChildrenFrm.FrmSaleMan;
                            break;
                        case "OpenMoenyBox":
                            childrenfrm = ChildrenFrm.OpenMoenyBox;
                            break;
                        case "DealNow":
                            childrenfrm = ChildrenFrm.DealNow;
                            // Same rule as btnDealNow_Click: DealNow when no shift is open,
                            // DealOff otherwise.
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                childrenfrm = ChildrenFrm.DealNow;//未当班则进入当班页面
                            else
                                childrenfrm = ChildrenFrm.DealOff; //已当班则进入交班页面
                            break;
                        case "Return":
                            childrenfrm = ChildrenFrm.FrmReturn;
                            break;
                        case "ReturnGoods":
                            childrenfrm = ChildrenFrm.FrmReturnGoods;
                            break;
                        case "Stock":
                            childrenfrm = ChildrenFrm.FrmStock;
                            break;
                        case "Slae":
                            childrenfrm = ChildrenFrm.FrmSlae;
                            break;
                        case "VipQuery":
                            childrenfrm = ChildrenFrm.FrmVipQuery;
                            break;
                        case "Updata":
                            childrenfrm = ChildrenFrm.Updata;
                            break;
                        case "DownLoad":
                            childrenfrm = ChildrenFrm.DownLoad;
                            break;
                        case "Setup":
                            childrenfrm = ChildrenFrm.FrmSetup;
                            break;
                        case "Lock":
                            childrenfrm = ChildrenFrm.FrmLock;
                            break;
                        case "ScoeExchange":
                            childrenfrm = ChildrenFrm.ScoeExchange;
                            break;
                        case "ShopOrder":
                            // Same trade routing as btnShopOrder_Click.
                            if (SysPara.Trade == PosTrade.RetailPro)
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
                        case "NewGoods":
                            childrenfrm = ChildrenFrm.FrmNewGoods;
                            break;
                        case "DealDown":
                            childrenfrm = ChildrenFrm.DealDown;
                            break;
                        case "AddReMark":
                            childrenfrm = ChildrenFrm.AddReMark;//订单备注
                            break;
                    }

                    // Setting DialogResult on a form shown with ShowDialog closes it, so a matched
                    // shortcut ends the menu without calling Close.
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        //控制菜单功能执行控制
        /// <summary>
        /// 菜单功能快捷键操作事件(废弃)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMore_KeyDown_bak(object sender, KeyEventArgs e)
        {
            // Escape closes the form. Down and Up send Tab and BackSpace keystrokes to move
            // through the controls.
            if (e.KeyCode == Keys.Escape)//esc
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
            // The shortcuts are hard-coded by key. Ctrl+N toggles the network, Ctrl+R, Ctrl+D and
            // Ctrl+Q choose invoice printing, the member screen and back-office functions, and
            // Ctrl+O and Ctrl+P do nothing. This branch never sets DialogResult.
            if (Control.ModifierKeys == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        bntlostNet_Click(null, null);
                        break;
                    case Keys.R:
                        childrenfrm = ChildrenFrm.PrintInvoinceQrCode;
                        break;
                    case Keys.D:
                        childrenfrm = ChildrenFrm.VipInfoDalneNia;
                        break;
                    case Keys.Q:
                        childrenfrm = ChildrenFrm.BSFunc;
                        break;
                    case Keys.O:
                        break;
                    case Keys.P:
                        break;
                }
            }
            else if (Control.ModifierKeys == Keys.Alt)
            {
                switch (e.KeyCode)
                {
                    case Keys.R:
                        childrenfrm = ChildrenFrm.ResetSale;
                        break;
                    case Keys.Y:
                        childrenfrm = ChildrenFrm.FrmSaleMan;
                        break;
                    case Keys.X:
                        childrenfrm = ChildrenFrm.OpenMoenyBox;
                        break;
                    case Keys.N:
                        childrenfrm = ChildrenFrm.DealNow;
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))//未当班
                            childrenfrm = ChildrenFrm.DealNow;//则进入当班页面
                        else
                            childrenfrm = ChildrenFrm.DealOff;//已当班进入交班页面
                        break;
                    case Keys.S:
                        childrenfrm = ChildrenFrm.FrmReturn;
                        break;
                    case Keys.M:
                        childrenfrm = ChildrenFrm.FrmReturnGoods;
                        break;
                    case Keys.T:
                        childrenfrm = ChildrenFrm.FrmStock;
                        break;
                    case Keys.Q:
                        childrenfrm = ChildrenFrm.FrmSlae;
                        break;
                    case Keys.V:
                        childrenfrm = ChildrenFrm.FrmVipQuery;
                        break;
                    case Keys.U:
                        childrenfrm = ChildrenFrm.Updata;
                        break;
                    case Keys.D:
                        childrenfrm = ChildrenFrm.DownLoad;
                        break;
                    case Keys.H:
                        childrenfrm = ChildrenFrm.FrmSetup;
                        break;
                    case Keys.L:
                        childrenfrm = ChildrenFrm.FrmLock;
                        break;
                    case Keys.K:
                        childrenfrm = ChildrenFrm.ScoeExchange;
                        break;
                    case Keys.W:
                        if (SysPara.Trade == PosTrade.RetailPro)
                            childrenfrm = ChildrenFrm.FrmRetrive;
                        else
                            childrenfrm = ChildrenFrm.ShopOrder;
                        break;
                    case Keys.PageUp://客户订货
                        childrenfrm = ChildrenFrm.FrmOrderGoods;
                        break;
                    case Keys.B://商品取货
                        childrenfrm = ChildrenFrm.FrmVipStorOut;
                        break;
                    case Keys.O://商品暂存
                        childrenfrm = ChildrenFrm.FrmVipStorIns;
                        break;
                    case Keys.PageDown://客户取货
                        childrenfrm = ChildrenFrm.FrmPickUpGoods;
                        break;
                    case Keys.Insert://新建商品
                        childrenfrm = ChildrenFrm.FrmNewGoods;
                        break;
                    case Keys.Divide://远程交班
                        childrenfrm = ChildrenFrm.DealDown;
                        break;
                }
                // Runs after the Alt switch for any key, including keys with no case, so Alt with
                // an unlisted key still returns OK with childrenfrm unchanged.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 重新开单界面
        /// </summary>
        private void btnReSale_Click(object sender, EventArgs e)
        {

            // Same value as Run's "ReSale" entry. This handler has no Enabled guard.
            childrenfrm = ChildrenFrm.ResetSale;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// "当班"按钮点击事件
        /// </summary>
        private void btnDealNow_Click(object sender, EventArgs e)
        {
            // The form is hidden first. Both branches then close it with DialogResult OK and
            // differ only in DealNow versus DealOff.
            this.Hide();
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))//未当班
            {
                childrenfrm = ChildrenFrm.DealNow;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else//已当班进入交班页面
            {
                childrenfrm = ChildrenFrm.DealOff;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// 按单退货
        /// </summary>
        private void btnRetGoods_Click(object sender, EventArgs e)
        {
            // Return by receipt needs an open shift. Without one, a message is shown and the menu
            // stays open; the Enabled guard applies only once a shift exists.
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))//未当班
            {
                MessageBoxEx.Show(this, "还未当班，不能按单退货！");
            }
            else
            {
                if (!btnRetGoods.Enabled) return;
                childrenfrm = ChildrenFrm.FrmReturnGoods;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }

        }

        /// <summary>
        /// 锁定界面
        /// </summary>
        private void btnLock_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmLock;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 商品退货界面
        /// </summary>
        private void btnReturn_Click(object sender, EventArgs e)
        {
            if (!btnReturn.Enabled) return;
            childrenfrm = ChildrenFrm.FrmReturn;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private Point GetBtnPoint(MILELOR.Cloud.POS.ControlEx.Bntex btn)
        {
            // Builds a new Point from the current X and Y, so the caller holds a value that later
            // moves do not change.
            return new Point(btn.Location.X, btn.Location.Y);
        }

        #region 事件
        /// <summary>
        /// 开钱箱
        /// </summary>
        private void bntex2_Click(object sender, EventArgs e)
        {
            // Opening the cash drawer is not done here; the form only returns
            // ChildrenFrm.OpenMoenyBox.
            childrenfrm = ChildrenFrm.OpenMoenyBox;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnOpenMgr_Click(object sender, EventArgs e)
        {
            // Returns ChildrenFrm.OpenMgr. Run has no Use string that yields this value.
            childrenfrm = ChildrenFrm.OpenMgr;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FrmMore_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        #endregion

        private void btnScoreExchange_Click(object sender, EventArgs e)
        {
            // Same open-shift requirement as btnRetGoods_Click, with its own message.
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))//未当班
            {
                MessageBoxEx.Show(this, "还未当班，不能积分兑换！");
            }
            else
            {
                if (!btnScoreExchange.Enabled) return;
                childrenfrm = ChildrenFrm.ScoeExchange;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void btnShowItemInfo_Click(object sender, EventArgs e)
        {
            // Returns ChildrenFrm.BiItemInfo. Run has no Use string that yields this value.
            childrenfrm = ChildrenFrm.BiItemInfo;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnShopOrder_Click(object sender, EventArgs e)
        {
            // RetailPro relabels this button in FrmMore_Load, and here it is routed to FrmRetrive;
            // other trades get ShopOrder.
            if (SysPara.Trade == PosTrade.RetailPro)
                childrenfrm = ChildrenFrm.FrmRetrive;
            else
                childrenfrm = ChildrenFrm.ShopOrder;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnPanDian_Click(object sender, EventArgs e)
        {
            // Same value as no Run entry; only the button or PerformButtonClick yields
            // ChildrenFrm.PanDian.
            childrenfrm = ChildrenFrm.PanDian;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnBarcode_Click(object sender, EventArgs e)
        {
            // Returns ChildrenFrm.Barcode for the barcode design and print screen.
            childrenfrm = ChildrenFrm.Barcode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnLabel_Click(object sender, EventArgs e)
        {
            // Returns ChildrenFrm.LabelCode for label design and printing.
            childrenfrm = ChildrenFrm.LabelCode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnWeight_Click(object sender, EventArgs e)
        {
            // btnWeight is hidden for SpecialBusiness4 in FrmMore_Load, so in that trade this
            // value is reached only by calling the handler directly.
            childrenfrm = ChildrenFrm.Weight;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bntDealOffQue_Click(object sender, EventArgs e)
        {
            // Tagged "A4" in the designer, so OperGrant shows or hides it together with btnSetup
            // and btnShowItemInfo.
            childrenfrm = ChildrenFrm.DealOffQuery;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// vip商品暂存
        /// </summary>
        private void btnStorIns_Click(object sender, EventArgs e)
        {
            // Same value as Run's "VipStorIns" entry.
            childrenfrm = ChildrenFrm.FrmVipStorIns;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// vip商品取货
        /// </summary>
        private void bntStorOut_Click(object sender, EventArgs e)
        {
            // Same value as Run's "VipStorOut" entry.
            childrenfrm = ChildrenFrm.FrmVipStorOut;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 客户订货
        /// </summary>
        private void btnOrderGoods_Click(object sender, EventArgs e)
        {
            // Same value as Run's "OrderGoods" entry.
            childrenfrm = ChildrenFrm.FrmOrderGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 客户取货
        /// </summary>
        private void btnPickUpGoods_Click(object sender, EventArgs e)
        {
            // Same value as Run's "PickUpGoods" entry.
            childrenfrm = ChildrenFrm.FrmPickUpGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 客户换购
        /// </summary>
        private void btnChangeGoods_Click(object sender, EventArgs e)
        {
            // Returns ChildrenFrm.FrmChangeGoods. Run has no Use string that yields this value.
            childrenfrm = ChildrenFrm.FrmChangeGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnPrice_Click(object sender, EventArgs e)
        {
            // In practice mode, a message is shown and the menu stays open with childrenfrm
            // unchanged.
            if (SysPara.IsExercisePay)//如果是练习模式的话抛出弹出框
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！"); return;
            }
            childrenfrm = ChildrenFrm.FrmChangePrice;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnLqPublic_Click(object sender, EventArgs e)
        {
            // btnLqPublic is hidden in FrmMore_Load, so this value is reached only by calling the
            // handler directly.
            childrenfrm = ChildrenFrm.FrmLqPublic;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnNewGoods_Click(object sender, EventArgs e)
        {
            // Same value as Run's "NewGoods" entry.
            childrenfrm = ChildrenFrm.FrmNewGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 断网模式
        /// </summary>
        private void bntlostNet_Click(object sender, EventArgs e)
        {
            // The switch goes ahead only when the event returns true. With no subscriber, isnet is
            // null and the click does nothing. With several subscribers, Invoke returns the last
            // handler's result.
            bool? isnet = ManualNetstate?.Invoke();
            if (isnet == true)
            {
                // The direction comes from the label. Example: FrmMore_Load set "联网模式(N)" because
                // LostNet was true, so this branch clears LostNet and relabels the button
                // "断网模式(N)". childrenfrm is not set, so the form closes with OK and childrenfrm as
                // it was.
                if (bntlostNet.ButtonText.Contains("联网"))
                {
                    SysPara.Net = false;
                    SysPara.LostNet = false;
                    bntlostNet.ButtonText = "断网模式(N)";
                }
                else
                {
                    SysPara.LostNet = true;
                    SysPara.Net = false;
                    bntlostNet.ButtonText = "联网模式(N)";
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// 单品备注
        /// </summary>
        private void bntItemRemark_Click(object sender, EventArgs e)
        {
            // Returns ChildrenFrm.FrmItemRemark. Run has no Use string that yields this value.
            childrenfrm = ChildrenFrm.FrmItemRemark;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 远程交班
        /// </summary>
        private void btnDealDown_Click(object sender, EventArgs e)
        {
            // Same value as Run's "DealDown" entry.
            childrenfrm = ChildrenFrm.DealDown;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnPrintInvoiceQrCode_Click(object sender, EventArgs e)
        {
            // Same value as Run's "PrintInvoinceQrCode" entry.
            childrenfrm = ChildrenFrm.PrintInvoinceQrCode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnVipInfoDalnenia_Click(object sender, EventArgs e)
        {
            // The button is visible only when BizSystem.IsEnableDalneNiaApi returned true in
            // FrmMore_Load.
            childrenfrm = ChildrenFrm.VipInfoDalneNia;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnBSFunc_Click(object sender, EventArgs e)
        {
            // btnBSFunc is hidden in FrmMore_Load; Run's "BSFunc" entry yields the same value from
            // the keyboard.
            childrenfrm = ChildrenFrm.BSFunc;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnQyj_Click(object sender, EventArgs e)
        {
            // btnQyj is hidden in FrmMore_Load, and Run has no Use string for ChildrenFrm.Qyj.
            childrenfrm = ChildrenFrm.Qyj;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        /// <summary>
        /// 订单备注
        /// </summary>
        private void btnPosMemo_Click(object sender, EventArgs e)
        {
            // Same value as Run's "AddReMark" entry.
            childrenfrm = ChildrenFrm.AddReMark;//订单备注
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
