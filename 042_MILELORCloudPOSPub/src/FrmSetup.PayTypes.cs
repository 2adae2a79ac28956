/*
 * Covers the payment-type and operation-option pages of the setup form, all writing into the
 * shared setupSet object. Payment cards come from BizPay; the food trade uses GetPayCardFood and
 * every other trade uses GetPayCardNew. The hot-key button gives one card from LstAll a key and
 * moves it into the visible LstView list, and the up and down buttons reorder LstView. Most
 * checkbox handlers copy one Checked state into a setupSet option group. Nothing here saves
 * setupSet; the handlers only change it in memory.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using System.Data;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 全局设置
    /// </summary>
    public partial class FrmSetup : FrmBase
    {
        /// <summary>
        /// Merges the saved setupSet.PayTypeSetUp entries with the live card list from
        /// BizPay.GetPayCardNew. The result follows BizPay's order, and saved entries whose CardNo
        /// BizPay no longer returns are left out.
        /// </summary>
        private List<PayTypeSetUpEx> GetPayTypeList_bak()
        {
            List<PayTypeSetUpEx> list = new List<PayTypeSetUpEx>();
            // With no saved settings (null holder, null list or zero entries), the live cards are
            // returned unchanged.
            if (setupSet.PayTypeSetUp == null || setupSet.PayTypeSetUp.PayTypeSetUpEx == null || setupSet.PayTypeSetUp.PayTypeSetUpEx.Count == 0)
            {
                PayTypeSetUpEx item1 = new PayTypeSetUpEx();
                List<PayTypeSetUpEx> list2 = BizPay.GetPayCardNew(true, false);
                if (list2 != null && list2.Count > 0)
                {
                    foreach (PayTypeSetUpEx item in list2)
                    {
                        list.Add(item);
                    }
                }
            }
            else
            {
                List<PayTypeSetUpEx> list1 = new List<PayTypeSetUpEx>();
                list1.AddRange(setupSet.PayTypeSetUp.PayTypeSetUpEx);
                List<PayTypeSetUpEx> list2 = BizPay.GetPayCardNew(true, false);
                if (list2 != null && list2.Count > 0)
                {
                    foreach (PayTypeSetUpEx payItem in list2)
                    {
                        // A card that is already saved keeps its saved Sort, Weight, HotKey and
                        // Show values; only its name and number are refreshed from the live card.
                        if (list1.Exists(t => t.CardNo == payItem.CardNo))
                        {
                            // If several saved entries share a CardNo, only the first is used, and
                            // that same saved object is changed in place and added.
                            PayTypeSetUpEx newItem = list1.Where(t => t.CardNo == payItem.CardNo).FirstOrDefault();
                            newItem.CardName = payItem.CardName;
                            newItem.CardNo = payItem.CardNo;
                            list.Add(newItem);
                        }
                        else
                        {
                            // A card with no saved entry gets defaults: Sort 99, Weight 82, no hot
                            // key and hidden.
                            PayTypeSetUpEx newItem = new PayTypeSetUpEx();
                            newItem.CardName = payItem.CardName;
                            newItem.CardNo = payItem.CardNo;
                            newItem.Sort = 99;
                            newItem.Weight = 82;
                            newItem.HotKey = "";
                            newItem.Show = false;
                            list.Add(newItem);
                        }

                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Picks the card source by trade: GetPayCardFood(true) for PosTrade.Food, otherwise
        /// GetPayCardNew(true, false).
        /// </summary>
        private List<PayTypeSetUpEx> GetPayTypeList()
        {
            List<PayTypeSetUpEx> list = new List<PayTypeSetUpEx>();
            // Any failure, including a null list passed to AddRange, is logged, and the list is
            // returned empty.
            try
            {
                if(SysPara.Trade == PosTrade.Food)
                {
                    List<PayTypeSetUpEx> list2 = BizPay.GetPayCardFood(true);
                    list.AddRange(list2);
                }
                else
                {
                    List<PayTypeSetUpEx> list2 = BizPay.GetPayCardNew(true,false);
                    list.AddRange(list2);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
            return list;
        }
        #region 新增自定义快捷按钮

        /// <summary>
        /// 设置快捷键
        /// </summary>
        private void btnSetHotKey_Click(object sender, EventArgs e)
        {
            // Does nothing when no card is selected in LstAll.
            if (pnlPayTypeSet.LstAll.SelectedItems.Count > 0)
            {
                if (pnlPayTypeSet.LstAll.SelectedItems.Count > 1)
                {
                    MessageBoxEx.Show("请只选择一种支付方式进行快捷键设置", "", false);
                    return;
                }
                // Joins every hot key already set on cards in both lists into one string and
                // passes it to FrmSetHotKey along with the card name.
                string keyList = "";
                foreach (ListViewItem lvi in pnlPayTypeSet.LstView.Items)
                {
                    PayTypeSetUpEx model = (PayTypeSetUpEx)lvi.Tag;
                    if (!string.IsNullOrEmpty(model.HotKey)) keyList += model.HotKey;
                }
                foreach (ListViewItem lvi in pnlPayTypeSet.LstAll.Items)
                {
                    PayTypeSetUpEx model = (PayTypeSetUpEx)lvi.Tag;
                    if (!string.IsNullOrEmpty(model.HotKey)) keyList += model.HotKey;
                }
                ListViewItem viewItem = pnlPayTypeSet.LstAll.SelectedItems[0];
                PayTypeSetUpEx tag = (PayTypeSetUpEx)viewItem.Tag;

                // Cards listed in DefaultShowPay, and card "105", cannot be given a hot key and
                // show the same refusal message.
                if (!DefaultShowPay.Contains(tag.CardNo))
                {
                    if (tag.CardNo == "105")
                    {
                        MessageBoxEx.Show("默认的支付方式不允许修改热键值", "", false);
                        return;
                    }
                    FrmSetHotKey frmSetHotKey = new FrmSetHotKey(tag.CardName, keyList);
                    if (frmSetHotKey.ShowDialog() == DialogResult.OK)
                    {
                        // The limit is checked only after the dialog returns OK. One selected card
                        // plus the visible count must not exceed 7: with 6 visible the move is
                        // allowed, but with 7 visible (7 + 1 = 8) it is refused and the new key is
                        // discarded.
                        if (pnlPayTypeSet.LstAll.SelectedItems.Count + pnlPayTypeSet.LstView.Items.Count > 7)
                        {
                            MessageBoxEx.Show("只能选择七种付款方式为可见", "", false);
                            return;
                        }

                        tag.HotKey = frmSetHotKey.hotKey;
                        keyList += tag.HotKey;

                        // Replaces any key already in the name. Split keeps the text before the
                        // first '(', so "Cash(F2)" with key F3 becomes "Cash(F3)", while "Cash"
                        // becomes "Cash(F3)".
                        if (tag.CardName.Contains("(")) tag.CardName = tag.CardName.Split('(')[0] + "(" + frmSetHotKey.hotKey + ")";
                        else tag.CardName = tag.CardName + "(" + frmSetHotKey.hotKey + ")";

                        // The same tag object moves to LstView, so its new HotKey and CardName go
                        // with it.
                        pnlPayTypeSet.LstView.Items.Add(new ListViewItem()
                        {
                            Tag = tag,
                            Text = tag.CardName,
                        });

                        pnlPayTypeSet.LstAll.Items.Remove(viewItem);
                    }
                }
                else { MessageBoxEx.Show("默认的支付方式不允许修改热键值", "", false); return; }

            }
        }
        #endregion

        #region btnUp_Click btnDown_Click
        /// <summary>
        /// Moves each selected LstView item up one place, taking the items in selection order. An
        /// item already at index 0 stays put. BeginUpdate and EndUpdate hold back repainting while
        /// the items are removed and reinserted.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (pnlPayTypeSet.LstView.SelectedItems.Count > 0)
            {
                pnlPayTypeSet.LstView.BeginUpdate();
                foreach (ListViewItem lvi in pnlPayTypeSet.LstView.SelectedItems)
                {
                    index = lvi.Index;
                    if (lvi.Index > 0)
                    {
                        index--;
                        ListViewItem selectedItem = lvi;
                        pnlPayTypeSet.LstView.Items.Remove(lvi);
                        pnlPayTypeSet.LstView.Items.Insert(index, selectedItem);
                    }
                }
                pnlPayTypeSet.LstView.EndUpdate();
            }
        }

        /// <summary>
        /// Moves each selected LstView item down one place. An item already in the last position
        /// stays put.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            int index = 0;
            if (pnlPayTypeSet.LstView.SelectedItems.Count > 0)
            {
                // Items are handled from the highest index first, over a copied list. For example,
                // with items 2 and 3 selected, item 3 moves to 4 first and then item 2 moves to 3,
                // so the two stay adjacent. The copy keeps Remove and Insert from changing the
                // collection being looped over.
                foreach (ListViewItem lvi in pnlPayTypeSet.LstView.SelectedItems.Cast<ListViewItem>().OrderByDescending(t => t.Index).ToList())
                {
                    index = lvi.Index;
                    if (index < pnlPayTypeSet.LstView.Items.Count - 1)
                    {
                        index++;
                        ListViewItem selectedItem = lvi;
                        pnlPayTypeSet.LstView.Items.Remove(lvi);
                        pnlPayTypeSet.LstView.Items.Insert(index, selectedItem);
                    }
                }
            }
        }
        #endregion
        #region 绑定DevId

        /// <summary>
        /// Binds the device through ThirdAdDisPlay. It uses the ggpt_id and ggpt_pwd values from
        /// BizSystem, the branch number and Jh from SysPara, and the display X and Y converted with
        /// Utils.ToIntEx. Any exception is logged and not shown to the user.
        /// </summary>
        private void btnBindDevid_Click(object sender, EventArgs e)
        {
            try
            {
                ThirdAdDisPlay tad = new ThirdAdDisPlay();
                string ggpt_id = BizSystem.GetValue(SysIds.ggpt_id, false);
                string ggpt_pwd = BizSystem.GetValue(SysIds.ggpt_pwd, false);
                string BranchNo = SysPara.BranchNo;
                string Jh = SysPara.Jh;
                tad.BindDevid(ggpt_id, ggpt_pwd, BranchNo, Jh, Utils.ToIntEx(setupSet.setupOpSet.DisPaly_X), Utils.ToIntEx(setupSet.setupOpSet.DisPaly_Y));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }
        #endregion

        /// <summary>
        /// This handler and the ones below each copy a single checkbox state into the matching
        /// setupSet option. They do no checks and save nothing.
        /// </summary>
        private void chkIsShowItemSize(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowItemSize = pnlSetupOP.chkIsShowItem_size.Checked;
        }

        private void chkReadCardOnPay(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsReadCardOnPay = pnlSetupOP.cbxReadCard.Checked;
        }

        private void chkCloseWindows_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsCloseWindows = pnlSetupOP.chkCloseWindows.Checked;
        }

        private void ChkIsShowOrdeNum_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowOrderNum = pnlSetupOP.chkShowOrderNum.Checked;
        }

        private void chkAllCookies_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAllCookies = pnlSetupOP.chkAllCookies.Checked;
            // The reload-cookies button is shown only while the all-cookies option is on.
            pnlSetupOP.btnReLoadCookies.Visible = pnlSetupOP.chkAllCookies.Checked;
            if (pnlSetupOP.chkAllCookies.Checked)
            {
                // Loading and removing cookies run on a background task that is not awaited, so
                // the handler returns at once and any error inside the task is not seen here.
                System.Threading.Tasks.Task.Factory.StartNew(() => BizCookiesData.LoadCookies());
            }
            else
            {
                System.Threading.Tasks.Task.Factory.StartNew(() => BizCookiesData.RemoveCookies());
            }
        }

        private void chkChooseUnit_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsClickItemChooseUnit = pnlSetupOP.chkChooseUnit.Checked;
        }

        private void chkIsShowInputBarCode_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowInputBarCode = pnlSetupOP.chkIsShowInputBarCode.Checked;
        }
        private void ChkChoiceCodeType_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsChoiceCodeType = pnlSetupOP.chkChoiceCodeType.Checked;
        }

        #region 新增

        /// <summary>
        /// Writes to the food option group (setupFoodSet), not to setupOpSet.
        /// </summary>
        private void chkIsPrintNumByDetail_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsPrintNumByDetail = pnlFoodSetup.chkIsPrintBumByDetail.Checked;
        }


        /// <summary>
        /// 使用旧版小票
        /// </summary>
        private void chkIsOldMinPrint_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsOldMinPrint = pnlFoodSetup.chkIsOldMinPrint.Checked;
        }

        /// <summary>
        /// Writes to the print-page option group (setupPrintPageSet), not to setupOpSet.
        /// </summary>
        public void cbxIsPrintSaleTime_Click(object sender, EventArgs e)
        {
            setupSet.setupPrintPageSet.IsPrintSaleTime = pnlPageSet.cbxIsPrintSaleTime.Checked;
        }
        #endregion

        private void chbIsHandWrite_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsHandWrite = pnlSetupOP.chbIsHandWrite.Checked;
        }

        /// <summary>
        /// Asks for confirmation and, on Yes, resets the item size boxes to 180 × 80 and the
        /// picture size boxes to 64 × 64. Only the text boxes change here; setupSet is not touched.
        /// Any exception is logged.
        /// </summary>
        private void btnRest_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = MessageBoxEx.Show
                (
                    this,
                    "您确定要重置到默认大小吗？",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1, false
                );
                if (result == DialogResult.Yes)
                {
                    pnlSetupOP.txtItemWidth.Text = "180";
                    pnlSetupOP.txtItemHeight.Text = "80";
                    pnlSetupOP.txtpicwidth.Text = "64";
                    pnlSetupOP.txtpicheight.Text = "64";
                    MessageBoxEx.Show("重置成功", "", false);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer components are disposed only on an explicit Dispose, when disposing is
            // true, and only if they were created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
