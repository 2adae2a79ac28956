/*
 * Runs a menu dialog for the POS. Each button click or hotkey records one action in the public
 * childrenfrm field and then closes the form with DialogResult.OK, so whoever showed the form can
 * read that field afterwards. On Load, some captions change to match the current state: whether a
 * shift number exists (SysPara.DealNo), the trade type (SysPara.Trade) and the current sell way. A
 * few actions are refused while no shift is open, and price change is refused in practice mode. In
 * those cases a message is shown, and the dialog stays open with no choice recorded.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Controller;
using MILELOR.Cloud.Service;
using System;
using System.Windows.Forms;

using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Net.Sockets;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Pay;
using WindowsInput;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS.FrmOpertion
{
    public partial class FrmNewMore : FrmBase
    {
        /// <summary>
        /// Starts as CloseFrm. Escape and the close button leave it unchanged and close without
        /// setting OK, so a caller can tell "no action" apart from a real choice.
        /// </summary>
        public EnumChildrenFrm childrenfrm = EnumChildrenFrm.CloseFrm;

        public FrmNewMore()
        {
            // Builds the buttons and wires every click handler, plus the Load, KeyDown and
            // FormClosing handlers.
            InitializeComponent();
        }

        /// <summary>
        /// 激活商城
        /// </summary>
        public Boolean IsActivateShop { get; set; }
        #region 事件
        private void btnClos_Click(object sender, EventArgs e)
        {
            // Closes with no choice; childrenfrm keeps whatever value it already had.
            this.Close();
        }

        /// <summary>
        /// Every selection path ends here after setting childrenfrm. DialogResult is set before
        /// Close so the form ends as OK rather than as a plain close. childrenfrm must therefore be
        /// assigned before this call.
        /// </summary>
        public void DialogResult_OK()
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnStock_Click(object sender, EventArgs e)
        {
            // A disabled button records nothing, and the dialog stays open.
            if (!btnStock.Enabled) { return; }
            this.childrenfrm = EnumChildrenFrm.StockQueryFrm;
            DialogResult_OK();
        }

        private void btnSaleQuery_Click(object sender, EventArgs e)
        {
            if (!btnSaleQuery.Enabled) { return; }
            this.childrenfrm = EnumChildrenFrm.SaleQueryFrm;
            DialogResult_OK();
        }

        /// <summary>
        /// Wired to btnVipQuery in InitializeComponent, despite its name.
        /// </summary>
        private void bntex5_Click(object sender, EventArgs e)
        {
            if (!btnVipQuery.Enabled) { return; }
            this.childrenfrm = EnumChildrenFrm.VipQueryFrm;
            DialogResult_OK();
        }

        /// <summary>
        /// Hotkeys set the choice directly, without the Enabled checks that the button handlers
        /// make. M and "/" repeat the buttons' open-shift or practice-mode refusal.
        /// </summary>
        private void FrmMore_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape returns before the switch, so it never reaches DialogResult_OK.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
                return;
            }
            else if (e.KeyCode == Keys.Down)
            {
                // Down moves focus forward by sending a Tab keystroke, then returns without making
                // a choice.
                SendKeys.Send("{Tab}");
                return;
            }
            else if (e.KeyCode == Keys.Up)
            {
                // Up sends a BackSpace keystroke and also returns before the switch.
                SendKeys.Send("{BackSpace}");
                return;
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.R://重开单
                        this.childrenfrm = EnumChildrenFrm.ReSale;
                        break;
                    case Keys.Y://营业员
                        this.childrenfrm = EnumChildrenFrm.OperatorFrm;
                        break;
                    case Keys.X://开钱箱
                        this.childrenfrm = EnumChildrenFrm.CashBox;
                        break;
                    // The first assignment is always overwritten by the test below. It uses the
                    // same rule as btnDealNow_Click: no shift number gives DealNow, an existing
                    // one gives DealOff.
                    case Keys.N:
                        this.childrenfrm = EnumChildrenFrm.DealNow;

                        if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                            this.childrenfrm = EnumChildrenFrm.DealNow;
                        else
                            this.childrenfrm = EnumChildrenFrm.DealOff;
                        break;
                    case Keys.S:
                        this.childrenfrm = EnumChildrenFrm.ReturnGoods;
                        break;
                    case Keys.M:
                        // The same check as btnRetGoods_Click. The return skips DialogResult_OK,
                        // so the form stays open after the message.
                        if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                        {
                            MessageBoxEx.Show(this, "还未当班，不能按单退货！", "", false);
                            return;
                        }
                        this.childrenfrm = EnumChildrenFrm.RetGoods;
                        break;
                    case Keys.T:
                        this.childrenfrm = EnumChildrenFrm.StockQueryFrm;
                        break;
                    case Keys.Q:
                        this.childrenfrm = EnumChildrenFrm.SaleQueryFrm;
                        break;
                    case Keys.V:
                        this.childrenfrm = EnumChildrenFrm.VipQueryFrm;
                        break;
                    case Keys.U:
                        this.childrenfrm = EnumChildrenFrm.UpdatePass;
                        break;
                    case Keys.D:
                        this.childrenfrm = EnumChildrenFrm.DownLoad;
                        break;
                    case Keys.H:
                        this.childrenfrm = EnumChildrenFrm.SetupFrm;
                        break;
                    case Keys.L:
                        this.childrenfrm = EnumChildrenFrm.PosLock;
                        break;
                    case Keys.K:
                        this.childrenfrm = EnumChildrenFrm.ScoreExchange;
                        break;
                    case Keys.W:
                        // Mirrors btnShopOrder_Click. The MallUnPicker trade goes to the tracing
                        // query; every other trade goes to the shop order query.
                        if (SysPara.Trade == PosTrade.MallUnPicker)
                            this.childrenfrm = EnumChildrenFrm.FrmShoppingQuery;//商品追溯
                        else
                            this.childrenfrm = EnumChildrenFrm.FrmShopOrder;//商城订单查询
                        break;
                    // PageUp matches the Alt+PageUp tooltip on btnOrderGoods.
                    case Keys.PageUp:
                    case Keys.Up:
                        this.childrenfrm = EnumChildrenFrm.OrderGoods;
                        break;
                    case Keys.B:
                        this.childrenfrm = EnumChildrenFrm.StorOut;
                        break;
                    case Keys.O:
                        this.childrenfrm = EnumChildrenFrm.StorIns;
                        break;
                    // PageDown matches the Alt+PageDown tooltip on btnPickUpGoods.
                    case Keys.PageDown:
                    case Keys.Down:
                        this.childrenfrm = EnumChildrenFrm.PickUpGoods;
                        break;
                    case Keys.E:
                        this.childrenfrm = EnumChildrenFrm.Barcode;
                        break;
                    case Keys.P:
                        this.childrenfrm = EnumChildrenFrm.OpenMgr;
                        break;
                    case Keys.F:
                        this.childrenfrm = EnumChildrenFrm.Label;
                        break;
                    case Keys.I:
                        this.childrenfrm = EnumChildrenFrm.ShowInfo;
                        break;
                    case Keys.J:
                        this.childrenfrm = EnumChildrenFrm.DealOffQue;
                        break;
                    case Keys.C:
                        this.childrenfrm = EnumChildrenFrm.CheckWork;
                        break;
                    case Keys.G:
                        this.childrenfrm = EnumChildrenFrm.Weight;
                        break;
                    case Keys.A:
                        this.childrenfrm = EnumChildrenFrm.ChangeGoods;//客户换购
                        break;
                    // Divide is the numeric keypad slash and OemQuestion is the main keyboard
                    // slash, so either key reaches the price action.
                    case Keys.Divide:
                    case Keys.OemQuestion:
                        if (SysPara.IsExercisePay)
                        {
                            MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                            return;
                        }
                        this.childrenfrm = EnumChildrenFrm.Price;
                        break;
                    // D1 and D2 are the top-row digit keys; keypad digits have their own key codes
                    // and fall to default.
                    case Keys.D1:
                        this.childrenfrm = EnumChildrenFrm.LqPublic;
                        break;
                    case Keys.D2:
                        this.childrenfrm = EnumChildrenFrm.Remark;
                        break;
                    case Keys.F4:
                        this.childrenfrm = EnumChildrenFrm.DisCount;
                        break;
                    default:
                        break;
                }
                // Every key that leaves the switch by break closes the dialog with OK. A key with no case
                // leaves childrenfrm at its current value, which is CloseFrm unless set earlier.
                DialogResult_OK();
            }
        }
        private void btnReSale_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.ReSale;
            DialogResult_OK();
        }

        private void btnDealNow_Click(object sender, EventArgs e)
        {
            // The form is hidden first, so it disappears before the choice is made and the dialog
            // closes.
            this.Hide();
            // An empty or whitespace DealNo means no shift is open, so the shift-start action is
            // chosen; otherwise the shift-end action is chosen.
            if (String.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                this.childrenfrm = EnumChildrenFrm.DealNow;
            }
            else
            {
                this.childrenfrm = EnumChildrenFrm.DealOff;
            }
            DialogResult_OK();
        }

        private void btnRetGoods_Click(object sender, EventArgs e)
        {
            // The shift check runs before the Enabled check, so the message appears even when the
            // button is disabled.
            if (String.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不能按单退货！", "", false);
                return;
            }
            if (!btnRetGoods.Enabled) { return; }
            this.childrenfrm = EnumChildrenFrm.RetGoods;
            DialogResult_OK();
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.PosLock;
            DialogResult_OK();
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            if (!btnReturn.Enabled) { return; }
            this.childrenfrm = EnumChildrenFrm.ReturnGoods; //商品退货
            DialogResult_OK();
        }

        /// <summary>
        /// Adjusts captions and layout only; it chooses nothing.
        /// </summary>
        private void FrmMore_Load(object sender, EventArgs e)
        {
            try
            {
                // The caption follows the same DealNo test as btnDealNow_Click, so the label names
                // the action a click will choose.
                if (String.IsNullOrWhiteSpace(SysPara.DealNo)) btnDealNow.ButtonText = "当  班(N)";
                else btnDealNow.ButtonText = "交 班(N)";
                // For the Cpy trade, btnWeight is hidden and a chain of buttons each moves into
                // the next one's slot, closing the gap. Traced: btnClose moves to (234,294),
                // btnPrice to (123,294), btnChangeGoods to (14,294), btnPickUpGoods to (456,238),
                // btnOrderGoods to (345,238), btnStorOut to (234,238) and btnStorIns to
                // btnWeight's (123,238). Each line reads a location before that button is moved,
                // so reordering these lines would copy positions that have already changed.
                if (SysPara.Trade == PosTrade.Cpy)
                {
                    btnWeight.Visible = false;    //条码标签秤设置
                    //1
                    btnClose.Location = btnPrice.Location;
                    //5
                    btnPrice.Location = btnChangeGoods.Location;
                    //4
                    btnChangeGoods.Location = btnPickUpGoods.Location;
                    //3
                    btnPickUpGoods.Location = btnOrderGoods.Location;
                    //2
                    btnOrderGoods.Location = btnStorOut.Location;

                    //6
                    btnStorOut.Location = btnStorIns.Location;
                    //7
                    btnStorIns.Location = btnWeight.Location;
                }
                else
                    btnWeight.Visible = true;    //条码标签秤设置

                // Only ReturnSale and GoodsSale change the caption; any other sell way keeps the
                // designer text.
                switch (ShoppingCatController.GetSellWay())
                {
                    case SellWay.ReturnSale: btnReturn.ButtonText = "商品退货(S)"; break;
                    case SellWay.GoodsSale: btnReturn.ButtonText = "销售商品(S)"; break;
                }

                // Matches the branch in btnShopOrder_Click, so the caption names the query a click
                // opens.
                if (SysPara.Trade == PosTrade.MallUnPicker)
                {
                    btnShopOrder.ButtonText = "追溯查询(W)";
                }
            }
            catch (Exception ex)
            {
                // A failure here is only logged. The form still opens with whatever captions were
                // set before the exception.
                Log.WriteLog(typeof(FrmMore), ex);
            }
        }

        /// <summary>
        /// 操作权限
        /// </summary>
        void OperGrant()
        {
            // tag is reused for each control; an empty tag skips the control, leaving its Enabled
            // and Visible as they were.
            string tag = string.Empty;
            foreach (Control ctr in Controls)
            {
                tag = Utils.ToStringEx(ctr.Tag);
                if (String.IsNullOrWhiteSpace(tag)) { continue; }
                // Case-insensitive substring test against the grant string. For example, Tag "A4"
                // with sGrant "a3a4a5" gives index 2, so the control is shown and enabled. A tag
                // absent from the string hides and disables the control.
                if (SysPara.sGrant.ToLower().IndexOf(tag.ToLower()) >= 0)
                {
                    ctr.Enabled = ctr.Visible = true;
                }
                else
                {
                    ctr.Enabled = ctr.Visible = false;
                }
            }
        }

        /// <summary>
        /// 下载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownLoad_Click(object sender, EventArgs e)
        {
            // Records DownLoad, the same choice as the D hotkey.
            this.childrenfrm = EnumChildrenFrm.DownLoad;
            DialogResult_OK();
        }

        /// <summary>
        /// 上传数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpdata_Click(object sender, EventArgs e)
        {
            // Records UpdatePass, the same choice as the U hotkey.
            this.childrenfrm = EnumChildrenFrm.UpdatePass;
            DialogResult_OK();
        }

        /// <summary>
        /// 开钱箱
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenMoenyBox_Click(object sender, EventArgs e)
        {
            // Records CashBox, the same choice as the X hotkey.
            this.childrenfrm = EnumChildrenFrm.CashBox;
            DialogResult_OK();
        }

        /// <summary>
        /// 进入后台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenMgr_Click(object sender, EventArgs e)
        {
            // Records OpenMgr, the same choice as the P hotkey.
            this.childrenfrm = EnumChildrenFrm.OpenMgr;
            DialogResult_OK();
        }
        #endregion
        /// <summary>
        /// Nothing runs on closing, so childrenfrm and DialogResult keep the values set before
        /// Close.
        /// </summary>
        private void FrmMore_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnScoreExchange_Click(object sender, EventArgs e)
        {
            // Score exchange is refused without an open shift. The message is shown and the dialog
            // stays open.
            if (String.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不能积分兑换！", "", false);
                return;
            }
            if (!btnScoreExchange.Enabled) { return; }

            this.childrenfrm = EnumChildrenFrm.ScoreExchange;
            DialogResult_OK();
        }

        private void btnShowItemInfo_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.ShowInfo;
            DialogResult_OK();
        }

        private void btnShopOrder_Click(object sender, EventArgs e)
        {
            // Chooses the same target as the W hotkey for the current trade type.
            if (SysPara.Trade == PosTrade.MallUnPicker)
                this.childrenfrm = EnumChildrenFrm.FrmShoppingQuery;//商品追溯
            else
                this.childrenfrm = EnumChildrenFrm.FrmShopOrder;//商城订单查询
            DialogResult_OK();
        }

        private void btnPanDian_Click(object sender, EventArgs e)
        {
            // Records CheckWork, the same choice as the C hotkey.
            this.childrenfrm = EnumChildrenFrm.CheckWork;
            DialogResult_OK();
        }

        private void btnBarcode_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.Barcode;
            DialogResult_OK();
        }

        private void btnLabel_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.Label;
            DialogResult_OK();
        }

        private void btnWeight_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.Weight;
            DialogResult_OK();
        }

        private void bntDealOffQue_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.DealOffQue;
            DialogResult_OK();
        }

        private void btnStorIns_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.StorIns;
            DialogResult_OK();
        }

        private void bntStorOut_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.StorOut;
            DialogResult_OK();
        }

        private void btnOrderGoods_Click(object sender, EventArgs e)
        {
            // Records OrderGoods, the same choice as PageUp.
            this.childrenfrm = EnumChildrenFrm.OrderGoods;
            DialogResult_OK();
        }

        private void btnPickUpGoods_Click(object sender, EventArgs e)
        {
            // Records PickUpGoods, the same choice as PageDown.
            this.childrenfrm = EnumChildrenFrm.PickUpGoods;
            DialogResult_OK();
        }

        private void btnChangeGoods_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.ChangeGoods;
            DialogResult_OK();
        }

        private void btnPrice_Click(object sender, EventArgs e)
        {
            // Price changes are refused in practice mode, and the dialog stays open. The "/"
            // hotkey makes the same check.
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                return;
            }
            // Reached only outside practice mode.
            this.childrenfrm = EnumChildrenFrm.Price;
            DialogResult_OK();
        }

        private void btnLqPublic_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.LqPublic;
            DialogResult_OK();
        }

        private void btnRemark_Click(object sender, EventArgs e)
        {
            this.childrenfrm = EnumChildrenFrm.Remark;
            DialogResult_OK();
        }

        private void btnDisCount_Click(object sender, EventArgs e)
        {
            // Records DisCount, the same choice as the F4 hotkey.
            this.childrenfrm = EnumChildrenFrm.DisCount;
            DialogResult_OK();
            
        }

        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            // Guard on the button's own Enabled state; the Y hotkey records OperatorFrm without
            // it.
            if (!btnSaleMan.Enabled) { return; }
            this.childrenfrm = EnumChildrenFrm.OperatorFrm;
            DialogResult_OK();
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            // Guard on the button's own Enabled state; the H hotkey records SetupFrm without it.
            if (!btnSetup.Enabled) { return; }
            this.childrenfrm = EnumChildrenFrm.SetupFrm;
            DialogResult_OK();
        }


    }
}
