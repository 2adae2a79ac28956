/*
 * Settings-form code that saves and restores the local, per-machine options, wires the navigation
 * buttons to their tabs, and lays out the receipt-printer controls for the chosen print mode.
 * SaveSysLocalValue turns each option control into an id/value row keyed by the control's name and
 * sends the whole list to BizSystem.UpdateLocalSystem in one call, and LoadSysLocalValue reads the
 * rows back through BizSystem.GetListLocalValue and matches them to controls by the same ids. The
 * ids are the contract between the two methods, so a key renamed on one side must be renamed on
 * the other. Print-mode buttons go through SelPrintPost, and ShowPrintStyle moves and hides the
 * related controls.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Pay;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace MILELOR.Food.POS.Base
{
    public partial class FrmSetup : FormBase
    {
        #region 系统公用配置
        /// <summary>
        /// 保存系统设置
        /// </summary>
        private bool SaveSysLocalValue()
        {
            // Stays false unless the update call returns without throwing, so the caller can tell
            // whether the settings were stored.
            bool bResult = false;
            // Any exception while reading the controls or saving is logged and swallowed, and the
            // method then returns false instead of passing the error up.
            try
            {
                // Every row gets the same softid, so all saved rows fall under the current
                // software id, and sys_id is always the control's name as text.
                List<sys_localsystemParam> lstParams = new List<sys_localsystemParam>();
                // The stock selector saves its SelectedValue, not its displayed text, turned into
                // a string with ToStringEx.
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "cmbSelStock",
                    sys_value = cmbSelStock.SelectedValue.ToStringEx()
                });

                // This combo saves its Text, so whatever the user typed or picked is stored as it
                // is and put back through Text on load.
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "cmbItemNothing",
                    sys_value = cmbItemNothing.Text
                });
                //是否同意沽清
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsChangeNum",
                    sys_value = btnIsChangeNum.Checked ? "true" : "false"
                });
                // Each toggle from here on is saved as the lower-case string "true" or "false",
                // which is the only form the load switch recognises as checked.
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnOtherExpenses",
                    sys_value = btnOtherExpenses.Checked ? "true" : "false"
                });
                //自动存单
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsAutoSaveOrder",
                    sys_value = btnIsAutoSaveOrder.Checked ? "true" : "false"
                });
                //明细指定营业员
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnSetDetailSaleMemo",
                    sys_value = btnSetDetailSaleMemo.Checked ? "true" : "false"
                });
                //修改营业员
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnUpdateSaleMan",
                    sys_value = btnUpdateSaleMan.Checked ? "true" : "false"
                });
                //开台选择餐位
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsEntertablet_no",
                    sys_value = btnIsEntertablet_no.Checked ? "true" : "false"
                });
                //接单打印

                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnSSCS",
                    sys_value = btnSSCS.Checked ? "true" : "false"
                });
                //点菜相同口味
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnItemTaste",
                    sys_value = btnItemTaste.Checked ? "true" : "false"
                });
                //会员自动注销
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnVIPNOAutoFinsh",
                    sys_value = btnVIPNOAutoFinsh.Checked ? "true" : "false"
                }); //相同菜式合并
                // The rows are added in a fixed order, but the load side matches by sys_id and
                // ignores position, so the order here can change freely.
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsMergeDetail",
                    sys_value = btnIsMergeDetail.Checked ? "true" : "false"
                });
                //相同口味合并
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsMergeTaste",
                    sys_value = btnIsMergeTaste.Checked ? "true" : "false"
                });
                //是否打印校验码在菜式上打印
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsPrintCheckCode",
                    sys_value = btnIsPrintCheckCode.Checked ? "true" : "false"
                });
                //是否打印会员余额

                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsPrintVipstore",
                    sys_value = btnIsPrintVipstore.Checked ? "true" : "false"
                });
                //是否打印会员积分
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsPriVIPIntegral",
                    sys_value = btnIsPrintVIPIntegral.Checked ? "true" : "false"
                });
                //切单按单号切
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsCutSheetno",
                    sys_value = btnIsCutSheetno.Checked ? "true" : "false"
                });
                //切单按切 编号切
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsCutItemName",
                    sys_value = btnIsCutItemName.Checked ? "true" : "false"
                });
                // The id matches the control name in lower case, and the load switch uses the same
                // spelling, so the two must stay identical character for character.
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnprintserial",
                    sys_value = btnprintserial.Checked ? "true" : "false"
                });
                //打印单打餐位号
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsPrintDeskCode",
                    sys_value = btnIsPrintDeskCode.Checked ? "true" : "false"
                });
                //随单打印校验码
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnIsPrintCode",
                    sys_value = btnIsPrintCode.Checked ? "true" : "false"
                });
                //切单按类
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnDefultCls",
                    sys_value = btnDefultCls.Checked ? "true" : "false"
                });

                //账单录单备注
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnShowLDWin",
                    sys_value = btnShowLDWin.Checked ? "true" : "false"
                });
                //是否显示打印打菜员
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnShowDCY",
                    sys_value = btnShowDCY.Checked ? "true" : "false"
                });
                //是否显示打印营业员
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnShowYYY",
                    sys_value = btnShowYYY.Checked ? "true" : "false"
                });
                // Saved under its control name like the other toggles; the load switch has a case
                // with the same id.
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnPayDeposit",
                    sys_value = btnPayDeposit.Checked ? "true" : "false"
                });
                //自助餐自动开台
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnOpenDeskBuffet",
                    sys_value = btnOpenDeskBuffet.Checked ? "true" : "false"
                });
                //账单录单时强制输入押金
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnDKALLDEPOSIT",
                    sys_value = btnDKALLDEPOSIT.Checked ? "true" : "false"
                });
                //账单录单时显示进入时间
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnShowDeskTime",
                    sys_value = btnShowDeskTime.Checked ? "true" : "false"
                });
                //菜单页眉居中
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnPurHeaderCenter",
                    sys_value = btnPurHeaderCenter.Checked ? "true" : "false"
                });
                //菜单页脚居中
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnPurBottomCenter",
                    sys_value = btnPurBottomCenter.Checked ? "true" : "false"
                });
                //仓管号，显示仓管号
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnStorage",
                    sys_value = btnShowSubNo.Checked ? "true" : "false"
                });
                //显示仓管号
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnShowSubNo",
                    sys_value = btnShowSubNo.Checked ? "true" : "false"
                });
                //厨房总单全部打印
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnCookTotalPrintAll",
                    sys_value = btnCookTotalPrintAll.Checked ? "true" : "false"
                });
                //置换后保存
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnSaveOrderAlterTip",
                    sys_value = btnSaveOrderAlterTip.Checked ? "true" : "false"
                });
                //多张账单清台
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnmoredeskpay",
                    sys_value = btnmoredeskpay.Checked ? "true" : "false"
                });
                //显示菜品图片
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnShowItemPic",
                    sys_value = btnShowItemPic.Checked ? "true" : "false"
                });
                //显示厨师长配置
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnshowcsPri",
                    sys_value = btnshowcsPri.Checked ? "true" : "false"
                });
                //修改菜式限量
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnChangedItemLimit",
                    sys_value = btnChangedItemLimit.Checked ? "true" : "false"
                });
                //显示菜式灯箱
                lstParams.Add(new sys_localsystemParam
                {
                    softid = SysParam.softId,
                    sys_id = "btnShowBigFood",
                    sys_value = btnShowBigFood.Checked ? "true" : "false"
                });
                // The full list goes out in a single request through the ListUpdate property of a
                // fresh parameter object, rather than one call per setting.
                BizSystem.UpdateLocalSystem(new sys_localsystemParam()
                {
                    ListUpdate = lstParams
                });
                // Reached only when UpdateLocalSystem has returned without an exception.
                bResult = true;
            }
            catch (Exception ex)
            {
                // The log entry is tagged with the form's runtime type, and nothing is shown to
                // the user here.
                Log.WriteLog(this.GetType(), ex);
            }
            // Returns true on success and false after any caught exception.
            return bResult;
        }

        /// <summary>
        /// 读取系统本地值
        /// </summary>
        private void LoadSysLocalValue()
        {
            // As in the save method, an exception is logged and swallowed, so controls may be left
            // partly loaded if a later step throws.
            try
            {
                // Fetches every stored local row at once, and the loop below matches them to
                // controls by sys_id.
                PageQueryResult<sys_localsystemParam> pqt = BizSystem.GetListLocalValue();
                // The defaults are set before the stored rows are applied, so a setting with no
                // saved row falls back to the value set here. Controls not listed in this block
                // keep whatever state they already had.
                btnShowLDWin.Checked = true;
                btnOtherExpenses.Checked = true;
                btnSSCS.Checked = true;
                btnItemTaste.Checked = true;
                btnVIPNOAutoFinsh.Checked = true;              
                // These toggles default to unchecked, while the group above and btnShowSubNo and
                // btnCookTotalPrintAll below default to checked.
                btnprintserial.Checked = false;
                btnShowDCY.Checked = false;
                btnShowYYY.Checked = false;
                btnPayDeposit.Checked = false;
                btnOpenDeskBuffet.Checked = false;
                btnShowDeskTime.Checked = false;
                btnPurHeaderCenter.Checked = false;
                btnPurBottomCenter.Checked = false;
                // Defaults to checked when no row for btnShowSubNo exists.
                btnShowSubNo.Checked = true;
                btnCookTotalPrintAll.Checked = true;
                btnSaveOrderAlterTip.Checked = false;
                btnmoredeskpay.Checked = false;
                btnShowItemPic.Checked = false;
                btnshowcsPri.Checked = false;
                btnChangedItemLimit.Checked = false;
                btnShowBigFood.Checked = false;
                // The switch runs only when the query reports success and returns at least one
                // row. On a failed or empty result every control keeps the defaults set just
                // above.
                if (pqt.bResult && pqt.LstResult != null && pqt.LstResult.Count > 0)
                {
                    // Rows are applied in the order returned. If two rows share a sys_id, the
                    // later one wins.
                    for (int i = 0; i < pqt.LstResult.Count; i++)
                    {
                        // Ids with no case, including any id the save method writes but this
                        // switch does not list, fall through to default and are ignored.
                        switch (pqt.LstResult[i].sys_id)
                        {
                            case "btnOtherExpenses":
                                // Only the exact lower-case string "true" checks the box. "True",
                                // "1", an empty string or null all give unchecked.
                                btnOtherExpenses.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "cmbItemNothing":
                                // The stored text is put back directly into Text, the same
                                // property the save method reads.
                                cmbItemNothing.Text = pqt.LstResult[i].sys_value;
                                break;
                            case "btnIsChangeNum":
                                // Restores the value saved under the same id, using the same
                                // exact-"true" test.
                                btnIsChangeNum.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnIsAutoSaveOrder":
                                // Same exact-match rule: any stored value other than "true" clears
                                // the box.
                                btnIsAutoSaveOrder.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnSetDetailSaleMemo":
                                // Restores the value saved under btnSetDetailSaleMemo.
                                btnSetDetailSaleMemo.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnUpdateSaleMan":
                                // Restores the value saved under btnUpdateSaleMan.
                                btnUpdateSaleMan.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnShowDCY":
                                // Overrides the unchecked default set before the loop.
                                btnShowDCY.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnShowYYY":
                                // Overrides the unchecked default set before the loop.
                                btnShowYYY.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnIsEntertablet_no":
                                // No default is set for this control before the loop, so without a
                                // row it keeps its current state.
                                btnIsEntertablet_no.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnSSCS":
                                // Overrides the checked default set before the loop.
                                btnSSCS.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnItemTaste":
                                // Overrides the checked default set before the loop.
                                btnItemTaste.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnVIPNOAutoFinsh":
                                // Overrides the checked default set before the loop.
                                btnVIPNOAutoFinsh.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnIsMergeDetail":
                                // Has no default before the loop and keeps its current state if no
                                // row exists.
                                btnIsMergeDetail.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnIsMergeTaste":
                                // Has no default before the loop and keeps its current state if no
                                // row exists.
                                btnIsMergeTaste.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnIsPrintCheckCode":
                                // Restores the value saved under the same id.
                                btnIsPrintCheckCode.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnIsPrintVipstore":
                                // Restores the value saved under the same id.
                                btnIsPrintVipstore.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            // The stored key is btnIsPriVIPIntegral while the control is
                            // btnIsPrintVIPIntegral, and the save method writes the same shortened
                            // key, so the two sides stay matched.
                            case "btnIsPriVIPIntegral":
                                btnIsPrintVIPIntegral.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnIsCutSheetno":
                                // Restores the value saved under btnIsCutSheetno.
                                btnIsCutSheetno.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnIsCutItemName":
                                // Restores the value saved under btnIsCutItemName.
                                btnIsCutItemName.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnprintserial":
                                // Overrides the unchecked default set before the loop.
                                btnprintserial.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnIsPrintDeskCode":
                                // Restores the value saved under btnIsPrintDeskCode.
                                btnIsPrintDeskCode.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnIsPrintCode":
                                // Restores the value saved under btnIsPrintCode.
                                btnIsPrintCode.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnDefultCls":
                                // Restores the value saved under btnDefultCls, spelled as it
                                // stands in the save method.
                                btnDefultCls.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;

                            // Overrides the checked default set before the loop.
                            case "btnShowLDWin":
                                // With a stored "false" this box ends unchecked even though its
                                // default was checked.
                                btnShowLDWin.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnPayDeposit":
                                // Overrides the unchecked default set before the loop.
                                btnPayDeposit.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnOpenDeskBuffet":
                                // Overrides the unchecked default set before the loop.
                                btnOpenDeskBuffet.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnDKALLDEPOSIT":
                                // Has no default before the loop and keeps its current state if no
                                // row exists.
                                btnDKALLDEPOSIT.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnShowDeskTime":
                                // Overrides the unchecked default set before the loop.
                                btnShowDeskTime.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnPurHeaderCenter":
                                // Overrides the unchecked default set before the loop.
                                btnPurHeaderCenter.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnPurBottomCenter":
                                // Overrides the unchecked default set before the loop.
                                btnPurBottomCenter.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnShowSubNo":
                                // Overrides the checked default set before the loop.
                                btnShowSubNo.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnCookTotalPrintAll":
                                // Overrides the checked default set before the loop.
                                btnCookTotalPrintAll.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnSaveOrderAlterTip":
                                // Overrides the unchecked default set before the loop.
                                btnSaveOrderAlterTip.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnmoredeskpay":
                                // Overrides the unchecked default set before the loop.
                                btnmoredeskpay.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnShowItemPic":
                                // Overrides the unchecked default set before the loop.
                                btnShowItemPic.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnshowcsPri":
                                // Overrides the unchecked default set before the loop.
                                btnshowcsPri.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnChangedItemLimit":
                                // Overrides the unchecked default set before the loop.
                                btnChangedItemLimit.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            case "btnShowBigFood":
                                // Overrides the unchecked default set before the loop.
                                btnShowBigFood.Checked = pqt.LstResult[i].sys_value == "true" ? true : false;
                                break;
                            // Unmatched ids are skipped on purpose, so stored rows for other
                            // settings do no harm.
                            default:
                                break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors from the query or from setting a control are logged here and not
                // rethrown.
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion
       

        #region cmbBranch_SelectedIndexChanged 分店选择

        /// <summary>
        /// 切换卡分店选择事件
        /// </summary> 
        private void cmbBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected stock is pushed at once into the shared SysParam.StockNo and the
            // posConfig item setup, so both take effect as soon as the selection changes, before
            // any save.
            SysParam.StockNo = cmbSelStock.SelectedValue.ToStringEx();
            // Uses the same SelectedValue conversion as the save method, so the running config and
            // the stored row hold the same string.
            posConfig.itemSetup.stock = cmbSelStock.SelectedValue.ToStringEx();
        }
        #endregion

        #region btnUI_Click 界面设置选项卡
        /// <summary>
        /// 界面设置选项卡
        /// </summary>
        private void btnUI_Click(object sender, EventArgs e)
        {
            // Each navigation button only switches tabCtrlSetup to its page and loads or saves
            // nothing.
            tabCtrlSetup.SelectedTab = tabUiSet;
        }
        #endregion

        #region btnGG_Click 广告设置
        /// <summary>
        /// 广告设置选项卡
        /// </summary>
        private void btnGG_Click(object sender, EventArgs e)
        {
            // Shows the tabDisplsySet page.
            tabCtrlSetup.SelectedTab = tabDisplsySet;
        }
        #endregion

        #region btnSetup_Click 系统设置
        /// <summary>
        /// 系统设置选项卡
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            // Shows the tabSystemSet page.
            tabCtrlSetup.SelectedTab = tabSystemSet;
        }
        #endregion

        #region btnPrintSetup_Click 小票打印配置
        /// <summary>
        /// 小票打印配置
        /// </summary>
        private void btnPrintSetup_Click(object sender, EventArgs e)
        {
            // Shows the tabPrintSetup page, whose panels LoadPrintCtrlView shows or hides.
            tabCtrlSetup.SelectedTab = tabPrintSetup;
        }
        #endregion

        #region btnPrintStyle_Click 小票打印样式
        /// <summary>
        /// 小票打印样式
        /// </summary>
        private void btnPrintStyle_Click(object sender, EventArgs e)
        {
            // Shows the tabPrintStyle page.
            tabCtrlSetup.SelectedTab = tabPrintStyle;
        }
        #endregion

        #region btnIsPrint_Click 是否启用打印
        /// <summary>
        /// 是否启用打印
        /// </summary>
        private void btnIsPrint_Click(object sender, EventArgs e)
        {
            // Re-applies the print-control visibility each time the print toggle is clicked, using
            // its new Checked state.
            LoadPrintCtrlView();
        }

        /// <summary>
        /// 加载打印控件是否可视
        /// </summary>
        private void LoadPrintCtrlView()
        {
            // Both group boxes follow the print toggle: checked shows them and unchecked hides
            // them.
            grpPrintType.Visible = btnIsPrint.Checked;
            grpPrintSetup.Visible = btnIsPrint.Checked;
            
            // Only direct children of tabPrintSetup are checked, so a PanelEx nested inside
            // another container is not reached by this loop.
            foreach (Control ctrl in tabPrintSetup.Controls)
            {
                // Only PanelEx children change. Other controls on the tab keep their current
                // visibility.
                if(ctrl is PanelEx)
                    ctrl.Visible= btnIsPrint.Checked;
            }
        }
        #endregion

        #region 根据打印选项显示样式
        /// <summary>
        /// 根据打印选项显示样式
        /// </summary>
        private void ShowPrintStyle(string option)
        {
            // A null option throws on Equals, and the exception is logged and swallowed here,
            // leaving the layout unchanged.
            try
            {
                // The option is matched against the enum names as strings. A value that matches no
                // branch leaves every control as it was.
                if (option.Equals(PrintMode.Ethernet.ToString()))
                {
                    // btnCutPaper is set visible only in this branch, and the other branches do
                    // not change its visibility.
                    pnlLine.Visible = true;
                    lblPrintModel.Visible = true;
                    cmbPrintModel1.Visible = true;
                    btnCutPaper.Visible = true;
                    txtPostName.Visible = false;
                    cmbPrintList.Visible = true;
                    // DropDown lets the user type a value into cmbPrintList as well as pick one,
                    // unlike the DropDownList style used for File and NONE.
                    cmbPrintList.DropDownStyle = ComboBoxStyle.DropDown;
                    // Rows are stacked under pnlLine. For example, with pnlLine at Y 100, Height
                    // 30 and a top margin of 3, the tail label and its number box go to Top 133.
                    lblPrintTail.Top = pnlLine.Location.Y + pnlLine.Height + lblPrintTail.Margin.Top;
                    numPrintLine.Top = pnlLine.Location.Y + pnlLine.Height + lblPrintTail.Margin.Top;
                    // Reads the tail label's new position, so this line must run after the line
                    // that moves it. With the tail at 133, a height of 20 and a margin of 3, the
                    // ticket row lands at 133 + 20 + 12 = 165.
                    lblPrintTicket.Top = lblPrintTail.Location.Y + lblPrintTail.Height + lblPrintTail.Margin.Top * 4;
                    numPrintNum.Top = lblPrintTail.Location.Y + lblPrintTail.Height + lblPrintTail.Margin.Top * 4;
                }
                else if (option.Equals(PrintMode.File.ToString()) || option.Equals(PrintMode.NONE.ToString()))
                {
                    // For File and NONE the line panel and model selector are hidden, and the tail
                    // row moves up into the model row's place.
                    pnlLine.Visible = false;
                    lblPrintModel.Visible = false;
                    cmbPrintModel1.Visible = false;
                    txtPostName.Visible = false;
                    cmbPrintList.Visible = true;
                    // DropDownList limits cmbPrintList to its listed items, so no free text can be
                    // typed in these modes.
                    cmbPrintList.DropDownStyle = ComboBoxStyle.DropDownList;
                    // The hidden model label and combo still report their positions, and the tail
                    // row takes over those positions.
                    lblPrintTail.Top = lblPrintModel.Location.Y;
                    numPrintLine.Top = cmbPrintModel1.Location.Y;
                    lblPrintTicket.Top = lblPrintTail.Location.Y + lblPrintTail.Height + lblPrintTail.Margin.Top * 5;
                    // The number box is placed from numPrintLine's new position, so it depends on
                    // the line above having run first.
                    numPrintNum.Top = numPrintLine.Location.Y + numPrintLine.Height + lblPrintTail.Margin.Top;
                }
                else if (option.Equals(PrintMode.LPT.ToString()) || option.Equals(PrintMode.RS232.ToString()))
                {
                    // For LPT and RS232 the port is entered in txtPostName, so cmbPrintList is
                    // hidden and its DropDownStyle is left as it was.
                    pnlLine.Visible = false;
                    lblPrintModel.Visible = true;
                    cmbPrintModel1.Visible = true;
                    txtPostName.Visible = true;
                    cmbPrintList.Visible = false;
                    // The fixed 15 is a pixel gap below the model label. For example, a label at Y
                    // 40 with Height 20 puts the tail row at Top 75.
                    lblPrintTail.Top = lblPrintModel.Location.Y + lblPrintModel.Height + 15;
                    numPrintLine.Top = lblPrintModel.Location.Y + lblPrintModel.Height + 15;
                    // Uses five margins below the moved tail label, so the tail label must be
                    // placed first.
                    lblPrintTicket.Top = lblPrintTail.Location.Y + lblPrintTail.Height + lblPrintTail.Margin.Top * 5;
                    numPrintNum.Top = numPrintLine.Location.Y + numPrintLine.Height + lblPrintTail.Margin.Top;

                }
            }
            catch (Exception ex)
            {
                // Layout errors are logged and not shown to the user.
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region 打印方式选择
        /// <summary>
        /// 并口打印
        /// </summary>
        private void btnLptPrint_Click(object sender, EventArgs e)
        {
            // Each mode button passes its PrintMode and 0 to SelPrintPost, which handles the
            // selection.
            SelPrintPost(PrintMode.LPT, 0);
        }

        /// <summary>
        /// com口打印
        /// </summary>
        private void btnComPrint_Click(object sender, EventArgs e)
        {
            // Selects RS232 mode through SelPrintPost.
            SelPrintPost(PrintMode.RS232, 0);
        }

        /// <summary>
        /// ip口打印
        /// </summary>
        private void bntIpPrint_Click(object sender, EventArgs e)
        {
            // Selects Ethernet mode, the only mode whose ShowPrintStyle branch shows the line
            // panel and cut-paper button.
            SelPrintPost(PrintMode.Ethernet, 0);
        }

        /// <summary>
        /// 文件打印
        /// </summary>
        private void btnDrivePrint_Click(object sender, EventArgs e)
        {
            // Selects File mode through SelPrintPost.
            SelPrintPost(PrintMode.File, 0);
        }

        /// <summary>
        /// 不启用小票打印
        /// </summary>
        private void btnNonePrint_Click(object sender, EventArgs e)
        {
            // Selects NONE. ShowPrintStyle lays out NONE the same way as File.
            SelPrintPost(PrintMode.NONE, 0);
        }
        #endregion

        #region 功能模块配置——会员相关功能


        /// <summary>
        /// 会员信息功能
        /// </summary>
        private void btnVipInfo_Click(object sender, EventArgs e)
        {
            // The chained assignment makes all three member panels follow the button's Checked
            // state together.
            pnlIntegral.Visible = pnlLocalIntegral.Visible = pnlVipStore.Visible = btnVipInfo.Checked;
        }
        #endregion
        /// <summary>
        /// Drawing goes through DrawPrint with the Graphics from this paint event, which is valid
        /// only while the handler runs.
        /// </summary>
        private void picPrint_Paint(object sender, PaintEventArgs e)
        {
            DrawPrint(e.Graphics);
        }
    }
}
