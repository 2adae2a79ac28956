/*
 * Handles the settings form's save and cancel buttons and its closing, and loads and saves the
 * on/off options kept as rows in the local system table. Saving runs in a fixed order. First a
 * guard refuses to change cbxBar while desks are still open. Then SaveSysLocalValue writes the
 * option rows and the remaining Save steps run. Desk colours are then deduplicated and posConfig
 * is written to file and uploaded. IsFind compares posConfig with OriginalposConfig, the copy read
 * from Config.xml, to choose between an immediate restart, a restart prompt or plain success;
 * OriginalposConfig is then reloaded as the new baseline.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Food.POS.Base.Setup;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using MILELOR.Food.ControlEx;
using Label = System.Windows.Forms.Label;
using MILELOR.Food.Model;
using System.Diagnostics;

namespace MILELOR.Food.POS.Base {
    /// <summary>
    /// 系统设置界面
    /// </summary>
    public partial class FrmSetupNew : FormBase {
        #region 事件



        /// <summary>
        /// Detaches every handler that this form's methods hold on the child panels' controls, so
        /// those controls stop referencing the form once it closes. Removing a handler that is not
        /// attached is a no-op in C#, so the list can safely name more handlers than are wired at
        /// any one time.
        /// </summary>
        private void FrmSetupNew_FormClosing(object sender, FormClosingEventArgs e) {
            pnlPayTypeSet1.LstView.MouseDoubleClick -= LstView_MouseDoubleClick;
            pnlPayTypeSet1.btnDelLstView.Click -= btnDelLstView_Click;
            pnlPayTypeSet1.btnDelAllLstView.Click -= btnDelAllLstView_Click;
            pnlPayTypeSet1.LstAll.MouseDoubleClick -= LstAll_MouseDoubleClick;
            pnlPayTypeSet1.btnAddLstView.Click -= btnAddLstView_Click;
            pnlPayTypeSet1.btnAddAllLstView.Click -= btnAddAllLstView_Click;
            pnlPayTypeSet1.btnUp.Click -= btnUp_Click;
            pnlPayTypeSet1.btnDown.Click -= btnDown_Click;
            pnlPayTypeSet1.btnChangeOld.Click -= btnChangeOld_Click;
            pnlPayTypeSet1.btnSetHotKey.Click -= btnSetHotKey_Click;
            pnlPrintSetup1.btnIsPrint.Click -= btnIsPrint_Click;
            pnlPrintSetup1.pnlPrint1.btnLptPrint.Click -= btnLptPrint_Click;
            pnlPrintSetup1.pnlPrint1.btnComPrint.Click -= btnComPrint_Click;
            pnlPrintSetup1.pnlPrint1.bntIpPrint.Click -= bntIpPrint_Click;
            pnlPrintSetup1.pnlPrint1.btnDrivePrint.Click -= btnDrivePrint_Click;
            pnlPrintSetup1.pnlPrint1.btnNonePrint.Click -= btnNonePrint_Click;
            pnlPrintSetup1.pnlPrint1.btnCutPaper.Click -= btnCutPaper_Click;
            pnlPrintSetup1.pnlPrint1.txtPostName.Click -= txtPostName_Click;
            pnlBarcodePrint1.btnLabelPreView.Click -= btnLabelPreView_Click;
            pnlBarcodePrint1.btnLabelDesign.Click -= btnLabelDesign_Click;
            pnlBarcodePrint1.btnLabelNonePrint.Click -= btnLabelNonePrint_Click;
            pnlBarcodePrint1.btnLabelDrivePrint.Click -= btnLabelDrivePrint_Click;
            pnlSystemSet1.cmbSelMenu.SelectedIndexChanged -= cmbSelMenu_SelectedIndexChanged;
            pnlSystemSet1.btnIsPosMenu.Click -= btnIsPosMenu_Click;
            pnlSystemSet1.rdoSnack.Click -= rdoSnack_Click;
            pnlSystemSet1.rdoDinner.Click -= rdoDinner_Click;
            pnlSystemSet1.rdoMilkTea.Click -= rdoMilkTea_Click;
            pnlSystemSet1.butNUM.Click -= butNUM_Click;
            pnlSystemSet1.btnInitMachine.Click -= btnInitMachine_Click;
            pnlSystemSet1.cbxBar.CheckedChanged -= cbxBar_CheckedChanged;
            pnlElebalance1.lblSelDveScale.Click -= lblSelDveScale_Click;
            pnlElebalance1.cmProt.TextChanged -= cmProt_TextChanged;
            pnlElebalance1.cmbBaudRate.TextChanged -= cmbBaudRate_TextChanged;
            pnlUiSet1.txtDeskRow.TextChanged -= txtDeskRow_TextChanged;
            pnlUiSet1.txtRefresh.TextChanged -= textBoxEx4_TextChanged;
            pnlUiSet1.buttonForImage1.Click -= buttonForImage1_Click;
            pnlUiSet1.buttonForImage3.Click -= buttonForImage3_Click;
            pnlUiSet1.buttonForImage2.Click -= buttonForImage2_Click;
            pnlUiSet1.buttonForImage4.Click -= buttonForImage4_Click;
            pnlUiSet1.buttonForImage5.Click -= buttonForImage5_Click;
            pnlUiSet1.btnSetDeskFont.Click -= btnSetDeskFont_Click;
            pnlUiSet1.buttonEx1.Click -= buttonEx1_Click;
            pnlMoneyBox1.btnMoneyBoxTest.Click -= btnMoneyBoxTest_Click;
            pnlMoneyBox1.btnIsOnlinePrint.Click -= btnIsOnlinePrint_Click;
            pnlMoneyBox1.buttonForImage1.Click -= buttonForImage6_Click;
            pnlDisplsySet1.btnImgDate.Click -= btnImgDate_Click;
            pnlDisplsySet1.butPicUrl.Click -= butPicUrl_Click;
            pnlPrintStyle1.btnBig.Click -= btnBig_Click;
            pnlPrintStyle1.btnMid.Click -= btnMid_Click;
            pnlPrintStyle1.btnSmall.Click -= btnSmall_Click;
            pnlPrintStyle1.btnDeskCode.Click -= btnDeskCode_Click;
            pnlPrintStyle1.btnCode.Click -= btnCode_Click;
        }




        #endregion


        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e) {
            // Close raises FormClosing, so cancelling also runs the handler detaching above;
            // nothing typed into the panels is written anywhere.
            this.Close();
        }

        /// <summary>
        /// 过滤重复颜色
        /// </summary>
        /// <param name="lst"></param>
        /// <returns></returns>
        private List<DictionaryEx> DistinctBackColor(List<DictionaryEx> lst) {
            // Keeps the first item for each key and drops later ones; for example keys Red, Blue,
            // Red give Red (the first entry) and Blue. Each item is checked against the result
            // built so far, so the cost grows with the square of the list length.
            List<DictionaryEx> lstResult = new List<DictionaryEx>();
            // A null or empty input yields a new empty list rather than null, so the caller can
            // always assign the result back into deskBackColors.
            if (lst?.Count > 0) {
                foreach (var item in lst) {
                    if (lstResult.Find(p => p.key == item.key) == null) {
                        lstResult.Add(item);
                    }
                }
            }
            return lstResult;
        }

        #region 保存设置
        /// <summary>
        /// 保存系统设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, EventArgs e) {
            // Everything below sits in one try, so an exception from any step, including one
            // rethrown by SaveSysLocalValue, ends the save with an error message and a log entry.
            try {

                //切换营业模式检查是否有已开台桌台
                if (pnlSystemSet1.rdoDinner.Checked) {
                    if (posConfig.itemSetup.isBar != pnlSystemSet1.cbxBar.Checked) {
                        // The empty list is replaced straight away by the result of
                        // GetDeskRoom_StatusList.
                        List<bi_deskroom_statusParam> lstParams = new List<bi_deskroom_statusParam>();
                        lstParams = new BizDesk().GetDeskRoom_StatusList();
                        if (lstParams != null && lstParams.Count > 0) {
                            // Only the first desk with status BC or FC matters; one such desk is
                            // enough to block the save.
                            bi_deskroom_statusParam condition = lstParams.Find(x => x.desk_status == "BC" || x.desk_status == "FC");
                            // The block is lifted when SysParam.Trade is already Snack, even if
                            // such a desk exists.
                            if (condition != null && SysParam.Trade != Model.PosTrade.Snack) {
                                MessageBoxEx.ShowConfirm("存在未结算的桌台！请先处理桌台再切换营业模式");

                                // Returning here happens before SaveSysLocalValue, so nothing at
                                // all is written when the guard fires.
                                return;
                            }
                        }
                    }
                }
                //保存系统的本地设置
                bool isNeedReboot = SaveSysLocalValue();


                // These steps run only after the local option rows were stored, and the dedupe,
                // file write and upload below come after all of them, so they see whatever these
                // steps leave in posConfig.
                SaveUISetup();
                SaveAdSetup();
                SaveSaleSetup();
                SavePrintSetup();
                SavePrintStyle();
                SaleTDPrint();
                SaveElebalance();
                SaveMoenyBox();
                SaveLabelPrintStyle();

                //重复的颜色值取第一个出现的
                posConfig.deskSetup.deskBackColors = DistinctBackColor(posConfig.deskSetup.deskBackColors);
                // When the file write reports false, the upload, the restart check and the
                // baseline reload are all skipped and only the failure message is shown.
                if (Xml.SaveConfig(posConfig)) {
                    //配置保存到服务器
                    UploadFile(posConfig);
                    // IsFind is true when any watched layout, print title, advert, trade, NewUI or
                    // isBar value changed. For example, changing only ImgDate from 3 to 5 enters
                    // this branch but skips the restart below.
                    if (IsFind()) {//重启 
                        // Only a change of posTrade or isBar forces the immediate restart; the
                        // other watched changes just show the restart prompt.
                        if (OriginalposConfig.deskSetup.posTrade != posConfig.deskSetup.posTrade || OriginalposConfig.itemSetup.isBar != posConfig.itemSetup.isBar) {
                            MessageBoxEx.ShowConfirm("文件保存成功，程序将会立即重启！");
                            // Application.Restart starts a new instance of the program, and Kill
                            // then ends the current process at once. When this branch runs, the
                            // lines after it are never reached.
                            Application.ExitThread();
                            Application.Exit();
                            Application.Restart();
                            Process.GetCurrentProcess().Kill();
                        }
                        PosConfig.Refresh();
                        MessageBoxEx.ShowConfirm("文件保存成功，需要重启之后配置才生效！");
                    } else {
                        // isNeedReboot holds the value SaveSysLocalValue returned at the start of
                        // the save.
                        if (isNeedReboot) {
                            MessageBoxEx.ShowConfirm("保存成功，需要重启之后才生效！");
                        } else
                            MessageBoxEx.Show("保存成功！");
                    }
                    // Rereading Config.xml makes the file just written the new baseline. If iCol
                    // goes from 4 to 5 and is saved, a second save with no edits no longer counts
                    // it as a change.
                    OriginalposConfig = Xml.LoadCoinfig<PosConfig>("Config.xml");
                } else {
                    MessageBoxEx.Show("保存失败！");
                }
            } catch (Exception ex) {
                // A failure in SaveSysLocalValue arrives here with the errMsg from
                // UpdateLocalSystem as its message.
                MessageBoxEx.Show("保存失败,失败原因：" + ex.Message);
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// 配置保存到服务器
        /// </summary>
        /// <param name="posConfig"></param>
        private void UploadFile(PosConfig posConfig) {
            // A null config returns without contacting the server.
            if (posConfig == null) return;
            try {
                // The config is serialized to XML first; empty output skips the upload.
                var content = Xml.ObjToXml(posConfig);
                if (!string.IsNullOrEmpty(content)) {
                    Model.LocalConfig.sys_config config = new Model.LocalConfig.sys_config();
                    var privakey = "YOUR_PRIVATE_KEY";
                    // The content sent is not the raw XML but the value IOEDString.Request returns
                    // for the XML and privakey.
                    config.content = IOEDString.Request(content, privakey);
                    // The row is tagged with the fixed type "00" and with SysParam.Jh.
                    config.type = "00";
                    config.jh_no = SysParam.Jh;
                    // The upload result is not read, and the empty catch below discards any
                    // exception, so the save is reported from the local file write alone.
                    var t = bizconfig.Upload(config);
                }
            }catch { }
           
        }

        /// <summary>
        /// 判断是否需要重启
        /// </summary>
        /// <returns></returns>
        private bool IsFind() {
            // Returns true when any compared field differs between the baseline loaded from
            // Config.xml and the posConfig just saved, and false when all of them match.
            bool result = false;

            if (((OriginalposConfig.deskSetup.iCol != posConfig.deskSetup.iCol) ||
                (OriginalposConfig.deskSetup.iRow != posConfig.deskSetup.iRow) ||
                (OriginalposConfig.itemSetup.iCol != posConfig.itemSetup.iCol) ||
                (OriginalposConfig.itemSetup.iRow != posConfig.itemSetup.iRow) || //默认菜品显示行列刷新
                (OriginalposConfig.itemSetup.isTaste != posConfig.itemSetup.isTaste) ||
                (OriginalposConfig.itemSetup.isTaste != posConfig.itemSetup.isTaste) ||  //菜品做法厨打
                (OriginalposConfig.itemSetup.isSize != posConfig.itemSetup.isSize) ||
                (OriginalposConfig.deskSetup.posTrade != posConfig.deskSetup.posTrade) ||//餐饮与快餐
                (OriginalposConfig.PrintSetup.TableList_Print_no != posConfig.PrintSetup.TableList_Print_no) ||  //项单名称
                (OriginalposConfig.PrintSetup.BillOfAccountsName != posConfig.PrintSetup.BillOfAccountsName) ||  //预结单
                (OriginalposConfig.PrintSetup.PreplayTheBillName != posConfig.PrintSetup.PreplayTheBillName) ||  //总单的标题名称
                (OriginalposConfig.adSetup.isShowAD != posConfig.adSetup.isShowAD) ||//显示广告
                (OriginalposConfig.adSetup.isShowImg != posConfig.adSetup.isShowImg) ||//显示图片
                (OriginalposConfig.adSetup.ImgDate != posConfig.adSetup.ImgDate) ||//轮播间隔
                (OriginalposConfig.adSetup.isImgUrl != posConfig.adSetup.isImgUrl) ||
                (OriginalposConfig.itemSetup.NewUI != posConfig.itemSetup.NewUI))) {
                result = true;
            }
            // Checked on its own, after the large condition, but it has the same effect as one
            // more OR term: a changed isBar alone is enough to return true.
            if (OriginalposConfig.itemSetup.isBar != posConfig.itemSetup.isBar) {
                result = true;
            }
            return result;
        }
        #endregion

        #region 加载和保存系统本地数据
        /// <summary>
        /// Works in two passes. First every listed control is set to a default, then each stored
        /// row overrides its control. A key with no stored row keeps its default, and a stored key
        /// with no case is ignored.
        /// </summary>
        private void LoadSysLocalValue() {
            try {
                // The query runs before any default is set, so if it throws, the controls keep
                // whatever values they had and the error is only logged.
                PageQueryResult<sys_localsystemParam> query = BizSystem.GetListLocalValue();
                //单据自动打印票据打印失败后弹出提示窗口
                pnlSystemSet1.btnShowLDWin.Checked = true;
                //开台单据强制输入定台单
                pnlSystemSet1.btnPayDeposit.Checked = false;
                //开启桌台自助餐选择
                pnlSystemSet1.btnOpenDeskBuffet.Checked = false;
                //显示桌台开台及结账时间
                pnlSystemSet1.btnShowDeskTime.Checked = false;
                //默认允许桌台多次结算并打印结算单
                pnlSystemSet1.btnmoredeskpay.Checked = false;
                pnlSystemSet1.btnSaveOrderAlterTip.Checked = false;
                //开启其他开支
                pnlItemSet1.btnOtherExpenses.Checked = true;
                pnlItemSet1.btnSSCS.Checked = true;
                pnlItemSet1.btnItemTaste.Checked = true;
                pnlItemSet1.btnVIPNOAutoFinsh.Checked = true;
                pnlItemSet1.btnShowDCY.Checked = false;
                pnlItemSet1.btnShowYYY.Checked = false;
                pnlItemSet1.btnShowSubNo.Checked = true;
                pnlItemSet1.btnShowItemPic.Checked = false;
                pnlPrintStyle1.btnprintserial.Checked = false;
                pnlPrintStyle1.btnPurHeaderCenter.Checked = false;
                pnlPrintStyle1.btnPurBottomCenter.Checked = false;
                pnlPrintSetup1.btnCookTotalPrintAll.Checked = true;            
                // A failed query or an empty result leaves every control at the defaults set
                // above.
                if (query.bResult && query.LstResult?.Count > 0) {
                    
                    bool val = false;
                    for (int i = 0; i < query.LstResult.Count; i++) {
                        // Only the exact string "true" counts as checked; "True", "1" or an empty
                        // value all give false. These are the strings SaveSysLocalValue writes.
                        val = query.LstResult[i].sys_value == "true" ? true : false;
                        // The rows are applied in order, so if the same sys_id appears twice, the
                        // later row wins.
                        switch (query.LstResult[i].sys_id) {
                            case "btnOtherExpenses":
                                pnlItemSet1.btnOtherExpenses.Checked = val;
                                break;
                            case "cmbItemNothing":
                                // cmbItemNothing is the only text setting here; it takes the
                                // stored string as-is rather than the parsed flag.
                                pnlItemSet1.cmbItemNothing.Text = query.LstResult[i].sys_value;
                                break;
                            case "btnIsChangeNum":
                                pnlItemSet1.btnIsChangeNum.Checked = val;
                                break;
                            case "btnIsAutoSaveOrder":
                                pnlItemSet1.btnIsAutoSaveOrder.Checked = val;
                                break;
                            case "btnSetDetailSaleMemo":
                                pnlItemSet1.btnSetDetailSaleMemo.Checked = val;
                                break;
                            case "btnUpdateSaleMan":
                                pnlItemSet1.btnUpdateSaleMan.Checked = val;
                                break;
                            case "btnShowDCY":
                                pnlItemSet1.btnShowDCY.Checked = val;
                                break;
                            case "btnShowYYY":
                                pnlItemSet1.btnShowYYY.Checked = val;
                                break;
                            case "btnIsEntertablet_no":
                                pnlItemSet1.btnIsEntertablet_no.Checked = val;
                                break;
                            case "btnSSCS":
                                pnlItemSet1.btnSSCS.Checked = val;
                                break;
                            case "btnItemTaste":
                                pnlItemSet1.btnItemTaste.Checked = val;
                                break;
                            case "btnVIPNOAutoFinsh":
                                pnlItemSet1.btnVIPNOAutoFinsh.Checked = val;
                                break;
                            case "btnIsMergeDetail":
                                pnlPrintStyle1.btnIsMergeDetail.Checked = val;
                                break;
                            case "btnIsMergeTaste":
                                pnlPrintStyle1.btnIsMergeTaste.Checked = val;
                                break;
                            case "btnIsPrintCheckCode":
                                pnlPrintStyle1.btnIsPrintCheckCode.Checked = val;
                                break;
                            case "btnIsPrintVipstore":
                                pnlPrintStyle1.btnIsPrintVipstore.Checked = val;
                                break;
                            // The stored key is btnIsPriVIPIntegral while the control is
                            // btnIsPrintVIPIntegral; SaveSysLocalValue writes this same key, so
                            // the two spellings must change together.
                            case "btnIsPriVIPIntegral":
                                pnlPrintStyle1.btnIsPrintVIPIntegral.Checked = val;
                                break;
                            case "btnIsCutSheetno":
                                pnlPrintStyle1.btnIsCutSheetno.Checked = val;
                                break;
                            case "btnIsCutItemName":
                                pnlPrintStyle1.btnIsCutItemName.Checked = val;
                                break;
                            case "btnprintserial":
                                pnlPrintStyle1.btnprintserial.Checked = val;
                                break;
                            case "btnIsPrintDeskCode":
                                pnlPrintStyle1.btnIsPrintDeskCode.Checked = val;
                                break;
                            case "btnIsPrintCode":
                                pnlPrintStyle1.btnIsPrintCode.Checked = val;
                                break;
                            case "btnDefultCls":
                                pnlUiSet1.btnDefultCls.Checked = val;
                                break;
                            case "btnShowLDWin":
                                pnlSystemSet1.btnShowLDWin.Checked = val;
                                break;
                            case "btnPayDeposit":
                                pnlSystemSet1.btnPayDeposit.Checked = val;
                                break;
                            case "btnOpenDeskBuffet":
                                pnlSystemSet1.btnOpenDeskBuffet.Checked = val;
                                break;
                            case "btnDKALLDEPOSIT":
                                pnlSystemSet1.btnDKALLDEPOSIT.Checked = val;
                                break;
                            case "btnShowDeskTime":
                                pnlSystemSet1.btnShowDeskTime.Checked = val;
                                break;
                            case "btnPurHeaderCenter":
                                pnlPrintStyle1.btnPurHeaderCenter.Checked = val;
                                break;
                            case "btnPurBottomCenter":
                                pnlPrintStyle1.btnPurBottomCenter.Checked = val;
                                break;
                            case "btnShowSubNo":
                                pnlItemSet1.btnShowSubNo.Checked = val;
                                break;
                            case "btnCookTotalPrintAll":
                                pnlPrintSetup1.btnCookTotalPrintAll.Checked = val;
                                break;
                            case "btnSaveOrderAlterTip":
                                pnlSystemSet1.btnSaveOrderAlterTip.Checked = val;
                                break;
                            case "btnmoredeskpay":
                                pnlSystemSet1.btnmoredeskpay.Checked = val;
                                break;
                            case "btnShowItemPic":
                                pnlItemSet1.btnShowItemPic.Checked = val;
                                break;

                        }
                    }
                }
            } catch (Exception ex) {
                // Errors are only logged, so the form still opens, with whatever control values
                // were set before the failure.
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// 保存系统本地数据
        /// </summary>
        private bool SaveSysLocalValue() {
            // The result is true once UpdateLocalSystem reports the options stored. A failure is
            // thrown on to btnSave_Click, which shows it and saves nothing else.
            bool result = false;
            try {
                // Every row carries SysParam.softId, and each flag is stored as the string "true"
                // or "false", which LoadSysLocalValue parses back.
                List<sys_localsystemParam> lstParam = new List<sys_localsystemParam>();
                // cmbSelStock stores the selected value converted by ToStringEx, not the displayed
                // text, unlike cmbItemNothing below.
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "cmbSelStock", sys_value = pnlSystemSet1.cmbSelStock.SelectedValue.ToStringEx() });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "cmbItemNothing", sys_value = pnlItemSet1.cmbItemNothing.Text });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsChangeNum", sys_value = pnlItemSet1.btnIsChangeNum.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnOtherExpenses", sys_value = pnlItemSet1.btnOtherExpenses.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsAutoSaveOrder", sys_value = pnlItemSet1.btnIsAutoSaveOrder.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnSetDetailSaleMemo", sys_value = pnlItemSet1.btnSetDetailSaleMemo.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnUpdateSaleMan", sys_value = pnlItemSet1.btnUpdateSaleMan.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsEntertablet_no", sys_value = pnlItemSet1.btnIsEntertablet_no.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnSSCS", sys_value = pnlItemSet1.btnSSCS.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnItemTaste", sys_value = pnlItemSet1.btnItemTaste.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnVIPNOAutoFinsh", sys_value = pnlItemSet1.btnVIPNOAutoFinsh.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsMergeDetail", sys_value = pnlPrintStyle1.btnIsMergeDetail.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsMergeTaste", sys_value = pnlPrintStyle1.btnIsMergeTaste.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsPrintCheckCode", sys_value = pnlPrintStyle1.btnIsPrintCheckCode.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsPrintVipstore", sys_value = pnlPrintStyle1.btnIsPrintVipstore.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsPriVIPIntegral", sys_value = pnlPrintStyle1.btnIsPrintVIPIntegral.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsCutSheetno", sys_value = pnlPrintStyle1.btnIsCutSheetno.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsCutItemName", sys_value = pnlPrintStyle1.btnIsCutItemName.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnprintserial", sys_value = pnlPrintStyle1.btnprintserial.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsPrintDeskCode", sys_value = pnlPrintStyle1.btnIsPrintDeskCode.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnIsPrintCode", sys_value = pnlPrintStyle1.btnIsPrintCode.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnDefultCls", sys_value = pnlUiSet1.btnDefultCls.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnShowLDWin", sys_value = pnlSystemSet1.btnShowLDWin.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnShowDCY", sys_value = pnlItemSet1.btnShowDCY.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnShowYYY", sys_value = pnlItemSet1.btnShowYYY.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnPayDeposit", sys_value = pnlSystemSet1.btnPayDeposit.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnOpenDeskBuffet", sys_value = pnlSystemSet1.btnOpenDeskBuffet.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnDKALLDEPOSIT", sys_value = pnlSystemSet1.btnDKALLDEPOSIT.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnShowDeskTime", sys_value = pnlSystemSet1.btnShowDeskTime.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnPurHeaderCenter", sys_value = pnlPrintStyle1.btnPurHeaderCenter.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnPurBottomCenter", sys_value = pnlPrintStyle1.btnPurBottomCenter.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnStorage", sys_value = pnlItemSet1.btnShowSubNo.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnShowSubNo", sys_value = pnlItemSet1.btnShowSubNo.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnCookTotalPrintAll", sys_value = pnlPrintSetup1.btnCookTotalPrintAll.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnSaveOrderAlterTip", sys_value = pnlSystemSet1.btnSaveOrderAlterTip.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnmoredeskpay", sys_value = pnlSystemSet1.btnmoredeskpay.Checked ? "true" : "false" });
                lstParam.Add(new sys_localsystemParam { softid = SysParam.softId, sys_id = "btnShowItemPic", sys_value = pnlItemSet1.btnShowItemPic.Checked ? "true" : "false" });


                // All rows go to the store in one call through ListUpdate rather than one update
                // per option.
                BizResult updated = BizSystem.UpdateLocalSystem(new sys_localsystemParam { ListUpdate = lstParam });
                // A failed update is turned into an exception carrying errMsg, so it takes the
                // same path as any other error in this method.
                if (!updated.bResult)
                    throw new Exception(updated.errMsg);
                result = true;
            } catch (Exception ex) {
                Log.WriteLog(this.GetType(), ex);
                // throw; keeps the original stack trace while passing the error on to
                // btnSave_Click's catch.
                throw;
            }

            return result;
        }
        #endregion
    }
}
