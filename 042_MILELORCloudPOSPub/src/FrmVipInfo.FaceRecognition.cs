/*
 * Handles the member-detail form's secondary events: clearing fields, limiting the credit amount
 * to two decimals, switching the validity and birthday date pickers between a date and a blank,
 * checking permissions before a member type change or a gift token, opening gift, debt and
 * payable-detail dialogs, and writing crash logs to a text file. Face features call vPayController
 * on a background task. In Query state a recognized face drives a member search on its own thread,
 * watched by a monitor thread with a 60-second timeout while a wait dialog blocks. In Edit and
 * Insert states a face is registered and its ID is checked with GetVipFromFaceId against members
 * already bound to it before it is kept in the shared vpayfaceId field.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Utility;
using System;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using System.Threading;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipInfo : FrmBase
    {
        private void ClearControl()
        {
            // Resets the text of the member fields; check boxes, date pickers and the photo keep
            // their values. The name and memo controls are cleared through InputText rather than
            // Text.
            this.txtVipNo.Text = "";
            this.txtVipName.InputText = "";
            this.txtVipMobile.Text = "";
            this.txtVipPwd.Text = "";
            this.txtConfirmPwd.Text = "";
            this.txtVipTel.Text = "";
            this.lblspare_amt.Text = "";
            this.lblchg_amt.Text = "";
            this.lblintegral.Text = "";
            this.cmbVipType.Text = "";
            this.txtVipCardNo.Text = "";
            this.txtAddr.Text = "";
            this.txtMemo.InputText = "";
            this.lblCreditAmt.Text = "";
            this.lblRetu.Text = "";
            this.cmbUseBranch.Text = "";
            this.lblViptotamt.Text = "";
            this.lblNeedpayAmt.Text = "";
        }
        /// <summary>
        /// 签账勾选设置信用额度可编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chk_can_credit_Click(object sender, EventArgs e)
        {
            // The credit limit box is editable exactly while signing on credit is ticked.
            this.txtCredit.Enabled = chk_can_credit.Checked;
        }

        /// <summary>
        /// 信用额度只能输入数字和小数点，且只能精确到小数点后两位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCredit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key codes here are character codes: 46 is '.', 48 to 57 are the digits '0' to '9',
            // and 8 is Backspace.
            int key = (int)e.KeyChar;
            // A second decimal point is rejected when the text already holds one.
            if (key == 46 && this.txtCredit.Text.IndexOf(".") > -1)
                e.Handled = true;
            // Any character other than a digit, the point or Backspace is rejected, so signs,
            // letters and spaces never reach the box.
            if (key != 46 && (key < 48 || key > 57) && key != 8)
            {
                e.Handled = true;
            }
            if (this.txtCredit.Text.Contains(".") && (key >= 48 || key <= 57) && key != 8)
            {
                // Limits the fraction to two digits. With text "12.34", no selection and the caret
                // after the point, a further digit is rejected. With the caret before the point,
                // or with text selected to be replaced, the key goes through. Backspace is exempt
                // so digits can still be removed.
                string[] ss = this.txtCredit.Text.Split('.');
                if (!string.IsNullOrWhiteSpace(ss[1]) && ss[1].Length >= 2 && this.txtCredit.SelectionLength == 0
                    && this.txtCredit.SelectionStart > this.txtCredit.Text.IndexOf("."))
                    e.Handled = true;
            }
        }
        /// <summary>
        /// 会员信息修改时 本次可用信用额度跟随变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCredit_TextChanged(object sender, EventArgs e)
        {
            // Copies the raw text, so the label shows exactly what was typed, including an empty
            // string or a trailing point such as "5.".
            this.lblCreditAmt.Text = this.txtCredit.Text;
        }
        /// <summary>
        /// 对全局应用程序进行异常捕获
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // Writes one framed block per unhandled exception, each part through SaveLog as its
            // own line: a start marker, the handler name with a timestamp, whether the runtime is
            // terminating, the full exception text, and an end marker.
            SaveLog("-----------------------begin--------------------------");
            SaveLog("CurrentDomain_UnhandledException" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            SaveLog("IsTerminating : " + e.IsTerminating);
            SaveLog(e.ExceptionObject.ToString());
            SaveLog("-----------------------end----------------------------");

            // After logging, the thread that raised the exception is held here and checks the
            // static glExitApp flag every two seconds; only once that flag is set does it log
            // ExitApp and return.
            while (true)
            {
                if (glExitApp)
                {
                    SaveLog("ExitApp");
                    break;
                }
                Thread.Sleep(2000);
            }
        }
        /// <summary>
        ///  UI线程异常
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Logs only the message and stack trace of a UI-thread exception, framed by the same
            // markers as the unhandled-exception log, and does nothing else with it.
            SaveLog("-----------------------begin--------------------------");
            SaveLog("Application_ThreadException:" + e.Exception.Message);
            SaveLog(e.Exception.StackTrace);
            SaveLog("-----------------------end----------------------------");
        }
        //记录日志，写文件方便查看
        public static void SaveLog(string log)
        {
            // Each call opens objPerson.txt in the application base directory, creating it if
            // missing since FileMode.Append does so, appends one line in the system default
            // encoding and closes the file again.
            string path = System.AppDomain.CurrentDomain.BaseDirectory + "\\objPerson.txt";
            using (System.IO.FileStream fsR = new System.IO.FileStream(path, System.IO.FileMode.Append))
            {
                using (System.IO.StreamWriter swR = new System.IO.StreamWriter(fsR, System.Text.Encoding.Default))
                {
                    swR.WriteLine(log);
                }
            }
        }
        /// <summary>
        /// 卡片设备读卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReadCard_Click(object sender, EventArgs e)
        {
            try
            {
                // Card reading is delegated to LoadCardNew; any exception is logged with its full
                // details rather than shown.
                LoadCardNew();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }
        private void FrmVipInfo_Shown(object sender, EventArgs e)
        {
            try
            {//显示会员信息
                // A member handed to the form before it appears is displayed at once, with
                // isExistVipSale set to true first; a missing member or an empty vip_no leaves the
                // form untouched.
                if (objVipInfo != null && !string.IsNullOrEmpty(objVipInfo.vip_no))
                {
                    //是否存在销售的
                    this.isExistVipSale = true;
                    this.ShowQuerVip(this.objVipInfo, true);
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                Log.WriteLog(typeof(FrmVipInfo), ex.Message);
            }
        }

        /// <summary>
        /// 卡片有效性设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Chkis_CheckValidity_Click(object sender, EventArgs e)
        {
            // Both validity dates are editable exactly while the check box is ticked.
            this.dtpStartDate.Enabled = this.dtpEndDate.Enabled = this.Chkis_CheckValidity.Checked;
            if (Chkis_CheckValidity.Checked)
            {
                // Ticking fills a one-year window: the start is today's date and the end is the
                // same day one year later, where AddYears turns 29 February into 28 February. Both
                // are passed as yyyy-MM-dd text, which SetDtpValue parses back.
                DateTime dt = DateTime.Now;
                dt = dt.Date;
                SetDtpValue(dt.ToString("yyyy-MM-dd"), this.dtpStartDate);
                dt = DateTime.Now;//当前日期+1年
                dt = dt.AddYears(1);
                dt = dt.Date;
                SetDtpValue(dt.ToString("yyyy-MM-dd"), this.dtpEndDate);
            }
            else
            {
                SetDtpValue("", this.dtpStartDate);
                SetDtpValue("", this.dtpEndDate);
            }
        }

        /// <summary>
        /// 设置日期值
        /// </summary>
        /// <param name="date"></param>
        private void SetDtpValue(string date, DateTimePicker dtp)
        {
            // The text is parsed with ToDateTime. When it yields no date, Value is set to now and
            // CustomFormat to a single space, so the picker shows blank while still holding a
            // valid Value, which DateTimePicker requires.
            DateTime? dt = date.ToDateTime();
            if (!dt.HasValue)
            {
                // Value is assigned before the blank format, so a ValueChanged handler such as
                // dtp_ValueChanged, which restores the yyyy-MM-dd format, runs before the blanking
                // and cannot undo it.
                dtp.Value = DateTime.Now;
                dtp.CustomFormat = " ";
            }
            else
            {
                // With a date, the visible format is restored first and then the parsed value is
                // shown.
                dtp.CustomFormat = "yyyy-MM-dd";
                dtp.Value = dt.Value;
            }
        }
        /// <summary>
        /// 设置值 后显示值
        /// </summary>
        private void dtp_ValueChanged(object sender, EventArgs e)
        {
            DateTimePicker dtp = sender as DateTimePicker;
            if (dtp != null)
            {
                // Any value change, including one the user makes on a blanked picker, brings back
                // the yyyy-MM-dd format so the chosen date becomes visible.
                dtp.CustomFormat = "yyyy-MM-dd";
            }
        }
        /// <summary>
        /// 清除生日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear1_Click(object sender, EventArgs e)
        {
            SetDtpValue("", this.dtpBirthday);
        }

        /// <summary>
        /// 清除生日
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear2_Click(object sender, EventArgs e)
        {
            SetDtpValue("", this.dtpBirthday2);
        }

        /// <summary>
        /// 设置是否储值以及是否积分
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbVipType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The permission check applies only while inserting a member, when a type other
                // than the first entry is chosen and isChangeVIpType is set.
                if (this.cmbVipType.SelectedIndex != 0 &&
                    this.state == VipState.Insert && this.isChangeVIpType)
                {
                    // Without the BI permission the choice is undone. It returns to the last used
                    // type name from the setup when one is stored, otherwise to the first entry.
                    bool isAuthorized = AuthOper.Authorized("BI", "", "");
                    if (!isAuthorized)
                    {
                        var SetlastVipTypeName = string.IsNullOrEmpty(this.setupSet.setupOpSet.LastVipTypeName) ? "" : this.setupSet.setupOpSet.LastVipTypeName.Trim();
                        if (SetlastVipTypeName != "")
                        {
                            // Changing SelectedValue can raise this same event again. Clearing
                            // isChangeVIpType around the change makes that nested run skip the
                            // permission prompt and only reload the flags.
                            isChangeVIpType = false;
                            this.cmbVipType.SelectedValue = SetlastVipTypeName;
                            isChangeVIpType = true;
                        }
                        else
                            this.cmbVipType.SelectedIndex = 0;
                    }
                    else
                        this.cmbVipType.Enabled = true;
                }

                // Whichever type ends up selected, its settings are looked up. The stored-value
                // and points check boxes are ticked when the matching flag is "1" in any letter
                // case; a null lookup result leaves both unticked.
                vip_typeinfoResult result = this.bizVipinfo.SelectVipTypeInfo(SysPara.softid, this.cmbVipType.SelectedValue.ToStringEx());
                this.chk_is_spare.Checked = result?.is_spare.ToLower() == "1" ? true : false;
                this.Chkis_integral.Checked = result?.is_integral.ToLower() == "1" ? true : false;
            }
            catch (Exception ex)
            {
                // Errors are logged by message only and the form keeps whatever state it reached.
                Log.WriteLog(typeof(FrmVipInfo), ex.Message);
            }
        }

        /// <summary>
        /// 查询框不显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblVipQuery_Click(object sender, EventArgs e)
        {
            this.lblVipQuery.Visible = false;
            return;
        }

        private void bntgift_Click(object sender, EventArgs e)
        {
            // The gift dialog opens only when a member is loaded and the member number box is not
            // empty. The dialog receives objVipInfo.vip_no, not the text typed in the box.
            if (this.objVipInfo != null && this.txtVipNo.Text.Length > 0)
            {
                FrmVipGift frmVipGift = new FrmVipGift(this.objVipInfo.vip_no);
                frmVipGift.ShowDialog();
            }
            else
            {
                MessageBoxEx.Show(this, "没有找到会员信息");
            }
        }

        /// <summary>
        /// 放大会员头像
        /// </summary>
        private void picVipImage_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Each double-click toggles isMax: a 200 by 200 picture grows by 1.5 to 300 by
                // 300, and the next double-click shrinks it by 0.67 to 201 by 201.
                isMax = !isMax;
                if (isMax)
                {
                    picVipImage.Size = new System.Drawing.Size(Convert.ToInt32(picVipImage.Width * 1.5), Convert.ToInt32(picVipImage.Height * 1.5));
                }
                else
                {
                    picVipImage.Size = new System.Drawing.Size(Convert.ToInt32(picVipImage.Width * 0.67), Convert.ToInt32(picVipImage.Height * 0.67));
                }
            }
            catch { }
        }
        /// <summary>
        /// 赠送礼品
        /// </summary>
        private void btnToken_Click(object sender, EventArgs e)
        {
            // The member form is hidden while the token dialog runs and shown again on every exit
            // path, including a refused AY permission check. The token dialog is created before
            // the check and disposed by the using block either way.
            this.Hide();
            using (FrmGiftToken frmToken = new FrmGiftToken(this.txtVipNo.Text))
            {
                //且需要判断当前用户是否有此权限
                bool isAuthorized = AuthOper.Authorized("AY", "", "");
                if (!isAuthorized)
                {
                    this.Show();
                    return;
                }
                frmToken.ShowDialog();
            }
            this.Show();
        }
        /// <summary>
        /// 会员欠款清算（含赠送金额清算）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDebtSettle_Click(object sender, EventArgs e)
        {
            // Debt settlement needs a loaded member with a non-blank vip_no. The amount owed is
            // the text of lblNeedpayAmt parsed by Utils.ToDecimal, not reloaded.
            if (string.IsNullOrWhiteSpace(objVipInfo?.vip_no))
            {
                MessageBoxEx.Show(this, "没有找到会员信息");
                return;
            }
            using (FrmVipDebtSettle dlg = new FrmVipDebtSettle(objVipInfo))
            {
                dlg.vipDebt = Utils.ToDecimal(lblNeedpayAmt.Text);
                dlg.ShowDialog();
            }
        }

        private void txtVipName_Enter(object sender, EventArgs e)
        {

        }
        private void bntFace_Click(object sender, EventArgs e)
        {
            // Face features are skipped silently unless the IsFaceVip system setting is "1".
            if (BizSystem.GetValue(SysIds.IsFaceVip, false) != "1")
                return;
            try
            {
                // The payment parameters and pay settings are read once on the UI thread and
                // captured by whichever background task runs below.
                VPayParam vpay = new VPayParam(0);
                SetupPayInfo payInfo = BizPay.GetPayInfo();
                if (state == VipState.Query)
                {
                    Log.OperLog("人脸识别");
                    // Recognition runs on a pool task so the form stays responsive. A ret_code of
                    // "1" counts as success; anything else shows ret_info as the reason.
                    Task.Factory.StartNew(() =>
                    {
                        AIFaceResult result = vPayController.AIFacerecognition(vpay, payInfo.bwPayVer);
                        if (result.ret_code == "1")
                        {
                            // The stored face ID prefixes the service's ID with the software ID:
                            // softid S1 and ret_info 77 give S1_77. The face search and
                            // GetVipFromFaceId both use this combined form.
                            this.vpayfaceId = SysPara.softid + "_" + result.ret_info;
                            Log.OperLog("人脸识别 人脸ID：" + this.vpayfaceId);
                            //开始查询会员
                            if (this.objVipInfo == null)
                            {
                                // A member search starts only when no member is loaded yet. The
                                // photo is cleared first; an offline VIP service or a window whose
                                // handle is not yet created ends the attempt.
                                SetVipPic(string.Empty, string.Empty);
                                //检查网络连接情况  在是连网模式且处于联网状态下
                                if (!SysPara.VipNet || SysPara.LostNet)  //离线模式先不处理会员
                                {
                                    MessageBoxEx.Show(this, "VIP服务处于离线模式,无法查找会员");
                                    return;
                                }
                                else if (!this.IsHandleCreated)
                                {
                                    return;
                                }

                                // finish is reset before the monitor starts, so a value left over
                                // from an earlier search cannot end this one at once.
                                finish = false;
                                Thread threadQuery = null;
                                // The monitor polls once a second. When finish is set, it aborts
                                // the query thread if one exists and closes the wait dialog. After
                                // 60 seconds without finish, it shows a timeout message, aborts
                                // the query, sets finish itself and closes the dialog. threadQuery
                                // is a captured local, so the monitor sees it as soon as the UI
                                // thread assigns it.
                                Thread threadMonitor = new Thread(() =>
                                {
                                    DateTime timeQuery = DateTime.Now;
                                    while (true)
                                    {//完成或超时判断是否还在进行
                                        if (finish)
                                        {
                                            if (threadQuery != null)//完成终止查询线程
                                            {
                                                try
                                                {
                                                    threadQuery.Abort();
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            //设置等待窗体关闭
                                            CloseWait(frmwait);
                                            break;
                                        }
                                        else if ((DateTime.Now - timeQuery).TotalSeconds > 60)//超时
                                        {
                                            try
                                            {
                                                MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。");
                                                if (threadQuery != null)//完成终止查询线程
                                                {
                                                    try
                                                    {
                                                        threadQuery.Abort();
                                                    }
                                                    catch
                                                    {
                                                    }
                                                }
                                                //给线程进行标志
                                                this.finish = true;
                                                //设置等待窗体关闭
                                                CloseWait(frmwait);
                                            }
                                            catch { }
                                            break;
                                        }
                                        Thread.Sleep(1000);
                                    }
                                    return;
                                });
                                //线程定义，用作后台监视
                                threadMonitor.IsBackground = true;
                                threadMonitor.Start();

                                //启动查询会员信息线程
                                frmwait = new FrmWait("加载中，请稍等...");

                                // The search uses the combined face ID under the faceid query
                                // type, with the same parameters GetVipFromFaceId builds.
                                SechParam sechparam = new SechParam();
                                sechparam.querType = "faceid";
                                sechparam.querValue = this.vpayfaceId;
                                sechparam.isAllowLastSearch = true;

                                // The query thread is created and started on the UI thread through
                                // Invoke; QueryVipInfo then runs on that new thread with the face
                                // search.
                                this.Invoke(new ThreadStart(delegate ()
                                {
                                    threadQuery = new Thread(() =>
                                    {//查询操作
                                        QueryVipInfo(sechparam);
                                    });
                                    threadQuery.IsBackground = true;
                                    threadQuery.Start();
                                }));
                                //等待窗体，此线程不能放在创建线程中
                                if (frmwait != null && !frmwait.IsDisposed)
                                {
                                    // ShowDialog blocks this task until CloseWait closes the
                                    // dialog, called by the monitor on finish or timeout; an
                                    // already disposed dialog is not shown.
                                    frmwait.ShowDialog();
                                }
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("人脸识别失败,原因："+result.ret_info);
                            Log.WriteLog(this.GetType(), "人脸识别失败,原因：" + result.ret_info);
                        }
                    });
                }
                else if (state == VipState.Edit)
                {
                    Log.OperLog("人脸识别-人脸编辑");
                    if (this.objVipInfo != null)
                    {
                        // An existing face ID is taken, trimmed, from the loaded member. Answering
                        // Yes to the prompt, whose default is No, clears it so a new registration
                        // follows; No leads to the already-registered message.
                        this.vpayfaceId = string.IsNullOrEmpty(this.objVipInfo.faceid) ? "" : this.objVipInfo.faceid.Trim();
                        if (this.vpayfaceId != "")
                        {
                            Log.OperLog("人脸识别-人脸编辑 旧人脸ID：" + this.vpayfaceId);
                            if (MessageBoxEx.ShowQuestion(this, "会员已经注册了人脸,是否重新注册？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                Log.OperLog("人脸识别-人脸编辑 会员已经注册了人脸,重新注册");
                                this.vpayfaceId = "";
                            }
                        }
                        if (vpayfaceId == "")
                        {
                            // Registration sends the loaded member's type, birthday, name, number
                            // and phone, with age and sex fixed at zero.
                            AIFaceVipInfoParam vipInfoParam = new AIFaceVipInfoParam();
                            vipInfoParam.type_id = this.objVipInfo.viptype_no;
                            vipInfoParam.vip_age = 0;
                            vipInfoParam.vip_bithday = this.objVipInfo.birth_date;
                            vipInfoParam.vip_name = this.objVipInfo.vip_name;
                            vipInfoParam.vip_no = this.objVipInfo.vip_no;
                            vipInfoParam.vip_phone = this.objVipInfo.vip_tel;
                            vipInfoParam.vip_sex = 0;
                            Task.Factory.StartNew(() =>
                            {
                                AIFaceResult result = vPayController.AIFaceRegister(vpay, vipInfoParam, payInfo.bwPayVer);
                                // Return codes "1" and "2" are both accepted, and unlike
                                // recognition the new ID is read from ret_data.
                                if (result.ret_code == "1" || result.ret_code == "2")
                                {
                                    this.vpayfaceId = SysPara.softid + "_" + result.ret_data;
                                    Log.OperLog("人脸识别-人脸编辑 新人脸ID：" + this.vpayfaceId);
                                    //检查人脸是否已经绑定会员了
                                    List<vip_infoResult> vipInfos = GetVipFromFaceId(vpayfaceId);
                                    // The face stays with this member only if no member is bound
                                    // to it or the bound members include this one. If it belongs
                                    // only to others, the ID is cleared, their numbers are shown
                                    // and nothing is saved.
                                    if (vipInfos.Count > 0)
                                    {
                                        //本会员-查重-人脸已经绑定了别的会员
                                        vip_infoResult vipinfo = vipInfos.Find(p => p.vip_no == this.objVipInfo.vip_no);
                                        if (vipinfo == null)
                                        {
                                            Log.OperLog("人脸识别-人脸编辑 人脸ID：" + this.vpayfaceId + "已绑定会员"+
                                            string.Join(",",vipInfos.Select(p=>p.vip_no))+"，无法绑定别的会员");
                                            this.vpayfaceId = string.Empty;
                                            MessageBoxEx.Show("此人脸已绑定会员:" + string.Join(",", vipInfos.Select(p => p.vip_no)) + "，无法绑定别的会员");
                                            Log.WriteDebug("此人脸已绑定会员:" + string.Join(",", vipInfos.Select(p => p.vip_no)) + "，无法绑定别的会员");
                                            return;
                                        }
                                    }
                                    // Saving goes through UpdateVipInfo, which runs here on the
                                    // background task's thread.
                                    Log.OperLog("人脸识别-人脸编辑 人脸ID：" + this.vpayfaceId + "更新到数据库");
                                    //人脸入库
                                    UpdateVipInfo();
                                }
                                else
                                {
                                    MessageBoxEx.Show("人脸注册失败,原因：" + result.ret_info);
                                    Log.WriteLog(this.GetType(), "人脸注册失败,原因：" + result.ret_info);
                                }
                            });
                        }
                        else
                        {
                            // Reached when the member already has a face ID and the operator chose
                            // not to re-register.
                            MessageBoxEx.Show("会员已经注册了人脸，无须再注册");
                        }
                    }
                    else
                    {
                        MessageBoxEx.Show("没有会员信息注册人脸");
                    }
                }
                else if (state == VipState.Insert)
                {
                    // In Insert state the registration data comes from the form's inputs instead
                    // of a loaded member, with name and number trimmed at both ends.
                    AIFaceVipInfoParam vipInfoParam = new AIFaceVipInfoParam();
                    vipInfoParam.type_id = this.cmbVipType.SelectedValue.ToString();
                    vipInfoParam.vip_age = 0;
                    vipInfoParam.vip_bithday = this.dtpBirthday.Value.ToString("yyyy-MM-dd");
                    vipInfoParam.vip_name = this.txtVipName.InputText.TrimStart().TrimEnd();
                    vipInfoParam.vip_no = this.txtVipNo.Text.TrimStart().TrimEnd();
                    vipInfoParam.vip_phone = this.txtVipTel.Text;
                    vipInfoParam.vip_sex = 0;
                    // A member number and a name are required before the service is called.
                    if (vipInfoParam.vip_no == "" || vipInfoParam.vip_name == "")
                    {
                        MessageBoxEx.Show("请先录入会员卡号和名称再注册人脸");
                        return;
                    }
                    Task.Factory.StartNew(() =>
                    {
                        AIFaceResult result = vPayController.AIFaceRegister(vpay, vipInfoParam, payInfo.bwPayVer);
                        if (result.ret_code == "1" || result.ret_code == "2")
                        {
                            // The new ID is only kept in vpayfaceId; this branch writes nothing to
                            // the database. If any member at all is already bound to the face, the
                            // ID is cleared and the bound numbers are shown.
                            this.vpayfaceId = SysPara.softid + "_" + result.ret_data;
                            Log.OperLog("会员新增 人脸识别 人脸ID：" + this.vpayfaceId);
                            //检查人脸是否已经绑定会员了
                            List<vip_infoResult> vipInfos = GetVipFromFaceId(vpayfaceId);
                            if (vipInfos.Count > 0)
                            {
                                vpayfaceId = string.Empty;
                                Log.OperLog("会员新增 人脸识别 人脸ID：" + this.vpayfaceId +"已绑定会员"+ string.Join(",", vipInfos.Select(p => p.vip_no))+"，无法绑定别的会员");
                                MessageBoxEx.Show("此人脸已绑定会员:" + string.Join(",", vipInfos.Select(p => p.vip_no)) + "，无法绑定别的会员");
                                Log.WriteDebug("此人脸已绑定会员:" + string.Join(",", vipInfos.Select(p => p.vip_no)) + "，无法绑定别的会员");
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show("人脸注册失败,原因：" + result.ret_info);
                            Log.WriteLog(this.GetType(), "人脸注册失败,原因：" + result.ret_info);
                        }
                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        public List<vip_infoResult> GetVipFromFaceId(string faceId)
        {
            // Returns an empty list, never null, when the search fails, returns no object, throws,
            // or deserializes to null. Otherwise the list holds every member the search returns
            // for this face ID.
            List<vip_infoResult> vipInfos = new List<vip_infoResult>();
            SechParam sechparam = new SechParam();
            sechparam.querType = "faceid";
            sechparam.querValue = faceId;
            sechparam.isAllowLastSearch = true;
            try
            {
                Result result = bizVipinfo.Select(sechparam);
                if (result.bResult && result.oResult != null)
                {//成功返回object对象，是一个result对象
                    // The result object is turned into text with ToStringEx and parsed as a JSON
                    // list of members.
                    vipInfos = JsonHelp.ToObject<List<vip_infoResult>>(result.oResult.ToStringEx());
                    if (vipInfos == null)
                    {
                        vipInfos = new List<vip_infoResult>();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return vipInfos;
        }

        private void lblNeedpayAmt_Click(object sender, EventArgs e)
        {
            // The payable detail opens only while inserting, when the setup option Isshowfk is on
            // and SysPara.Net is true.
            if (this.state == VipState.Insert && SysPara.Instance.setupOpSet.Isshowfk && SysPara.Net)
            {
                FrmNeedpayDetail frmNeedpay = new FrmNeedpayDetail(this.txtVipNo.Text);
                frmNeedpay.Location = this.Location;
                // TopMost moves to the detail dialog so it stays above this form. Once the dialog
                // closes, this form is set back to TopMost true whatever it was before.
                this.TopMost = false;
                frmNeedpay.TopMost = true;
                frmNeedpay.ShowDialog();
                this.TopMost = true;
            }
        }

        private void btnDelFace_Click(object sender, EventArgs e)
        {
            // Gated by the same IsFaceVip setting as the face button.
            if (BizSystem.GetValue(SysIds.IsFaceVip, false) != "1")
                return;
            try
            {
                if (this.objVipInfo != null)
                {
                    Log.OperLog("人脸识别-人脸删除");
                    VPayParam vpay = new VPayParam(0);
                    SetupPayInfo payInfo = BizPay.GetPayInfo();
                    // The service call is AIFaceRegister with the loaded member's data, as in Edit
                    // state, and a code of "1" or "2" stores the new combined ID. Here the ID is
                    // saved without asking GetVipFromFaceId about other members, and UpdateVipInfo
                    // is marshalled to the UI thread through Invoke.
                    AIFaceVipInfoParam vipInfoParam = new AIFaceVipInfoParam();
                    vipInfoParam.type_id = this.objVipInfo.viptype_no;
                    vipInfoParam.vip_age = 0;
                    vipInfoParam.vip_bithday = this.objVipInfo.birth_date;
                    vipInfoParam.vip_name = this.objVipInfo.vip_name;
                    vipInfoParam.vip_no = this.objVipInfo.vip_no;
                    vipInfoParam.vip_phone = this.objVipInfo.vip_tel;
                    vipInfoParam.vip_sex = 0;
                    Task.Factory.StartNew(() =>
                    {
                        AIFaceResult result = vPayController.AIFaceRegister(vpay, vipInfoParam, payInfo.bwPayVer);
                        if (result.ret_code == "1" || result.ret_code == "2")
                        {
                            this.vpayfaceId = SysPara.softid + "_" + result.ret_data;
                            Log.OperLog("人脸识别-人脸编辑 新人脸ID：" + this.vpayfaceId);
                            Log.OperLog("人脸识别-人脸编辑 人脸ID：" + this.vpayfaceId + "更新到数据库");
                            this.Invoke(new ThreadStart(() =>
                            {
                                //人脸入库
                                UpdateVipInfo();
                            }));
                        }
                        else
                        {
                            MessageBoxEx.Show("人脸修改失败,原因：" + result.ret_info);
                            Log.WriteLog(this.GetType(), "人脸修改失败,原因：" + result.ret_info);
                        }
                    });
                }
                else
                {
                    MessageBoxEx.Show("没有会员信息");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer component container only on an explicit dispose, then lets
            // FrmBase release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
