/*
 * Handles the setup form's payment-type list buttons, where LstAll shows the hidden pay types and
 * LstView shows the displayed ones. Each handler that changes the list calls one BizPayInfoTmp
 * method. That method returns the full updated list, which is split by display_flag, ordered by
 * item_sort and drawn into both lists. A hot key can only be set for one selected, non-system pay
 * type at a time. Exceptions from the business calls are written to the log and never shown to the
 * user.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using System;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetup : FormBase
    {
        /// <summary>
        /// Hides every pay type at once. If bResult is false, both lists stay as they were.
        /// </summary>
        private void btnDelAllLstView_Click(object sender, EventArgs e)
        {
            BizPayInfoTmp objBiz = new BizPayInfoTmp();
            try
            {
                PageQueryResult<bi_payinfotmpParam> result = objBiz.SetHiddenAndReurn();
                if (result.bResult)
                {
                    // The null-conditional operator passes null, not an empty sequence, to
                    // ShowLstAll and ShowLstView when LstResult is null.
                    ShowLstAll(result.LstResult?.Where(p => !p.display_flag).OrderBy(p => p.item_sort));
                    ShowLstView(result.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Clicking the add button and double-clicking an entry in LstAll both go through SetShow,
        /// so they behave the same.
        /// </summary>
        private void btnAddLstView_Click(object sender, EventArgs e)
        {
            this.SetShow();
        }

        private void LstAll_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.SetShow();
        }

        /// <summary>
        /// Opposite of the hide-all handler: SetDisplayAndReurn marks every pay type as displayed,
        /// then both lists are rebuilt from the returned list.
        /// </summary>
        private void btnAddAllLstView_Click(object sender, EventArgs e)
        {
            BizPayInfoTmp objBiz = new BizPayInfoTmp();
            try
            {
                PageQueryResult<bi_payinfotmpParam> result = objBiz.SetDisplayAndReurn();
                if (result.bResult)
                {
                    ShowLstAll(result.LstResult?.Where(p => !p.display_flag).OrderBy(p => p.item_sort));
                    ShowLstView(result.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Moves the first selected displayed pay type up by one place, found by its ListViewItem
        /// Name. With nothing selected in LstView, no call is made.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            BizPayInfoTmp objBiz = new BizPayInfoTmp();
            try
            {
                if (LstView.SelectedItems?.Count > 0)
                {
                    ListViewItem selectItem = LstView.SelectedItems[0];

                    // The whole returned list is redrawn, not just the moved item, so the new
                    // item_sort order shows in both lists.
                    PageQueryResult<bi_payinfotmpParam> result = objBiz.MoveUpAndReurn(selectItem.Name);
                    if (result.bResult)
                    {
                        ShowLstAll(result.LstResult?.Where(p => !p.display_flag).OrderBy(p => p.item_sort));
                        ShowLstView(result.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Same as moving up, but calls MoveDownAndReurn for the first selected item in LstView.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            BizPayInfoTmp objBiz = new BizPayInfoTmp();
            try
            {
                if (LstView.SelectedItems?.Count > 0)
                {
                    ListViewItem selectItem = LstView.SelectedItems[0];

                    PageQueryResult<bi_payinfotmpParam> result = objBiz.MoveDownAndReurn(selectItem.Name);
                    if (result.bResult)
                    {
                        ShowLstAll(result.LstResult?.Where(p => !p.display_flag).OrderBy(p => p.item_sort));
                        ShowLstView(result.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort));
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// RestoreDefaultAndReurn resets the pay types, and both lists are refilled from its result
        /// just like the other buttons.
        /// </summary>
        private void btnChangeOld_Click(object sender, EventArgs e)
        {
            BizPayInfoTmp objBiz = new BizPayInfoTmp();
            try
            {
                PageQueryResult<bi_payinfotmpParam> result = objBiz.RestoreDefaultAndReurn();
                if (result.bResult)
                {
                    ShowLstAll(result.LstResult?.Where(p => !p.display_flag).OrderBy(p => p.item_sort));
                    ShowLstView(result.LstResult?.Where(p => p.display_flag).OrderBy(p => p.item_sort));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Exactly one list may have a selection. A selection in both lists, or in neither, only
        /// shows a prompt and ends the handler.
        /// </summary>
        private void btnSetHotKey_Click(object sender, EventArgs e)
        {
            bool bLstAllSelect = LstAll.SelectedItems?.Count > 0;
            bool bLstViewSelect = LstView.SelectedItems?.Count > 0;

            if (bLstAllSelect && bLstViewSelect)
            {
                MessageBoxEx.Show("请只选择一种支付方式进行快捷键设置");
            }
            else if (!bLstAllSelect && !bLstViewSelect)
            {
                MessageBoxEx.Show("请选择一种支付方式进行快捷键设置");
            }
            else
            {
                bi_payinfotmpParam objInfo = null;
                if (bLstAllSelect)
                {
                    if (LstAll.SelectedItems?.Count > 0)
                    {
                        ListViewItem selectItem = LstAll.SelectedItems[0];
                        objInfo = selectItem.Tag as bi_payinfotmpParam;
                    }
                }
                // By this point only one list has a selection, so just one of these two blocks
                // sets objInfo from the item's Tag.
                if (bLstViewSelect)
                {
                    if (LstView.SelectedItems?.Count > 0)
                    {
                        ListViewItem selectItem = LstView.SelectedItems[0];
                        objInfo = selectItem.Tag as bi_payinfotmpParam;
                    }
                }
                // objInfo is null when the selected item's Tag is not a bi_payinfotmpParam, and
                // the user only sees a generic error.
                if (objInfo == null)
                {
                    MessageBoxEx.Show("未知错误");
                }
                else
                {
                    // Pay types flagged is_system are refused before the hot key dialog opens.
                    if (objInfo.is_system)
                        MessageBoxEx.Show("系统内置的付款方式无法设置快捷键");
                    else
                    {
                        using (FrmSetHotKey frmSetHotKey = new FrmSetHotKey(objInfo))
                        {
                            frmSetHotKey.ShowInTaskbar = false;
                            // LoadPayType runs only when the dialog returns OK. The using block
                            // disposes the dialog whether or not it was confirmed.
                            if (frmSetHotKey.ShowDialog() == DialogResult.OK)
                            {
                                LoadPayType();
                            }
                        }
                    }
                }
            }
        }

        private void rdoDinner_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void labelEx90_Click(object sender, EventArgs e)
        {

        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only when disposing is true, so a call with disposing false
            // reaches only base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
