/*
 * Shows a grid of function buttons and returns the user's choice to whoever opened it. It never
 * performs the chosen action itself. Each click handler or Alt shortcut stores a ChildrenFrm value
 * in the public childrenfrm field, sets DialogResult to OK and closes the form. Some handlers
 * first check shared state in SysPara and show a message instead: whether a shift is open
 * (DealNo), the network flags (Net, LostNet) and exercise mode. The offline toggle is the
 * exception: it updates SysPara itself, after a subscriber to ManualNetstate agrees.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMore : MILELOR.Cloud.POS.Pub.FrmBase
    {
        /// <summary>
        /// The action picked on this form. It starts as None, and a handler sets it just before
        /// setting DialogResult to OK.
        /// </summary>
        public ChildrenFrm childrenfrm = ChildrenFrm.None;

        public FrmMore()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 当前门店是否处于激活状态
        /// </summary>
        public bool IsActivateShop { get; set; }

        /// <summary>
        /// Closes without touching childrenfrm or DialogResult, so childrenfrm keeps whatever value
        /// it already had, normally None.
        /// </summary>
        private void btnClos_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The Enabled guard makes a button do nothing once OperGrant has disabled it for lacking
        /// the grant tag. The same guard appears in the stock, sale query, setup, member query,
        /// return and order-return handlers.
        /// </summary>
        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            if (!btnSaleMan.Enabled) return;
            childrenfrm = ChildrenFrm.FrmSaleMan;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnStock_Click(object sender, EventArgs e)
        {
            if (!btnStock.Enabled) return;
            childrenfrm = ChildrenFrm.FrmStock;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnSaleQuery_Click(object sender, EventArgs e)
        {
            if (!btnSaleQuery.Enabled) return;
            childrenfrm = ChildrenFrm.FrmSale;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnSetup_Click(object sender, EventArgs e)
        {
            if (!btnSetup.Enabled) return;
            childrenfrm = ChildrenFrm.FrmSetup;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bntex5_Click(object sender, EventArgs e)
        {
            if (!bntex5.Enabled) return;
            childrenfrm = ChildrenFrm.FrmVipQuery;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Handles keyboard shortcuts for the whole form. The Ctrl and Alt maps mirror the buttons'
        /// tooltips.
        /// </summary>
        private void FrmMore_KeyDown(object sender, KeyEventArgs e)
        {

            // Escape closes the form. Down sends Tab and Up sends BackSpace through SendKeys to
            // move between controls. This chain is independent of the modifier checks below.
            if (e.KeyCode == Keys.Escape)
                this.Close();
            else if (e.KeyCode == Keys.Down)
                System.Windows.Forms.SendKeys.Send("{Tab}");
            else if (e.KeyCode == Keys.Up)
                System.Windows.Forms.SendKeys.Send("{BackSpace}");
            // Matches only when Control is the sole modifier held. It calls the click handlers
            // directly with null arguments, which is harmless because those handlers never read
            // sender or e.
            if (Control.ModifierKeys == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        bntlostNet_Click(null, null);
                        break;
                    case Keys.A:
                        btnToken_Click(null, null);
                        break;
                    case Keys.B:
                        bntItemRemark_Click(null, null);
                        break;
                    default:
                        break;
                }
            }
            // Matches only when Alt is the sole modifier. It sets childrenfrm directly, without
            // the Enabled, DealNo, Net or exercise-mode checks that the matching buttons apply.
            if (Control.ModifierKeys == Keys.Alt)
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
                        // Uses the same rule as btnDealNow_Click. A blank or whitespace DealNo
                        // means no shift is open, so the action is DealNow; otherwise it is
                        // DealOff.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            childrenfrm = ChildrenFrm.DealNow;
                        else
                            childrenfrm = ChildrenFrm.DealOff;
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
                        childrenfrm = ChildrenFrm.FrmSale;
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
                        childrenfrm = ChildrenFrm.ShopOrder;
                        break;
                    case Keys.PageUp:
                        childrenfrm = ChildrenFrm.FrmOrderGoods;
                        break;
                    case Keys.B:
                        childrenfrm = ChildrenFrm.FrmVipStorOut;
                        break;
                    case Keys.O:
                        childrenfrm = ChildrenFrm.FrmVipStorIns;
                        break;
                    case Keys.PageDown:
                        childrenfrm = ChildrenFrm.FrmPickUpGoods;
                        break;
                    case Keys.Insert:
                        childrenfrm = ChildrenFrm.FrmNewGoods;
                        break;
                    default:
                        break;
                }
                // Runs for every Alt key, including keys that match no case. For those keys
                // childrenfrm keeps its earlier value.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Has no Enabled guard. It is reached both by clicking and by Ctrl+A.
        /// </summary>
        private void btnToken_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmToken;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Chooses between opening and closing a shift from the current DealNo, not from the button
        /// label. FrmMore_Load derives the label from the same value, so the two agree at load
        /// time.
        /// </summary>
        private void btnDealNow_Click(object sender, EventArgs e)
        {
            // Hides the form before the result is set, so it disappears at once, ahead of Close.
            this.Hide();
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                childrenfrm = ChildrenFrm.DealNow;
            }
            else
            {
                childrenfrm = ChildrenFrm.DealOff;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Return by receipt requires an open shift, meaning a non-blank DealNo. Otherwise a
        /// message is shown, the form stays open and childrenfrm is unchanged.
        /// </summary>
        private void btnRetGoods_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不能按单退货！", "", false);
                return;
            }
            if (!btnRetGoods.Enabled) return;
            childrenfrm = ChildrenFrm.FrmReturnGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmLock;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            if (!btnReturn.Enabled) return;
            childrenfrm = ChildrenFrm.FrmReturn;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Adjusts button labels to the current state before the form is shown. The labels reflect
        /// three things: whether a shift is open, whether offline mode is on, and the main form's
        /// sell mode.
        /// </summary>
        private void FrmMore_Load(object sender, EventArgs e)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    btnDealNow.ButtonText = "当 班(N)";
                }
                else
                {
                    btnDealNow.ButtonText = "交 班(N)";
                }
                btnWeight.Visible = true;
                // The label shown is the mode the button will switch to. LostNet true shows the
                // online label, and bntlostNet_Click relies on that label text to decide the
                // direction of the toggle.
                if (SysPara.LostNet)
                {
                    bntlostNet.ButtonText = "联网模式(N)";
                }
                else
                {
                    bntlostNet.ButtonText = "断网模式(N)";
                }
                // Only the two listed SellWay values change the label. Any other value leaves the
                // designer text in place.
                switch (FrmMain.sellWay)
                {
                    case MILELOR.Cloud.POS.Model.SellWay.销售:
                        btnReturn.ButtonText = "商品退货(S)";
                        break;
                    case MILELOR.Cloud.POS.Model.SellWay.退货:
                        btnReturn.ButtonText = "销售商品(S)";
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the form still opens. Labels set
                // before the failure keep their new text, and the rest keep their designer text.
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Shows and enables, or hides and disables, each top-level control according to the grant
        /// string in SysPara.sGrant. Controls with a blank Tag are skipped and keep their current
        /// state.
        /// </summary>
        private void OperGrant()
        {
            foreach (Control c in this.Controls)
            {
                string tagstr = c.Tag.ToStringEx();
                if (string.IsNullOrWhiteSpace(tagstr))
                {
                    continue;
                }
                // This is a case-insensitive substring test. For example, with sGrant "A3,A5",
                // btnDealNow (tag A3) and btnSaleQuery (tag A5) stay visible and enabled, while
                // btnStock (tag AF) is hidden and disabled.
                if (SysPara.sGrant.ToLower().IndexOf(tagstr.ToLower()) < 0)
                {
                    // Clearing Enabled as well as Visible is what makes the Enabled guards in the
                    // click handlers return early.
                    c.Visible = c.Enabled = false;
                }
                else
                {
                    c.Visible = c.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Download needs SysPara.Net to be true. In offline mode a message is shown and the form
        /// stays open.
        /// </summary>
        private void btnDownLoad_Click(object sender, EventArgs e)
        {
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(this, "离线模式无法下载", "", false);
                return;
            }
            childrenfrm = ChildrenFrm.DownLoad;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Upload is blocked by the same SysPara.Net test as download.
        /// </summary>
        private void btnUpdata_Click(object sender, EventArgs e)
        {
            if (!SysPara.Net)
            {
                MessageBoxEx.Show(this, "离线模式无法上传", "", false);
                return;
            }
            childrenfrm = ChildrenFrm.Updata;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bntex2_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.OpenMoenyBox;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnOpenMgr_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.OpenMgr;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FrmMore_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Points exchange needs an open shift, the same DealNo test used for return by receipt.
        /// That test runs before the Enabled check.
        /// </summary>
        private void btnScoreExchange_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
            {
                MessageBoxEx.Show(this, "还未当班，不能积分兑换！", "", false);
                return;
            }
            if (!btnScoreExchange.Enabled) return;
            childrenfrm = ChildrenFrm.ScoeExchange;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnShowItemInfo_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.BiItemInfo;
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
            childrenfrm = ChildrenFrm.ShopOrder;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnPanDian_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.PanDian;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnBarcode_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.Barcode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnLabel_Click(object sender, EventArgs e)
        {
            // Writes a debug log entry before the choice is recorded. No other handler logs its
            // click.
            Log.Debug("【更多】点击了标签设计打印");
            childrenfrm = ChildrenFrm.LabelCode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnWeight_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.Weight;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bntDealOffQue_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.DealOffQuery;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnStorIns_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmVipStorIns;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void bntStorOut_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmVipStorOut;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnOrderGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmOrderGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnPickUpGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmPickUpGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnChangeGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmChangeGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Price change is refused while SysPara.IsExercisePay is true. The message keeps the form
        /// open.
        /// </summary>
        private void btnPrice_Click(object sender, EventArgs e)
        {
            if (SysPara.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                return;
            }
            childrenfrm = ChildrenFrm.FrmChangePrice;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnNewGoods_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmNewGoods;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Signature for the handler that decides whether the network mode may be toggled. Only a
        /// return value of true lets the toggle proceed.
        /// </summary>
        public delegate bool ManualNetState();
        /// <summary>
        /// 离线离线事件
        /// </summary>
        public event ManualNetState ManualNetstate;
        /// <summary>
        /// Toggles offline mode here rather than handing the choice back through childrenfrm.
        /// Ctrl+N reaches it as well.
        /// </summary>
        private void bntlostNet_Click(object sender, EventArgs e)
        {
            // With no subscriber the result is null, which is not true, so nothing changes and the
            // form stays open.
            bool? bl = ManualNetstate?.Invoke();
            if (bl == true)
            {
                // The direction is read from the label. Leaving offline clears LostNet, and
                // entering offline sets it. Both branches set Net to false.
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
                // Closes with OK while leaving childrenfrm at its earlier value, because the mode
                // change has already been applied to SysPara.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Has no shift or network precondition, unlike the shift button.
        /// </summary>
        private void btnDealDown_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.DealDown;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Reached by a click or by Ctrl+B. Its tag AX is shared with btnStorOut, so OperGrant
        /// grants or denies both together.
        /// </summary>
        private void bntItemRemark_Click(object sender, EventArgs e)
        {
            childrenfrm = ChildrenFrm.FrmItemRemark;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
