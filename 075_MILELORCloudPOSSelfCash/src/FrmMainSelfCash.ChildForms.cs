/*
 * Handles the child windows opened from the "more" menu of the self-service POS main form, plus
 * several helpers. ShowMoreFrm clears the listening flag and stops the tmrBack countdown. It then
 * checks a permission code through AuthOper and opens the shift, handover, setup or return dialog,
 * and restarts the countdown in its finally block. tmrBack_Tick closes the form once the idle time
 * reaches backTime seconds. GetVipGift takes the first gift from a JSON list returned by the token
 * service, DoTTSSpeak speaks messages in the background when voice settings allow, and GetVer maps
 * the trade edition to a code string.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;

using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    ///     顾客自助POS主界面
    /// </summary>
    public partial class FrmMainSelfCash : FrmBase
    {
        #region 获取赠品

        /// <summary>  
        ///  根据参数获取会员赠品
        /// </summary>
        /// <param name="param">赠品查询参数</param>
        /// <returns>会员赠品</returns>
        private wshop_t_vipgift GetVipGift(vip_tokenParam param)
        {
            // Starts as an empty gift object, so a failed call, an empty list or an exception all
            // return a non-null, empty gift instead of null.
            var vipGift = new wshop_t_vipgift();
            try
            {
                Result result = bllToken.GetVipGift(param);

                if (result.bResult)
                {
                    // The service result is turned into a string and parsed as a JSON list of
                    // gifts. Only the first entry is kept.
                    var spList = JsonHelp.ToObject<System.Collections.Generic.List<wshop_t_vipgift>>(result.oResult.ToStringEx());
                    if (spList.Count > 0)
                        vipGift = spList.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
                // Errors, including a null parsed list failing on Count, are logged with the
                // message only, and the empty gift is returned.
                Log.WriteLog(typeof(FrmShoppingToken), ex.Message);
            }

            return vipGift;
        }

        /// <summary>
        ///     弹出子窗体
        /// </summary>
        private void ShowMoreFrm(FrmMore.ChildrenFrm childrenfrm)
        {
            // The countdown is stopped so tmrBack_Tick cannot close the main form while a child
            // dialog is open.
            isListen = false;
            bool authorized = false;
            tmrBack.Stop();
            try
            {
                switch (childrenfrm)
                {
                    case FrmMore.ChildrenFrm.DealNow:
                    {
                        // Shift-open and handover share the "A3" permission code.
                        authorized = AuthOper.Authorized("A3", "", "");
                        if (authorized)
                        {
                            // dialogFrom checks the form's own Tag permission a second time before
                            // showing it.
                            dialogFrom(new FrmDealNow());
                        }
                        break;
                    }

                    case FrmMore.ChildrenFrm.DealOff:
                    {
                        authorized = AuthOper.Authorized("A3", "", "");
                        if (authorized)
                        {
                            // Handover is refused while goods are still on the current sale.
                            if (isSale())
                            {
                                MessageBoxEx.Show("请结算完之后再交班", "", false);
                                return;
                            }
                            // If no shift number exists yet, the shift-open dialog is shown
                            // instead of the handover.
                            if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                dialogFrom(new FrmDealNow());
                            else
                            {
                                //查询是否有挂单
                                string isexit = BizSystem.GetValue("posInFetchNoExit", false);
                                // An empty setting or "1" turns on the held-order check. Any other
                                // value lets handover go ahead even with held orders.
                                if (string.IsNullOrEmpty(isexit) || isexit == "1")
                                {
                                    var bllSale = new BizSale();
                                    int count = bllSale.GetFetchCount();
                                    if (count > 0)
                                    {
                                        MessageBoxEx.Show("有挂单不能交班", "", false);
                                        return;
                                    }
                                }
                                #region 门家交班相关
                                // When this setting is "1", handover first opens the cash drawer
                                // and asks for a cash count. Otherwise workCash stays 0 when
                                // passed to FrmNewDealOff.
                                string ismjDealoff = BizSystem.GetValue("IsPOSMangJiaoBan", false);
                                decimal workCash = 0.0M;
                                if (ismjDealoff == "1")
                                {
                                    try
                                    {
                                        authorized = AuthOper.Authorized("AB", "", "");
                                        if (authorized)
                                        {
                                            //授权成功 打开钱箱
                                            string failMsg = "";
                                            // A drawer failure is logged with operation type "19"
                                            // and shown to the user, but handover still goes on to
                                            // the cash count.
                                            if (!Cashbox.Open(ref failMsg))
                                            {
                                                BizLog.AddLog(new pos_log
                                                {
                                                    oper_type = Utils.ToStringEx(19),
                                                    oper_txt = "打开钱箱失败，失败原因：" + failMsg
                                                });
                                                MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + failMsg, "", false);
                                            }
                                        }
                                        // The cash count dialog appears even when the "AB"
                                        // authorization fails. Only cancelling it stops the
                                        // handover.
                                        var frm = new FrmInputCash();
                                        if (frm.ShowDialog() == DialogResult.OK)
                                        {
                                            workCash = frm.workAmt;
                                        }
                                        else
                                        {
                                            return;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // An error here is logged, shown and ends the handover, as
                                        // a cancelled cash count does.
                                        Log.WriteLog(GetType(), ex);
                                        MessageBoxEx.Show(this, ex.Message, "", false);
                                        return;
                                    }
                                }
                                #endregion
                                // The counted cash, or 0, is passed into the handover form. An OK
                                // result clears isShowDialog and restarts the application.
                                using (var frmDealOff = new FrmNewDealOff(workCash))
                                {
                                    frmDealOff.TopMost = true;
                                    if (frmDealOff.ShowDialog() == DialogResult.OK)
                                    {
                                        isShowDialog = false;
                                        Application.Restart();
                                    }
                                }
                            }
                        }
                        break;
                    }

                    case FrmMore.ChildrenFrm.FrmSetup:
                    {
                        TopMost = false;
                        var temp = setupSet.setupOpSet.IsSetNumFor1;
                        using (var frm = new FrmSetupNew())
                        {
                            //权限验证
                            authorized = AuthOper.Authorized(frm.Tag.ToStringEx().ToLower(), "", "");
                            if (!authorized) return;
                            frm.TopMost = false;
                            frm.ShowDialog();
                            frm.Dispose();
                            //实时刷新！
                            BizTimeLoadInstance.Instance.ChangeInstanceState();
                        }
                        break;
                    }

                    case FrmMore.ChildrenFrm.FrmReturnGoods:
                    {
                        // Returns cannot start while a sale is in progress.
                        if (isSale())
                        {
                            MessageBoxEx.Show(this, "您正在销售，请结算商品后再退货！", "", false);
                            return;
                        }

                        //权限验证
                        authorized = AuthOper.Authorized("BA", "", "");
                        if (!authorized) return;

                        using (var frmReturn = new FrmReturnGoodsSelf())
                        {
                            frmReturn.ShowDialog();
                            // The sale is reset after the return dialog closes, whatever the
                            // dialog's result.
                            ResetSale();
                        }
                        break;
                    }
                        
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any dialog are only written as info with their message, so the
                // main form stays open.
                Log.WriteInfo(typeof(FrmMainSelfCash), ex.Message);
            }
            finally
            {
                // Runs on every path, including the early returns for refused permissions, pending
                // sales, held orders or a cancelled cash count. The countdown therefore always
                // resumes.
                tmrBack.Start();
            }
        }

        #endregion

        #region dialogFrom

        /// <summary>
        /// Shows the form only if the permission code in its Tag is authorized, as a topmost modal
        /// dialog centred on screen. The form is disposed in finally whether it was shown or not,
        /// so callers must not reuse it.
        /// </summary>
        private void dialogFrom(Form frm, bool IsCenter = false)
        {
            try
            {
                //权限验证
                bool authorized = AuthOper.Authorized(frm.Tag.ToStringEx(), "", "");
                if (authorized)
                {
                    frm.TopMost = true;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog();
                    frm.Dispose();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainSelfCash), ex);
            }
            finally
            {
                frm.Dispose();
            }
        }

        #endregion

        #region 倒计时返回副屏

        private void tmrBack_Tick(object sender, EventArgs e)
        {
            // The idle tick is treated as milliseconds. The cast applies to ltick before the
            // division, so 45500 gives iTime 45, and with backTime 60 the label shows 15.
            long ltick = getIdleTick();
            int iTime = (int) ltick/1000;
            lblBack.Text = (backTime - iTime).ToStringEx();
            // When the idle seconds reach backTime, the timer stops and the main form closes.
            if (iTime >= backTime)
            {
                tmrBack.Stop();
                Close();
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 帮刻门店呼叫客服
        /// </summary>
        private void pnlBKHelp_Click(object sender, EventArgs e)
        {
            // The customer-service call works only when that service is turned on in the setup
            // options.
            if (!setupSet.setupOpSet.IsOpenBK) return; //如果未开启帮刻 不允许操作

            try
            {
                var bankRe = VBankResults.Instance;
                bool isSucess = bankRe.DoStoreCall();
                // Success needs both a true return from DoStoreCall and a StoreCallStatus of 1.
                // Any other result reports a failed call.
                string msg = isSucess && bankRe.StoreCallStatus == 1 ? "帮刻门店呼叫客服成功，请耐心等待!" : "呼叫客服失败";
                // The same message is spoken, written to the status label and shown in a message
                // box.
                DoTTSSpeak(msg); //语音播报
                lblShowMsg.Text = msg;
                MessageBoxEx.Show(this, msg, false);
            }
            catch (Exception ex)
            {
                Log.Error("帮刻无人值守呼叫客服出错。", ex);
            }
        }

        #endregion

        #region  语音相关

        private void DoTTSSpeak(string sMsg)
        {
            // Speech runs on a background task so the UI thread does not wait for it. Errors are
            // caught inside the task and never reach the caller.
            Task.Factory.StartNew(() =>
            {
                //播放语音是否打开
                if (setupSet.setupOpSet.IsOpenVoice && !string.IsNullOrWhiteSpace(setupSet.setupOpSet.SysVoice) &&
                    setupSet.setupOpSet.IsVoiceSearchItem)
                {
                    try
                    {
                        BWWinTTSSDK.BWTTSSpeek(sMsg);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("语音播放出错。" + sMsg, ex);
                    }
                }
            });
        }

        #endregion

        #region 获取当前版本

        private string GetVer()
        {
            string ver = string.Empty;
            // Self-serve and mini-order editions share one code. Any trade not listed returns an
            // empty string.
            switch (SysPara.Trade)
            {
                case PosTrade.SelfServeEdition:
                case PosTrade.MiniOrderEdition:
                    ver = "35";
                    break;
                case PosTrade.WaimaiEdition:
                    ver = "33";
                    break;
                case PosTrade.CatEdition:
                    ver = "34";
                    break;
            }
            return ver;
        }

        #endregion

        /// <summary>
        /// Disposes the designer components container before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
