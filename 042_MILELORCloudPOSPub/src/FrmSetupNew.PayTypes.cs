/*
 * Manages the payment-type part of the setup form, plus a set of option checkboxes and panel
 * switches. Payment types live in two list views on pnlPayTypeSet: LstView holds the visible,
 * ordered types and LstAll holds the hidden ones, and each item's Tag is expected to carry a
 * PayTypeSetUpEx. Assigning a hot key moves a type from LstAll to the end of LstView, and the up
 * and down buttons reorder LstView. btnSavePayType then rebuilds
 * setupSet.PayTypeSetUp.PayTypeSetUpEx from both lists and hands it to BizPay.UpdatePayType. The
 * checkbox handlers only copy a control's Checked state into the in-memory setupSet option
 * objects.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmSetupNew : FrmBase
    {
        #region 支付方式

        /// <summary>
        /// Rebuilds the payment list from both list views and persists it. Visible types are
        /// numbered by their position: three rows in LstView get Sort 1, 2 and 3, and their IsPay
        /// is taken from the row's check box. Hidden types all get Sort 99.
        /// </summary>
        private void btnSavePayType()
        {
            int sort = 1;
            try
            {
                // A fresh list replaces the previous one, so entries from an earlier save never
                // carry over or double up.
                setupSet.PayTypeSetUp.PayTypeSetUpEx = new System.Collections.Generic.List<PayTypeSetUpEx>();

                foreach (System.Windows.Forms.ListViewItem item in pnlPayTypeSet.LstView.Items)
                {
                    PayTypeSetUpEx payItem = (PayTypeSetUpEx)item.Tag;
                    setupSet.PayTypeSetUp.PayTypeSetUpEx.Add(new PayTypeSetUpEx
                    {
                        CardName = payItem.CardName,
                        CardNo = payItem.CardNo,
                        IsPay = item.Checked ? "1" : "0",
                        Show = true,
                        Sort = sort,
                        Weight = payItem.Weight,
                        HotKey = payItem.HotKey,
                        IsSystem = payItem.IsSystem
                    });
                    sort++;
                }
                foreach (System.Windows.Forms.ListViewItem item in pnlPayTypeSet.LstAll.Items)
                {
                    PayTypeSetUpEx payItem = (PayTypeSetUpEx)item.Tag;
                    string name = payItem.CardName;
                    int Index = payItem.CardName.IndexOf("(");
                    // For cards numbered 800 or more, a hot key suffix is stripped from the name,
                    // so "Card(F5)" is saved as "Card". Index > 0 means that a name starting with
                    // "(" or containing none is kept whole.
                    if (Utils.ToIntEx(payItem.CardNo) >= 800 && Index > 0)
                    {
                        name = payItem.CardName.Substring(0, Index);
                    }
                    setupSet.PayTypeSetUp.PayTypeSetUpEx.Add(new PayTypeSetUpEx
                    {
                        CardName = name,
                        CardNo = payItem.CardNo,
                        Show = false,
                        Sort = 99,
                        Weight = payItem.Weight,
                        HotKey = Utils.ToIntEx(payItem.CardNo) >= 800 ? string.Empty : payItem.HotKey,
                        IsSystem = payItem.IsSystem
                    });
                }

                // Exceptions are logged and swallowed, so a failed update gives the caller no
                // signal, and the in-memory list may already have been replaced.
                BizPay.UpdatePayType(setupSet.PayTypeSetUp.PayTypeSetUpEx);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        private void btnPayTypeSet_Click(object sender, EventArgs e)
        {
            // Same panel switch used by the other section buttons: hide the current panel, then
            // fill the area with this one.
            HidePnlMain();

            pnlPayTypeSet.Dock = DockStyle.Fill;
            pnlPayTypeSet.Visible = true;
        }

        #region 本地支付方式（剔除重复的支付方式）
        /// <summary>
        /// Merges the group-wide card list with the local configuration. With no local entries, the
        /// group list is returned as is. Otherwise each group card reuses the local entry with the
        /// same CardNo and takes the group's name. Unmatched group cards are added as hidden, with
        /// Sort 99 and Weight 82. Local entries whose CardNo is not in the group list are dropped.
        /// </summary>
        private List<PayTypeSetUpEx> GetPayTypeList_bak()
        {
            List<PayTypeSetUpEx> list = new List<PayTypeSetUpEx>();

            if (setupSet.PayTypeSetUp == null || setupSet.PayTypeSetUp.PayTypeSetUpEx == null || setupSet.PayTypeSetUp.PayTypeSetUpEx.Count == 0)
            {
                PayTypeSetUpEx payItemTemp = new PayTypeSetUpEx();
                //POS本地全部支付方式列表
                List<PayTypeSetUpEx> allPayTypeList = BizPay.GetPayCardNew(true, false);//集团全部支付类型从会员支付方式中过滤得到新的支付方式列表
                if (allPayTypeList != null && allPayTypeList.Count > 0)
                {
                    foreach (PayTypeSetUpEx item in allPayTypeList)
                    {
                        list.Add(item);
                    }
                }
            }
            else
            {
                //本地配置的支付方式列表
                List<PayTypeSetUpEx> localPayTypeList = new List<PayTypeSetUpEx>();
                localPayTypeList.AddRange(setupSet.PayTypeSetUp.PayTypeSetUpEx);//本地配置
                //POS本地全部支付方式列表
                List<PayTypeSetUpEx> allPayTypeList = BizPay.GetPayCardNew(true, false);//集团全部支付类型从会员支付方式中过滤得到新的支付方式列表
                if (allPayTypeList != null && allPayTypeList.Count > 0)
                {
                    foreach (PayTypeSetUpEx payItem in allPayTypeList)
                    {
                        if (localPayTypeList.Exists(t => t.CardNo == payItem.CardNo))
                        {
                            //存在本地 使用集团的名字
                            PayTypeSetUpEx item = localPayTypeList.Where(t => t.CardNo == payItem.CardNo).FirstOrDefault();
                            item.CardName = payItem.CardName;
                            item.CardNo = payItem.CardNo;
                            list.Add(item);
                        }
                        else
                        {
                            //添加新的支付方式默认不显示
                            PayTypeSetUpEx payItemNew = new PayTypeSetUpEx();
                            payItemNew.CardName = payItem.CardName;
                            payItemNew.CardNo = payItem.CardNo;
                            payItemNew.Sort = 99;
                            payItemNew.Weight = 82;
                            payItemNew.HotKey = "";
                            payItemNew.Show = false;
                            list.Add(payItemNew);
                        }
                    }
                }
            }

            return list;
        }

        #endregion  本地支付方式（剔除重复的支付方式）

        /// <summary>
        /// Picks the card source by trade type: the catering list for PosTrade.Catering and the
        /// general list for anything else. If the call throws, or returns null so that AddRange
        /// throws, the error is logged and an empty list comes back.
        /// </summary>
        private List<PayTypeSetUpEx> GetPayTypeList()
        {
            List<PayTypeSetUpEx> list = new List<PayTypeSetUpEx>();

            try
            {
                if (SysPara.Trade == PosTrade.Catering)
                {
                    List<PayTypeSetUpEx> list_food = BizPay.GetPayCardFood(true);
                    list.AddRange(list_food);
                }
                else
                {
                    List<PayTypeSetUpEx> list_big = BizPay.GetPayCardNew(true, false);
                    list.AddRange(list_big);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }

            return list;
        }

        #region 快捷键设置

        //设置快捷键
        private void btnSetHotKey_Click(object sender, EventArgs e)
        {
            // Nothing happens unless something is selected in LstAll, and more than one selection
            // is refused, so the rest of the handler works on exactly one item.
            if (pnlPayTypeSet.LstAll.SelectedItems.Count > 0)
            {
                if (pnlPayTypeSet.LstAll.SelectedItems.Count > 1)
                {
                    MessageBoxEx.Show("请只选择一种支付方式进行快捷键设置");
                    return;
                }
                // Hot keys from both lists are concatenated with no separator, so F1 and F2 give
                // "F1F2". This string is passed to the hot key dialog as the keys already in use.
                string existHotKey = "";
                foreach (ListViewItem item in pnlPayTypeSet.LstView.Items)
                {
                    PayTypeSetUpEx payItem = (PayTypeSetUpEx)item.Tag;
                    if (!string.IsNullOrEmpty(payItem.HotKey))
                    {
                        existHotKey += payItem.HotKey;
                    }
                }
                foreach (ListViewItem item in pnlPayTypeSet.LstAll.Items)
                {
                    PayTypeSetUpEx payItem = (PayTypeSetUpEx)item.Tag;
                    if (!string.IsNullOrEmpty(payItem.HotKey))
                    {
                        existHotKey += payItem.HotKey;
                    }
                }
                ListViewItem listViewItem = pnlPayTypeSet.LstAll.SelectedItems[0];
                PayTypeSetUpEx payItemTmp = (PayTypeSetUpEx)listViewItem.Tag;
                // Cards listed in DefaultHotPay keep their fixed hot key and cannot be reassigned.
                if (!DefaultHotPay.Contains(payItemTmp.CardNo))
                {
                    FrmSetHotKey fHotKey = new FrmSetHotKey(payItemTmp.CardName, existHotKey);
                    if (fHotKey.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The limit is checked after the dialog closes. With one selected item,
                        // LstView may hold at most six rows beforehand: 6 + 1 = 7 passes, while 7
                        // + 1 = 8 is refused and the chosen key is discarded.
                        if (pnlPayTypeSet.LstAll.SelectedItems.Count + pnlPayTypeSet.LstView.Items.Count > 7)
                        {
                            MessageBoxEx.Show("只能选择七种付款方式为可见");
                            return;
                        }
                        payItemTmp.HotKey = fHotKey.hotKey;
                        existHotKey += payItemTmp.HotKey;
                        // Replaces any existing suffix rather than adding another: "Cash(F1)" with
                        // F3 becomes "Cash(F3)", and "Cash" becomes "Cash(F3)".
                        if (payItemTmp.CardName.Contains("("))
                            payItemTmp.CardName = payItemTmp.CardName.Split('(')[0] + "(" + fHotKey.hotKey + ")";
                        else
                            payItemTmp.CardName = payItemTmp.CardName + "(" + fHotKey.hotKey + ")";

                        // The item is appended, so it becomes the last visible type and receives
                        // the highest Sort on save.
                        pnlPayTypeSet.LstView.Items.Add(new ListViewItem { Tag = payItemTmp, Text = payItemTmp.CardName });
                        pnlPayTypeSet.LstAll.Items.Remove(listViewItem);
                    }
                }
                else
                {
                    MessageBoxEx.Show("默认的支付方式不允许修改热键值");
                }
            }
        }

        #endregion 快捷键设置

        #region 上下挪动

        //上挪
        private void btnUp_Click(object sender, EventArgs e)
        {
            int newIndex = 0;
            // Each selected item moves up one place, and one already at index 0 stays put. When
            // the top item is selected along with the one below it, the lower one is still
            // inserted at index 0, ahead of it.
            if (pnlPayTypeSet.LstView.SelectedItems.Count > 0)
            {
                // BeginUpdate/EndUpdate stop the list from redrawing after every remove and
                // insert.
                pnlPayTypeSet.LstView.BeginUpdate();
                foreach (ListViewItem localItem in pnlPayTypeSet.LstView.SelectedItems)
                {
                    newIndex = localItem.Index;
                    if (localItem.Index > 0)
                    {
                        newIndex--;
                        ListViewItem lv = localItem;
                        pnlPayTypeSet.LstView.Items.Remove(localItem);
                        pnlPayTypeSet.LstView.Items.Insert(newIndex, lv);
                    }
                }
                pnlPayTypeSet.LstView.EndUpdate();
            }
        }

        //下挪
        private void btnDown_Click(object sender, EventArgs e)
        {
            int newIndex = 0;
            if (pnlPayTypeSet.LstView.SelectedItems.Count > 0)
            {
                // The selection is copied and reversed first. The lowest item then moves before
                // the ones above it, so adjacent selected items keep their order, and the loop
                // does not enumerate a collection it is changing.
                foreach (ListViewItem localItem in pnlPayTypeSet.LstView.SelectedItems.Cast<ListViewItem>().Reverse().ToList())
                {
                    newIndex = localItem.Index;
                    // An item already in the last row is left where it is.
                    if (newIndex < pnlPayTypeSet.LstView.Items.Count - 1)
                    {
                        newIndex++;
                        ListViewItem lv = localItem;
                        pnlPayTypeSet.LstView.Items.Remove(localItem);
                        pnlPayTypeSet.LstView.Items.Insert(newIndex, lv);
                    }
                }
            }
        }

        #endregion 上下挪动

        #endregion 支付方式

        #region 第三方硬件绑定

        private void btnBindDevid_Click(object sender, EventArgs e)
        {
            try
            {
                // Binds this POS to the external display service. It uses the account id and
                // password stored in system values, the branch number, the POS number and the
                // display X/Y offsets from the option settings, converted with Utils.ToIntEx. Any
                // failure is only logged.
                ThirdAdDisPlay threadDisplay = new ThirdAdDisPlay();
                string mid = BizSystem.GetValue(SysIds.ggpt_id, false);
                string mpwd = BizSystem.GetValue(SysIds.ggpt_pwd, false);
                string brhno = SysPara.BranchNo;
                string posid = SysPara.Jh;
                threadDisplay.BindDevid(mid, mpwd, brhno, posid, Utils.ToIntEx(setupSet.setupOpSet.DisPaly_X), Utils.ToIntEx(setupSet.setupOpSet.DisPaly_Y));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        #endregion 第三方硬件绑定

        private void chkIsShowItemSize(object sender, EventArgs e)
        {
            // Like the other option handlers below, this only updates the in-memory setupSet from
            // the checkbox, and nothing is written to storage here.
            setupSet.setupOpSet.IsShowItemSize = panelSetupOPNew.chkIsShowItem_size.Checked;
        }

        private void chkTJDBOnlyShowMain_Click(object sender, EventArgs e)
        {
            // The detail-printing sub-option is shown only while "only show main" is checked.
            // Unchecking it hides that control, but it does not change the stored
            // IsTJDBPrintDetail value.
            panelSetupOPNew.pnlTJDBPrintDetail.Visible = panelSetupOPNew.chkTJDBOnlyShowMain.Checked;
            setupSet.setupOpSet.IsTJDBOnlyShowMain = panelSetupOPNew.chkTJDBOnlyShowMain.Checked;
        }

        private void chkTJDBPrintDetail_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsTJDBPrintDetail = panelSetupOPNew.chkTJDBPrintDetail.Checked;
        }

        private void chkIsShowKBAlways(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowKBAlways = panelSetupOPNew.chkIsShowKB_always.Checked;
        }

        private void chkKCisShowMainTaste_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowMainTaste = panelSetupOPNew.chkKCisShowMainTaste.Checked;
        }

        private void btnCXClothCM_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsCXClothNotCM = panelSetupOPNew.btnCXClothCM.Checked;
        }

        #region 即时查询联网标志

        private void chkIsRealTimeQuery(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsRealTimeQuery = panelSetupOPNew.chkIsRealTimeQuery.Checked;
        }

        #endregion 即时查询联网标志

        private void chkIsAutoSetLocalTime(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsAutoSetLocalTime = panelSetupOPNew.chkIsAutoSetLocalTime.Checked;
        }

        #region 刷卡即支付方式选中

        private void chkReadCardOnPay(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsReadCardOnPay = panelSetupOPNew.cbxReadCard.Checked;
        }

        #endregion 刷卡即支付方式选中

        private void chkCloseWindows_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsCloseWindows = panelSetupOPNew.chkCloseWindows.Checked;
        }

        private void ChkIsShowOrdeNum_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowOrderNum = panelSetupOPNew.chkShowOrderNum.Checked;
        }

        private void ChkIsShowSaleOrderNum_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsShowSaleOrderNum = panelSetupOPNew.chkIsShowSaleOrderNum.Checked;
        }

        private void ChkChoiceCodeType_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsChoiceCodeType = panelSetupOPNew.chkChoiceCodeType.Checked;
        }

        private void chkIsPrintNumByDetail_Click(object sender, EventArgs e)
        {
            // Food settings go to setupFoodSet rather than setupOpSet, and they read from the food
            // panel's controls.
            setupSet.setupFoodSet.IsPrintNumByDetail = pnlFoodSetup.chkIsPrintBumByDetail.Checked;
        }

        //是否旧版打印小票
        private void chkIsOldMinPrint_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsOldMinPrint = pnlFoodSetup.chkIsOldMinPrint.Checked;
        }

        //是否打印子套餐明细
        private void chkIsPrintZCItem_Click(object sender, EventArgs e)
        {
            setupSet.setupFoodSet.IsPrintZCItem = pnlFoodSetup.chkIsPrintZCItem.Checked;
        }


        public void cbxIsPrintSaleTime_Click(object sender, EventArgs e)
        {
            // Print-page options are kept in setupPrintPageSet and read from pnlPageSet.
            setupSet.setupPrintPageSet.IsPrintSaleTime = pnlPageSet.cbxIsPrintSaleTime.Checked;
        }

        private void chbIsHandWrite_Click(object sender, EventArgs e)
        {
            setupSet.setupOpSet.IsHandWrite = panelSetupOPNew.chbIsHandWrite.Checked;
        }

        #region  重置到默认大小

        private void btnRest_Click(object sender, EventArgs e)
        {
            try
            {
                // The defaults are applied only when the user answers Yes.
                DialogResult dr = MessageBoxEx.Show(this, "您确定要重置到默认大小吗？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.Yes)
                {
                    //宽度
                    panelSetupOPNew.txtItemWidth.Text = "180";
                    //高度
                    panelSetupOPNew.txtItemHeight.Text = "80";
                    //图片宽度
                    panelSetupOPNew.txtpicwidth.Text = "64";
                    //图片高度
                    panelSetupOPNew.txtpicheight.Text = "64";
                    MessageBoxEx.Show("重置成功");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmSetupNew), ex);
            }
        }

        #endregion 重置到默认大小
        private void btnNewMainSet_Click(object sender, EventArgs e)
        {
            // Shows the new main-screen settings panel, using the same hide-then-fill pattern.
            HidePnlMain();
            pnlNewMainSet.Dock = DockStyle.Fill;
            pnlNewMainSet.Visible = true;
        }

        private void panelSetupOPNew_Load(object sender, EventArgs e)
        {

        }

        private void btnComSet_Click(object sender, EventArgs e)
        {
            // Shows the communication settings panel, using the same hide-then-fill pattern.
            HidePnlMain();
            pnlComSet.Dock = DockStyle.Fill;
            pnlComSet.Visible = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose. The base class
            // is always called last, whatever the branch does.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
