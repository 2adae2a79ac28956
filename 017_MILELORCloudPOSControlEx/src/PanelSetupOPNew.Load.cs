/*
 * Configures the settings panel when it loads. It reads the static SysPara.Trade value and the
 * input-mode radio buttons, then shows or hides option rows through UIHelper. It also sets a
 * shortcut hint in label77 and fills the cboCKDay day-range list. Each trade check is a separate
 * if/else block that runs in sequence, so where two blocks touch the same control the later call
 * wins. Controls a block does not name keep whatever visibility they already had. Disposal
 * releases the designer's components container before the base control.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.ControlEx
{
    public partial class PanelSetupOPNew : UserControl
    {
        /// <summary>
        /// Every block below only sets the controls it names. A control left out of both branches
        /// of a check keeps its earlier visibility for the trades that skip it.
        /// </summary>
        private void PanelSetupOPNew_Load(object sender, EventArgs e)
        {
            // Only these three trades react to the input-mode radios, and the checked state is
            // read once, here. If no radio is checked, none of the four rows change.
            if ((SysPara.Trade == PosTrade.PosSA || SysPara.Trade == PosTrade.PosDigital) || SysPara.Trade == PosTrade.PosCateringCloud)
            {
                if (this.rbtTouch.Checked)
                {
                    // Touch mode shows the item list and two-class rows and hides the new
                    // main-style rows.
                    UIHelper.SetControlVisible(panelLine11, false);
                    UIHelper.SetControlVisible(pnlNewMainStyle, false);
                    UIHelper.SetControlVisible(pnlItemList, true);
                    UIHelper.SetControlVisible(pnlTouchTwoCls, true);
                }
                else if (this.rbtKeyboard.Checked)
                {
                    // Keyboard mode hides all four rows that the other modes toggle.
                    UIHelper.SetControlVisible(pnlTouchTwoCls, false);
                    UIHelper.SetControlVisible(panelLine11, false);
                    UIHelper.SetControlVisible(pnlNewMainStyle, false);
                    UIHelper.SetControlVisible(pnlItemList, false);
                }
                else if (this.rbtTouchNew.Checked)
                {
                    // New touch mode is the reverse of touch mode: new main-style rows are shown
                    // and the item-list rows are hidden.
                    UIHelper.SetControlVisible(pnlTouchTwoCls, false);
                    UIHelper.SetControlVisible(pnlItemList, false);
                    UIHelper.SetControlVisible(pnlNewMainStyle, true);
                    UIHelper.SetControlVisible(panelLine11, true);
                }
            }
            // PosFood is not in the input-mode group above, so hiding pnlTouchTwoCls here cannot
            // clash with a touch-mode show.
            if (SysPara.Trade == PosTrade.PosFood)
            {
                UIHelper.SetText(label77, "(结算界面快捷打开暂存支付:F12)");
                UIHelper.SetControlVisible(pnlClickChooseUnit, false);
                UIHelper.SetControlVisible(pnlPYMOnlyCls, false);
                UIHelper.SetControlVisible(pnlweightJF, false);
                UIHelper.SetControlVisible(pnlHot, false);
                UIHelper.SetControlVisible(pnlZoreCodeIsJF, false);
                UIHelper.SetControlVisible(pnlJFNumFixOne, false);

                UIHelper.SetControlVisible(pnlTouchTwoCls, false);
                UIHelper.SetControlVisible(panelLine49, false);
                // pnlVipPayReCalc is shown only for PosFood; the else branch hides it for every
                // other trade.
                UIHelper.SetControlVisible(pnlVipPayReCalc, true);

                UIHelper.SetControlVisible(panelLine18, false);
                UIHelper.SetControlVisible(panelLine64, false);
            }
            else
            {
                // Non-food trades get the R-key form of the label77 hint. pnlPayTheme is changed
                // only in this branch, so under PosFood it keeps its existing visibility.
                UIHelper.SetText(label77, "(结算界面快捷打开暂存支付:R)");
                UIHelper.SetControlVisible(pnlVipPayReCalc, false);
                UIHelper.SetControlVisible(pnlPayTheme, false);
            }
            if (SysPara.Trade == PosTrade.PosDigital)
            {
                // Trades are exclusive, so this block and the PosFood block never both run;
                // pnlJFNumFixOne is hidden in each.
                UIHelper.SetControlVisible(pnlBatChangePri, true);
                UIHelper.SetControlVisible(pnlIsShowInputBarCode, true);
                UIHelper.SetControlVisible(label134, true);
                UIHelper.SetControlVisible(chkIsShowInputBarCode, true);
                UIHelper.SetControlVisible(pnlJFNumFixOne, false);
                UIHelper.SetControlVisible(pnlZoreCodeIsJF, false);

                UIHelper.SetControlVisible(pnlJFNumFixOne, false);
                UIHelper.SetControlVisible(pnlScanRule, false);
                UIHelper.SetControlVisible(panelLine50, false);
                UIHelper.SetControlVisible(pnlWeighInput, false);
            }
            else
            {
                UIHelper.SetControlVisible(pnlBatChangePri, false);
            }
            if (SysPara.Trade == PosTrade.Distribution)
            {
                // panelLine34 is shown for Distribution only and hidden for every other trade.
                UIHelper.SetControlVisible(panelLine34, true);
            }
            else
            {
                UIHelper.SetControlVisible(panelLine34, false);
            }

            if (SysPara.Trade == PosTrade.PosDigital)
            {
                UIHelper.SetControlVisible(pnlRealSpec, true);
                UIHelper.SetControlVisible(panelLine33, true);
                // pnlNewRetGoods is shown here and for PosSA, but no else branch hides it. Other
                // trades keep its existing visibility.
                UIHelper.SetControlVisible(pnlNewRetGoods, true);
            }
            else
            {
                UIHelper.SetControlVisible(pnlRealSpec, false);
                UIHelper.SetControlVisible(panelLine33, false);
            }
            if (SysPara.Trade == PosTrade.PosSA)
            {
                UIHelper.SetControlVisible(pnlNewRetGoods, true);
                UIHelper.SetControlVisible(pnlbdjviptj, true);

                UIHelper.SetControlVisible(panelLine44, true);
                UIHelper.SetControlVisible(panelLine43, true);
                UIHelper.SetControlVisible(panelLine38, true);
                UIHelper.SetControlVisible(panelLine37, true);
            }
            else
            {
                // Non-SA trades hide the bdjviptj row and the four separator lines shown for
                // PosSA.
                UIHelper.SetControlVisible(pnlbdjviptj, false);

                UIHelper.SetControlVisible(panelLine44, false);
                UIHelper.SetControlVisible(panelLine43, false);
                UIHelper.SetControlVisible(panelLine38, false);
                UIHelper.SetControlVisible(panelLine37, false);
            }



            if (SysPara.Trade == PosTrade.PosCateringCloud)
            {
                // These four rows appear only for PosCateringCloud and are hidden for every other
                // trade.
                UIHelper.SetControlVisible(pnlIdentification, true);
                UIHelper.SetControlVisible(pnlSour, true);
                UIHelper.SetControlVisible(pnlTJDBOnlyShowMain, true);
                UIHelper.SetControlVisible(pnlTJDBPrintDetail, true);
            }
            else
            {
                UIHelper.SetControlVisible(pnlIdentification, false);
                UIHelper.SetControlVisible(pnlSour, false);
                UIHelper.SetControlVisible(pnlTJDBOnlyShowMain, false);
                UIHelper.SetControlVisible(pnlTJDBPrintDetail, false);
            }

            // Each entry's leading number equals its list index, so SelectedIndex maps directly to
            // the option number. Entries are appended to whatever the list already holds.
            this.cboCKDay.Items.Add("0、最近3天(含今天)");
            this.cboCKDay.Items.Add("1、最近5天(含今天)");
            this.cboCKDay.Items.Add("2、最近7天(含今天)");
            this.cboCKDay.Items.Add("3、前3天");
            this.cboCKDay.Items.Add("4、前5天");
            this.cboCKDay.Items.Add("5、前7天");
            // Index 0 selects the first entry, the last three days including today.
            this.cboCKDay.SelectedIndex = 0;
        }

        private void panelLine20_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// 清理所用资源
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer created no container; disposing is false on the
            // finalizer path, where managed objects are left alone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call runs whether or not components existed, so the control's own resources
            // are always released.
            base.Dispose(disposing);
        }
    }
}
