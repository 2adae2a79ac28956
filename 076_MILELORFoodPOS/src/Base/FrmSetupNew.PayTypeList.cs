/*
 * Shows and edits the payment-method setup of the system settings form, and also holds the event
 * handlers for the print, system, UI and cash-drawer panels. Each payment-method action sends one
 * request through BizPayInfoTmp, which returns the full method list. RemoveInvisiblePayWays then
 * drops methods that are switched off, and the list is split by display_flag: hidden methods go to
 * LstAll and shown ones to LstView, each ordered by item_sort. The other regions copy control
 * states into posConfig or SysParam, check the values typed in, or test the cash drawer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Threading;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using MILELOR.Food.POS.Base.Setup;
using MILELOR.Food.POS.Device;

namespace MILELOR.Food.POS.Base
{
    /// <summary>
    /// 新的系统设置
    /// </summary>
    public partial class FrmSetupNew : FormBase
    {
        #region 付款方式设置

        /// <summary>
        /// 根据参数加载付款方式
        /// </summary>
        /// <param name="param"></param>
        private void ShowLstView(IEnumerable<bi_payinfotmpParam> param)
        {
            // A null list leaves both the list view and its items as they are; an empty list still
            // clears the view below.
            if (param == null) return;
            try
            {
                // The refresh can be reached from another thread, so the call is sent back to the
                // thread that owns the list view and runs this method again there.
                if (pnlPayTypeSet1.LstView.InvokeRequired)
                {
                    pnlPayTypeSet1.LstView.Invoke(new ThreadStart(() => { ShowLstView(param); }));
                }
                else
                {
                    // The view is rebuilt from scratch on every refresh, so items left over from
                    // the earlier state never remain.
                    pnlPayTypeSet1.LstView.Items.Clear();
                    foreach (var p in param)
                    {
                        string strName = p.display_name;
                        string strHotKey = string.Empty;
                        // A key made only of spaces counts as no hotkey, so no modifier text is
                        // shown for it either.
                        if (!string.IsNullOrEmpty(p.hot_key) && p.hot_key.Trim() != "")
                        {
                            // Modifiers are joined in the fixed order Ctrl, Alt, Shift, and the
                            // key comes last. With isctrl and isshift set and hot_key "F5", the
                            // text becomes "Ctrl", then "Ctrl+Shift", then "Ctrl+Shift+F5".
                            if (p.isctrl)
                            {
                                if (string.IsNullOrEmpty(strHotKey))
                                {
                                    strHotKey += "Ctrl";
                                }
                                else
                                {
                                    strHotKey += "+Ctrl";
                                }
                            }
                            if (p.isalt)
                            {
                                if (string.IsNullOrEmpty(strHotKey))
                                {
                                    strHotKey += "Alt";
                                }
                                else
                                {
                                    strHotKey += "+Alt";
                                }
                            }
                            if (p.isshift)
                            {
                                if (string.IsNullOrEmpty(strHotKey))
                                {
                                    strHotKey += "Shift";
                                }
                                else
                                {
                                    strHotKey += "+Shift";
                                }
                            }
                            if (string.IsNullOrEmpty(strHotKey))
                            {
                                strHotKey += p.hot_key;
                            }
                            else
                            {
                                strHotKey = strHotKey + "+" + p.hot_key;
                            }
                        }
                        if (!string.IsNullOrEmpty(strHotKey) && strHotKey != "")
                            strName = p.display_name + "(" + strHotKey + ")";
                        // softid 0 marks a method as built-in and any other value marks it as
                        // custom. GetDisplayCount counts items by this text prefix, so the two
                        // must stay the same.
                        if (p.softid == 0)
                        {
                            strName = "【内置】" + strName;
                        }
                        else
                        {
                            strName = "【自定】" + strName;
                        }
                        var lstItem = new ListViewItem();
                        lstItem.Text = strName;
                        // Name holds pay_way, which the hide, show and move handlers pass to the
                        // business layer. Tag holds the full model, which btnSetHotKey reads.
                        lstItem.Name = p.pay_way;
                        lstItem.Tag = p;
                        pnlPayTypeSet1.LstView.Items.Add(lstItem);
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LstView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click on a shown method does the same as the remove button: it moves the
            // method back to the full list.
            SetHidden();
        }

        /// <summary>
        /// 移除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelLstView_Click(object sender, EventArgs e)
        {
            SetHidden();
        }

        /// <summary>
        /// 设置要隐藏的，并且刷新控件
        /// </summary>
        private void SetHidden()
        {
            // Only the first selected item is used. When nothing is selected, no request is sent
            // and both lists stay unchanged.
            var bLL = new BizPayInfoTmp();
            try
            {

                if (pnlPayTypeSet1.LstView.SelectedItems?.Count > 0)
                {
                    var item = pnlPayTypeSet1.LstView.SelectedItems[0];
                    // The returned result holds the whole method list after the change, not only
                    // the changed method. Both lists are rebuilt from it, so the screen follows
                    // the stored state.
                    PageQueryResult<bi_payinfotmpParam> pqr = bLL.SetHiddenAndReurn(item.Name);
                    if (pqr.bResult)
                    {
                        // Pay ways "111" and "112" are dropped from both lists while they are not
                        // visible, so they never show in either list.
                        RemoveInvisiblePayWays(pqr);
                        // A null LstResult gives null here; ShowLstView then returns early, and
                        // the lists are not refreshed.
                        var everyOne = pqr.LstResult?.Where(p => p.display_flag == false).OrderBy(p => p.item_sort);
                        ShowLstAll(everyOne);
                        var lstItems = pqr.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort);
                        ShowLstView(lstItems);
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }



        /// <summary>
        /// 获取快捷方式栏位的显示数量
        /// </summary>
        /// <returns></returns>
        private int GetDisplayCount()
        {
            // The count covers only items whose text starts with the built-in prefix set in
            // ShowLstView. Custom methods in the shown list are not counted.
            int iCount = 0;
            try
            {
                // When the list view is empty, the result is 0.
                if (pnlPayTypeSet1.LstView.Items?.Count > 0)
                {
                    foreach (ListViewItem item in pnlPayTypeSet1.LstView.Items)
                    {
                        if (item.Text.StartsWith("【内置】")) iCount++;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
            return iCount;
        }

        /// <summary>
        /// 设置要显示的，并且刷新控件
        /// </summary>
        private void SetShow()
        {
            var bLL = new BizPayInfoTmp();
            try
            {
                if (pnlPayTypeSet1.LstAll.SelectedItems?.Count > 0)
                {
                    // The limit is checked before the request is sent. With 7 built-in methods
                    // already shown, the eighth is refused and nothing changes.
                    int iCount = GetDisplayCount();
                    if (iCount >= 7)
                    {
                        MessageBoxEx.Show("内置付款方式个数不能超过7个");
                        return;
                    }
                    var item = pnlPayTypeSet1.LstAll.SelectedItems[0];
                    // The selected item's Name, which is its pay_way, chooses the method to show;
                    // the returned full list is then split the same way as in SetHidden.
                    PageQueryResult<bi_payinfotmpParam> pqr = bLL.SetDisplayAndReurn(item.Name);
                    if (pqr.bResult)
                    {
                        RemoveInvisiblePayWays(pqr);
                        var everyOne = pqr.LstResult?.Where(p => p.display_flag == false).OrderBy(p => p.item_sort);
                        ShowLstAll(everyOne);
                        var lstItems = pqr.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort);
                        ShowLstView(lstItems);
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(GetType(), e);
            }
        }

        /// <summary>
        /// 去掉不可见的付款方式
        /// </summary>
        /// <param name="pqr"></param>
        private void RemoveInvisiblePayWays(PageQueryResult<bi_payinfotmpParam> pqr)
        {
            // Find removes only the first entry with the code. The list is changed in place, so
            // this has to run before the two lists are filtered from it.
            if (!StaticModel.IsZDVisible)
            {
                var model = pqr.LstResult?.Find(p => p.pay_way == "111");
                if (model != null)
                {
                    pqr.LstResult.Remove(model);
                }
            }
            if (!StaticModel.IsBWCloudVIPVisible)
            {
                var model = pqr.LstResult?.Find(p => p.pay_way == "112");
                if (model != null)
                {
                    pqr.LstResult.Remove(model);
                }
            }
        }

        /// <summary>
        /// 全部移除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelAllLstView_Click(object sender, EventArgs e)
        {
            var bLL = new BizPayInfoTmp();
            try
            {
                // The call with no argument applies to all pay ways. Like SetHidden, this path
                // and the ones below filter out "111" and "112".
                PageQueryResult<bi_payinfotmpParam> pqr = bLL.SetHiddenAndReurn();
                if (pqr.bResult)
                {
                    RemoveInvisiblePayWays(pqr);
                    var everyOne = pqr.LstResult?.Where(p => p.display_flag == false).OrderBy(p => p.item_sort);
                    ShowLstAll(everyOne);
                    var lstItems = pqr.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort);
                    ShowLstView(lstItems);
                }
            }
            catch (Exception e1)
            {
                Log.WriteLog(GetType(), e1);
            }
        }

        /// <summary>
        /// 新增快捷方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddLstView_Click(object sender, EventArgs e)
        {
            SetShow();
        }

        /// <summary>
        /// 新增快捷方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LstAll_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SetShow();
        }

        /// <summary>
        /// 全部新增快捷方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddAllLstView_Click(object sender, EventArgs e)
        {
            var bLL = new BizPayInfoTmp();
            try
            {
                // This call has no argument, unlike the one in SetShow, and it does not go through
                // GetDisplayCount, so the limit of 7 built-in methods is not checked here.
                PageQueryResult<bi_payinfotmpParam> pqr = bLL.SetDisplayAndReurn();
                if (pqr.bResult)
                {
                    RemoveInvisiblePayWays(pqr);
                    var everyOne = pqr.LstResult?.Where(p => p.display_flag == false).OrderBy(p => p.item_sort);
                    ShowLstAll(everyOne);
                    var lstItems = pqr.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort);
                    ShowLstView(lstItems);
                }
            }
            catch (Exception e1)
            {
                Log.WriteLog(GetType(), e1);
            }
        }

        /// <summary>
        /// 上移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            var bLL = new BizPayInfoTmp();
            try
            {
                if (pnlPayTypeSet1.LstView.SelectedItems?.Count > 0)
                {
                    var item = pnlPayTypeSet1.LstView.SelectedItems[0];
                    // The move is sent by pay_way, and the new order comes back through item_sort.
                    // Both lists are then re-sorted from the result.
                    PageQueryResult<bi_payinfotmpParam> pqr = bLL.MoveUpAndReurn(item.Name);
                    if (pqr.bResult)
                    {
                        RemoveInvisiblePayWays(pqr);
                        var everyOne = pqr.LstResult?.Where(p => p.display_flag == false).OrderBy(p => p.item_sort);
                        ShowLstAll(everyOne);
                        var lstItems = pqr.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort);
                        ShowLstView(lstItems);
                    }
                }
            }
            catch (Exception e1)
            {
                Log.WriteLog(GetType(), e1);
            }
        }

        /// <summary>
        /// 下移
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            var bLL = new BizPayInfoTmp();
            try
            {
                if (pnlPayTypeSet1.LstView.SelectedItems?.Count > 0)
                {
                    var item = pnlPayTypeSet1.LstView.SelectedItems[0];
                    // Works the same as btnUp_Click, but moves the method the other way in
                    // item_sort.
                    PageQueryResult<bi_payinfotmpParam> pqr = bLL.MoveDownAndReurn(item.Name);
                    if (pqr.bResult)
                    {
                        RemoveInvisiblePayWays(pqr);
                        var everyOne = pqr.LstResult?.Where(p => p.display_flag == false).OrderBy(p => p.item_sort);
                        ShowLstAll(everyOne);
                        var lstItems = pqr.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort);
                        ShowLstView(lstItems);
                    }
                }
            }
            catch (Exception e1)
            {
                Log.WriteLog(GetType(), e1);
            }
        }

        /// <summary>
        /// 还原成默认方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangeOld_Click(object sender, EventArgs e)
        {
            var bLL = new BizPayInfoTmp();
            try
            {
                // The returned list replaces both lists, so any hiding, showing or reordering done
                // before is no longer shown.
                PageQueryResult<bi_payinfotmpParam> pqr = bLL.RestoreDefaultAndReurn();
                if (pqr.bResult)
                {
                    RemoveInvisiblePayWays(pqr);
                    var everyOne = pqr.LstResult?.Where(p => p.display_flag == false).OrderBy(p => p.item_sort);
                    ShowLstAll(everyOne);
                    var lstItems = pqr.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort);
                    ShowLstView(lstItems);
                }
            }
            catch (Exception e1)
            {
                Log.WriteLog(GetType(), e1);
            }
        }

        /// <summary>
        /// 设置热键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetHotKey_Click(object sender, EventArgs e)
        {
            // The two lists keep separate selections, so the user could have picked an item in
            // each. Exactly one of the two must hold a selection, otherwise a message is shown and
            // the method stops.
            var bAllFlag = (pnlPayTypeSet1.LstAll.SelectedItems?.Count > 0);
            var bViewFlag = (pnlPayTypeSet1.LstView.SelectedItems?.Count > 0);
            if (bAllFlag && bViewFlag)
            {
                MessageBoxEx.Show("请只选择一种支付方式进行快捷键设置");
                return;
            }
            if (!bAllFlag && !bViewFlag)
            {
                MessageBoxEx.Show("请选择一种支付方式进行快捷键设置");
                return;
            }
            bi_payinfotmpParam oModel = null;
            if (bAllFlag)
            {
                if (pnlPayTypeSet1.LstAll.SelectedItems?.Count > 0)
                {
                    var item = pnlPayTypeSet1.LstAll.SelectedItems[0];
                    oModel = item.Tag as bi_payinfotmpParam;
                }
            }
            if (bViewFlag)
            {
                if (pnlPayTypeSet1.LstView.SelectedItems?.Count > 0)
                {
                    var item = pnlPayTypeSet1.LstView.SelectedItems[0];
                    oModel = item.Tag as bi_payinfotmpParam;
                }
            }
            // oModel comes from the item's Tag, which ShowLstView sets. It is null only if an
            // item's Tag is not a bi_payinfotmpParam.
            if (oModel == null)
            {
                MessageBoxEx.Show("未知错误");
                return;
            }
            // Methods flagged is_system are refused before the hotkey dialog opens.
            if (oModel.is_system)
            {
                MessageBoxEx.Show("系统内置的付款方式无法设置快捷键");
                return;
            }
            var frm = new FrmSetHotKey(oModel);
            frm.ShowInTaskbar = false;
            // Only an OK result reloads the method list through LoadPayType. On any other result
            // the lists stay as they were.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                LoadPayType();
            }
            frm.Dispose();
        }
        #endregion

        #region 打印设置控件
        /// <summary>
        /// Gets the port chosen in FrmSelOption through its BackSelValue event and writes it into
        /// the printer port text box.
        /// </summary>
        private void SelPrintpPort(string value)
        {
            pnlPrintSetup1.pnlPrint1.txtPostName.Text = value;
        }
        private void txtPostName_Click(object sender, EventArgs e)
        {
            // seloption holds the port options; when it is null, a message is shown and no picker
            // opens.
            if (seloption == null)
            {
                MessageBoxEx.Show("配置文件不存在！");
                return;
            }
            FrmSelOption frm = new FrmSelOption(seloption.Printer_parallelport);
            frm.BackSelValue += SelPrintpPort;
            frm.ShowDialog();
        }
        private void cmbSelMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected menu is written to both SysParam.PosMenu and
            // posConfig.itemSetup.menu_no, so both hold the same value.
            SysParam.PosMenu = Utils.ToStringEx(pnlSystemSet1.cmbSelMenu.SelectedValue);
            posConfig.itemSetup.menu_no = Utils.ToStringEx(pnlSystemSet1.cmbSelMenu.SelectedValue);
        }
        #endregion



        #region 系统设置
        private void btnIsPosMenu_Click(object sender, EventArgs e)
        {
            // The menu combo is enabled only while the POS menu option is checked.
            pnlSystemSet1.cmbSelMenu.Enabled = pnlSystemSet1.btnIsPosMenu.Checked;
        }

        /// <summary>
        /// Dinner mode shows the bar checkbox, the buffet group and both desk groups.
        /// </summary>
        private void rdoDinner_Click(object sender, EventArgs e)
        {
            pnlSystemSet1.cbxBar.Visible = pnlSystemSet1.grpBuffet.Visible =
                pnlUiSet1.grpDesk.Visible = pnlUiSet1.grpDeskColor.Visible = true;
        }

        /// <summary>
        /// Snack mode hides the same four controls that dinner mode shows.
        /// </summary>
        private void rdoSnack_Click(object sender, EventArgs e)
        {
            pnlSystemSet1.cbxBar.Visible = pnlSystemSet1.grpBuffet.Visible =
                pnlUiSet1.grpDesk.Visible = pnlUiSet1.grpDeskColor.Visible = false;
        }

        /// <summary>
        /// Milk-tea mode hides the buffet and desk groups but leaves cbxBar as it is, so it keeps
        /// the visibility set by the mode chosen before.
        /// </summary>
        private void rdoMilkTea_Click(object sender, EventArgs e)
        {
            pnlSystemSet1.grpBuffet.Visible =
                pnlUiSet1.grpDesk.Visible = pnlUiSet1.grpDeskColor.Visible = false;
        }
        #endregion


        #region UI设置
        /// <summary>
        /// Convert.ToInt32 throws on empty or non-numeric text, so clearing the box or typing
        /// letters leads to the same message and reset as a value below 1. For example, "0" and ""
        /// both become "5".
        /// </summary>
        private void txtDeskRow_TextChanged(object sender, EventArgs e)
        {
            TextBoxEx eTxt = (TextBoxEx)sender;
            try
            {
                if (Convert.ToInt32(eTxt.Text.Trim()) < 1)
                {
                    MessageBoxEx.Show("行列 最小值为1！");
                    // Setting Text raises TextChanged again. "5" passes the check, so this second
                    // run stops without another message.
                    eTxt.Text = "5";
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("行列 最小值为1！");
                eTxt.Text = "5";
            }
        }

        private void textBoxEx4_TextChanged(object sender, EventArgs e)
        {
            // This uses the same check and reset as txtDeskRow_TextChanged: the text is parsed as
            // a whole number and compared with 1.
            TextBoxEx eTxt = (TextBoxEx)sender;
            try
            {
                if (Convert.ToInt32(eTxt.Text.Trim()) < 1)
                {
                    MessageBoxEx.Show("时间间隔 最小值为5秒！");
                    eTxt.Text = "5";
                }
            }
            catch (Exception)
            {
                MessageBoxEx.Show("时间间隔 最小值为5秒！");
                eTxt.Text = "5";
            }
        }
        #endregion

        #region 打印设置
        private void btnTableList_Click(object sender, EventArgs e)
        {
            // The table-list option cannot stay checked without a template name, so it is
            // unchecked again after the message.
            if (pnlPrintSetup1.pnlPrint1.btnTableList.Checked && string.IsNullOrEmpty(Utils.ToStringEx(pnlPrintSetup1.pnlPrint1.cmbTableListName.Text)))
            {
                MessageBoxEx.Show("请先设定台单打印模板！");
                pnlPrintSetup1.pnlPrint1.btnTableList.Checked = false;
            }
        }
        #endregion


        #region 钱箱设置
        private void btnMoneyBoxTest_Click(object sender, EventArgs e)
        {
            try
            {
                // The drawer settings on the panel are stored and written to Config.xml before the
                // test, and the test then reads its settings from PosConfig.PosInstance.
                SaveMoenyBox();
                Xml.SaveConfig(posConfig, "", "Config.xml");
                string errormsg = string.Empty;
                // Network printing opens a drawer wired to the printer through the printer on a
                // background thread and shows no result; a drawer on its own port is tested below.
                if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.Net && PosConfig.PosInstance.MoneyBox.IsConPrinter)
                {
                    if (PosConfig.PosInstance.MoneyBox.IsConPrinter)
                    {
                        string cmdString = string.Empty;
                        // MoneyBoxCmd is only logged here. The job passed to the print thread
                        // holds just the single line of text below.
                        cmdString = PosConfig.PosInstance.MoneyBox.MoneyBoxCmd;
                        Log.WriteDebug("开钱箱指令：" + cmdString);
                        List<PrintText> ptList = new List<PrintText> { };
                        ptList.Add(new PrintText { isBig = false, isCenter = false, text = "打开钱箱" });
                        // The job runs on a background thread, so it does not hold up the form and
                        // does not stop the application from closing. Its result is not reported
                        // to the user.
                        Thread thread = new Thread(new BizPrint().RunIpPubPrint) { IsBackground = true };
                        thread.Start(ptList);
                    }
                }
                else
                {
                    // Otherwise the drawer is opened directly, and errormsg carries the reason
                    // when it fails.
                    if (Cashbox.Open(ref errormsg))
                    {
                        MessageBoxEx.Show(this, "打开钱箱成功");
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + errormsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the FrmSetup type, not GetType(), and no message is
                // shown to the user.
                Log.WriteLog(typeof(FrmSetup), ex);
            }
        }

        private void btnIsOnlinePrint_Click(object sender, EventArgs e)
        {
            // The checkbox state is copied into posConfig. While the drawer goes through the
            // printer, the COM port combo is disabled, because no separate port is used.
            posConfig.MoneyBox.IsConPrinter = pnlMoneyBox1.btnIsOnlinePrint.Checked;
            if (pnlMoneyBox1.btnIsOnlinePrint.Checked)
            {
                pnlMoneyBox1.cmbMoneyCom.Enabled = false;
            }
            else
            {
                pnlMoneyBox1.cmbMoneyCom.Enabled = true;
            }
        }

        #endregion
    }
}
