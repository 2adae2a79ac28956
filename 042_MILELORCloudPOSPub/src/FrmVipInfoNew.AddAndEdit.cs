/*
 * Adds, edits and looks up member records for the point-of-sale form, calling BizVipInfo and
 * showing results in the form's controls. The shared state field (Query, Insert or Edit) sets the
 * form's mode: each button handler checks its preconditions, sets state and calls SetCtrl. Adding
 * fetches a new member number on a worker thread. Saving builds a vip_infoparam from the controls,
 * sends it, closes the wait window held in frmwait, and on success returns to Query and reruns the
 * lookup. A lookup starts a watchdog thread that polls the shared finish flag once a second, then
 * runs QueryVipInfo on another thread while a modal wait window blocks the form.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using System.Drawing.Printing;
using MILELOR.Cloud.Repository;
using MILELOR.Cloud.Service;
using System.Text.RegularExpressions;
using System.Collections.Concurrent;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 说明:会员管理 （使用微服务）
    /// </summary>
    public partial class FrmVipInfoNew : FrmBase
    {
        /// <summary>
        /// 会员是否已过期
        /// </summary>
        /// <param name="val"></param>
        private void SetValid(bool val)
        {
            try
            {
                // Controls may only be touched on the UI thread, so a call from a worker thread
                // goes through Invoke. Both branches set the same pair: val false shows the
                // expired label and hides the points button, and val true does the reverse.
                // Exceptions are logged and not rethrown.
                if (this.InvokeRequired)
                    this.Invoke(new ThreadStart(() =>
                    {
                        lblPastDue.Visible = !val;
                        btnAddSubInteg.Visible = val;
                    }));
                else
                {
                    lblPastDue.Visible = !val;
                    btnAddSubInteg.Visible = val;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        //获取会员卡号
        private void GetVipSheetNo()
        {
            try
            {
                // This runs on the thread started in btnAddVip_Click, so the service call does not
                // freeze the form.
                Result ret = BizVipInfo.GetSheetNo();
                if (ret.bResult)
                {
                    // The text box is written through Invoke because this method is not on the UI
                    // thread. SelectAll lets the cashier overwrite the proposed number by typing.
                    txtVipNo.Invoke(new ThreadStart(() =>
                    {
                        txtVipNo.Text = ret.oResult.ToStringEx();

                        txtVipNo.SelectAll();
                    }));
                }
                else
                {
                    // On failure the service's error text and code are shown, and txtVipNo keeps
                    // whatever it held before.
                    MessageBoxEx.Show(this, ret.errMsg, ret.sErrCode);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        //新增会员
        private void NewVipInfo()
        {
            try
            {
                string sVipSex = string.Empty;
                BizVipInfo bizvip = new BizVipInfo();
                vip_infoparam vipinfoparam = new vip_infoparam();
                vipinfoparam.softId = SysPara.softid;
                // Only the member number is trimmed; the card number, password and other text
                // fields are sent exactly as typed.
                vipinfoparam.vip_no = txtVipNo.Text.TrimStart().TrimEnd();
                vipinfoparam.vipin_id = txtVipCardNo.Text;
                vipinfoparam.vip_pass = txtVipPwd.Text;

                vipinfoparam.vip_name = txtVipName.InputText;
                // A date is sent only when the picker's CustomFormat is non-blank. A blank format
                // is treated as no date chosen, so birth_date stays unset rather than carrying the
                // picker's default value.
                if (!string.IsNullOrWhiteSpace(dtpBirthday.CustomFormat))
                    vipinfoparam.birth_date = dtpBirthday.Value.ToString("yyyy-MM-dd");
                if (!string.IsNullOrWhiteSpace(dtpBirthday2.CustomFormat))
                    vipinfoparam.birth_date2 = dtpBirthday2.Value.ToString("yyyy-MM-dd");
                vipinfoparam.vip_mobile = txtVipMobile.Text;
                vipinfoparam.vip_tel = txtVipTel.Text;
                vipinfoparam.pub_branch = SysPara.BranchNo;
                // If no member type is selected, SelectedValue is null and ToString throws. The
                // catch block then logs the error, closes the wait window and shows the message.
                vipinfoparam.viptype_no = cmbVipType.SelectedValue.ToString();
                // Sex is encoded as "1" for the male radio button and "0" for the female one. It
                // stays empty when neither is checked.
                if (rdoMan.Checked)
                {
                    sVipSex = "1";
                }
                else if (rdoWoman.Checked)
                {
                    sVipSex = "0";
                }
                vipinfoparam.vip_sex = sVipSex;
                vipinfoparam.py_code = PinYin.GetFirstLetter(vipinfoparam.vip_name);
                vipinfoparam.is_integral = Chkis_integral.Checked ? "1" : "0";
                vipinfoparam.is_spare = chk_is_spare.Checked ? "1" : "0";
                vipinfoparam.vip_addr = txtAddr.Text;
                // Each carriage return and line feed is replaced by its own space, so "a\r\nb" is
                // sent as "a  b" with two spaces.
                vipinfoparam.vip_memo = System.Text.RegularExpressions.Regex.Replace(txtMemo.InputText, @"[\r\n]", @" ");
                vipinfoparam.saleman_id = txtSaleMan.Tag.ToStringEx();
                vipinfoparam.vip_wx = txtVipWx.Text;
                vipinfoparam.viparea_no = cmbUseBranch.SelectedValue.ToStringEx();
                vipinfoparam.can_credit = chk_can_credit.Checked ? "1" : "0";
                // The credit limit is 0 when credit is off or the box is blank; otherwise the text
                // is converted, so "500" sends 500. Non-numeric text makes Convert.ToDecimal
                // throw, and the catch block reports it.
                vipinfoparam.credit_amt = chk_can_credit.Checked ? string.IsNullOrWhiteSpace(txtCredit.Text) ? decimal.Zero : Convert.ToDecimal(txtCredit.Text) : decimal.Zero;//根据接口规划，须将 信用额度（为“不可用”时添 0） 值传入
                vipinfoparam.valid_flag = Chkis_CheckValidity.Checked ? "1" : "0";
                vipinfoparam.faceid = vpayfaceId;

                // Validity dates are sent only while validity is managed. The start is pinned to
                // 00:00:00 and the end to 23:59:59, so the whole end day stays inside the period.
                if (Chkis_CheckValidity.Checked)
                {
                    if (!string.IsNullOrWhiteSpace(dtpStartDate.CustomFormat))
                        vipinfoparam.start_date = dtpStartDate.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                    if (!string.IsNullOrWhiteSpace(dtpEndDate.CustomFormat))
                        vipinfoparam.end_date = dtpEndDate.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                }
                // The wait window is closed before any message box so it does not cover the
                // result.
                Result ret = bizvip.New(vipinfoparam);
                CloseWait(frmwait);
                if (ret.bResult)
                {
                    MessageBoxEx.Show(this, "保存成功", "");

                    // The chosen member type and branch are cached only after a successful save.
                    bizvip.SetCacheVipTypeNo(cmbVipType.SelectedValue.ToString());//记录最后一次选中的会员类型
                    bizvip.SetCacheVipBranchNo(cmbUseBranch.SelectedValue.ToStringEx());

                    // After saving, the form returns to Query mode and looks up the new member. It
                    // searches by card number when one was entered and by member number otherwise.
                    state = VipState.Query;
                    SetCtrl();
                    txtQuery.Text = string.IsNullOrEmpty(vipinfoparam.vipin_id) ? vipinfoparam.vip_no : vipinfoparam.vipin_id;
                    btnQuery_Click(null, null);
                }
                else
                {
                    // The service's error text "1011" is reported as a duplicate member number;
                    // any other failure shows the generic message with the error text.
                    if (!ret.bResult && ret.errMsg == "1011")
                    {
                        MessageBoxEx.Show(this, "会员号已存在！", "");
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "新增会员失败,可能服务器新增失败！", "错误代码:" + ret.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a conversion failure above, is logged. The wait window
                // is closed so the form is not left blocked, and the message is shown.
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
                CloseWait(frmwait);
                MessageBoxEx.Show(ex.Message, "");
            }
        }

        //编辑会员
        private void UpdateVipInfo()
        {
            try
            {
                string sVipSex = string.Empty;
                BizVipInfo bizvip = new BizVipInfo();
                vip_infoparam vipinfoparam = new vip_infoparam();
                vipinfoparam.softId = SysPara.softid;
                vipinfoparam.vipin_id = txtVipCardNo.Text;
                // Unlike NewVipInfo, the member number is sent untrimmed, and branch of issue,
                // spare flag and salesperson are not set.
                vipinfoparam.vip_no = txtVipNo.Text;

                vipinfoparam.vip_name = txtVipName.InputText;

                vipinfoparam.vip_tel = txtVipTel.Text;
                vipinfoparam.py_code = PinYin.GetFirstLetter(vipinfoparam.vip_name);
                vipinfoparam.viparea_no = cmbUseBranch.SelectedValue.ToStringEx();
                if (!string.IsNullOrWhiteSpace(dtpBirthday.CustomFormat))
                    vipinfoparam.birth_date = dtpBirthday.Value.ToString("yyyy-MM-dd");
                if (!string.IsNullOrWhiteSpace(dtpBirthday2.CustomFormat))
                    vipinfoparam.birth_date2 = dtpBirthday2.Value.ToString("yyyy-MM-dd");
                vipinfoparam.vip_mobile = txtVipMobile.Text;
                vipinfoparam.viptype_no = cmbVipType.SelectedValue.ToStringEx();
                vipinfoparam.is_integral = Chkis_integral.Checked ? "1" : "0";
                if (rdoMan.Checked)
                {
                    sVipSex = "1";
                }
                else if (rdoWoman.Checked)
                {
                    sVipSex = "0";
                }
                vipinfoparam.vip_sex = sVipSex;
                vipinfoparam.vip_addr = txtAddr.Text;
                vipinfoparam.vip_memo = System.Text.RegularExpressions.Regex.Replace(txtMemo.InputText, @"[\r\n]", @" ");

                vipinfoparam.vip_wx = txtVipWx.Text;
                vipinfoparam.can_credit = chk_can_credit.Checked ? "1" : "0";
                // Credit here comes from lblCreditAmt, not the credit input box. Disabled credit
                // or a blank label sends zero.
                vipinfoparam.credit_amt = !chk_can_credit.Checked || string.IsNullOrWhiteSpace(lblCreditAmt.Text) ? decimal.Zero : Convert.ToDecimal(lblCreditAmt.Text);//根据接口规划，须将 信用额度（为“不可用”时添 0） 值传入
                vipinfoparam.faceid = vpayfaceId;
                vipinfoparam.valid_flag = Chkis_CheckValidity.Checked ? "1" : "0";

                if (Chkis_CheckValidity.Checked)
                {
                    if (!string.IsNullOrWhiteSpace(dtpStartDate.CustomFormat))
                        vipinfoparam.start_date = dtpStartDate.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                    if (!string.IsNullOrWhiteSpace(dtpEndDate.CustomFormat))
                        vipinfoparam.end_date = dtpEndDate.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                }

                // As with a new member, the wait window is closed before the result is reported.
                Result ret = bizvip.Update(vipinfoparam);
                CloseWait(frmwait);
                if (ret.bResult)
                {
                    #region 记录日志

                    // The change log gets one clause for each field whose value in objVipInfo
                    // differs from the value just saved; unchanged fields add nothing. The log is
                    // written only after a successful update.
                    StringBuilder sblog = new StringBuilder();
                    sblog.Append("修改会员信息:");
                    sblog.Append(string.Format("会员号 {0},", vipinfoparam.vip_no));
                    if (!string.Equals(objVipInfo.vip_name, vipinfoparam.vip_name))
                        sblog.Append(string.Format("会员姓名由【{0}】改为【{1}】,", objVipInfo.vip_name, vipinfoparam.vip_name));
                    if (!string.Equals(objVipInfo.vip_sex, vipinfoparam.vip_sex))
                        sblog.Append(string.Format("会员性别由【{0}】改为【{1}】,", objVipInfo.vip_sex.Equals("1") ? "男" : "女", vipinfoparam.vip_sex.Equals("1") ? "男" : "女"));
                    if (!string.Equals(objVipInfo.viptype_no, vipinfoparam.viptype_no))
                        sblog.Append(string.Format("会员类型由【{0}】改为【{1}】,", objVipInfo.viptype_name, cmbVipType.Text.ToStringEx()));
                    // Birthdays and validity dates are compared after ToDateTimeEx conversion, not
                    // as raw text, so a clause is added only when the converted values differ.
                    if (!object.Equals(objVipInfo.birth_date.ToDateTimeEx(), vipinfoparam.birth_date.ToDateTimeEx()))
                        sblog.Append(string.Format("公历生日由【{0}】改为【{1}】,", objVipInfo.birth_date, vipinfoparam.birth_date));
                    if (!object.Equals(objVipInfo.birth_date2.ToDateTimeEx(), vipinfoparam.birth_date2.ToDateTimeEx()))
                        sblog.Append(string.Format("农历生日由【{0}】改为【{1}】,", objVipInfo.birth_date2, vipinfoparam.birth_date2));
                    if (!string.Equals(objVipInfo.vip_tel, vipinfoparam.vip_tel))
                        sblog.Append(string.Format("会员电话由【{0}】改为【{1}】,", objVipInfo.vip_tel, vipinfoparam.vip_tel));
                    if (!string.Equals(objVipInfo.vip_mobile, vipinfoparam.vip_mobile))
                        sblog.Append(string.Format("会员手机由【{0}】改为【{1}】,", objVipInfo.vip_mobile, vipinfoparam.vip_mobile));
                    if (!string.Equals(objVipInfo.viparea_no, vipinfoparam.viparea_no))
                        sblog.Append(string.Format("使用机构由【{0}】改为【{1}】,", objVipInfo.viparea_no, vipinfoparam.viparea_no));
                    if (!string.Equals(objVipInfo.vip_wx, vipinfoparam.vip_wx))
                        sblog.Append(string.Format("微信号由【{0}】改为【{1}】,", objVipInfo.vip_wx, vipinfoparam.vip_wx));
                    if (!string.Equals(objVipInfo.vipin_id, vipinfoparam.vipin_id))
                        sblog.Append(string.Format("卡号由【{0}】改为【{1}】,", objVipInfo.vipin_id, vipinfoparam.vipin_id));
                    if (!string.Equals(objVipInfo.vip_addr, vipinfoparam.vip_addr))
                        sblog.Append(string.Format("会员地址由【{0}】改为【{1}】,", objVipInfo.vip_addr, vipinfoparam.vip_addr));
                    if (!string.Equals(objVipInfo.vip_memo, vipinfoparam.vip_memo))
                        sblog.Append(string.Format("备注由【{0}】改为【{1}】,", objVipInfo.vip_memo, vipinfoparam.vip_memo));
                    if (!string.Equals(objVipInfo.is_integral, vipinfoparam.is_integral))
                        sblog.Append(string.Format("是否积分由【{0}】改为【{1}】,", objVipInfo.is_integral.Equals("1") ? "是" : "否", vipinfoparam.is_integral.Equals("1") ? "是" : "否"));
                    if (!string.Equals(objVipInfo.can_credit, vipinfoparam.can_credit))
                        sblog.Append(string.Format("是否允许欠款由【{0}】改为【{1}】,", objVipInfo.can_credit.Equals("1") ? "是" : "否", vipinfoparam.can_credit.Equals("1") ? "是" : "否"));
                    if (!object.Equals(objVipInfo.credit_amt, vipinfoparam.credit_amt))
                        sblog.Append(string.Format("信用额度由【{0}】改为【{1}】,", objVipInfo.credit_amt, vipinfoparam.credit_amt));

                    if (!string.Equals(objVipInfo.valid_flag, vipinfoparam.valid_flag))
                        sblog.Append(string.Format("是否管理有效期由【{0}】改为【{1}】,", objVipInfo.valid_flag.Equals("1") ? "是" : "否", vipinfoparam.valid_flag.Equals("1") ? "是" : "否"));
                    if (!object.Equals(objVipInfo.start_date.ToDateTimeEx(), vipinfoparam.start_date.ToDateTimeEx()))
                        sblog.Append(string.Format("开始有效期由【{0}】改为【{1}】,", objVipInfo.start_date, vipinfoparam.start_date));
                    if (!object.Equals(objVipInfo.end_date.ToDateTimeEx(), vipinfoparam.end_date.ToDateTimeEx()))
                        sblog.Append(string.Format("结束有效期由【{0}】改为【{1}】,", objVipInfo.end_date, vipinfoparam.end_date));


                    pos_log posLog = new pos_log();
                    posLog.oper_type = (80).ToStringEx();
                    // TrimEnd removes the comma left by the last clause. A name-only change to
                    // member 1001 logs "修改会员信息:会员号 1001,会员姓名由【A】改为【B】". With no changed fields the
                    // text ends at the member number.
                    posLog.oper_txt = sblog.ToString().TrimEnd(',');
                    BLL.BizLog.AddLog(posLog);
                    #endregion

                    MessageBoxEx.Show(this, "保存成功", "");

                    state = VipState.Query;
                    SetCtrl();
                    txtQuery.Text = string.IsNullOrEmpty(vipinfoparam.vipin_id) ? vipinfoparam.vip_no : vipinfoparam.vipin_id;
                    btnQuery_Click(null, null);
                }
                else
                {
                    // Unlike NewVipInfo, no error text is singled out here. Every failure shows
                    // the same message, and the form stays in Edit mode.
                    MessageBoxEx.Show(this, "保存失败,可能服务保存失败!", "错误代码:" + ret.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
                CloseWait(frmwait);
                MessageBoxEx.Show(ex.Message, "");
            }
        }

        //关闭等待窗口
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // CloseWait does nothing for a null window and logs any exception from FormClose.
                // Callers on both the UI and worker threads can therefore call it, even more than
                // once, without handling errors.
                if (frmwait != null)
                {
                    frmwait.FormClose();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        //设置按钮可见性
        private void SetBtnBorard(bool val)
        {
            // All on-screen keyboard buttons for the entry fields are shown or hidden together.
            btnVipMobile.Visible = val;
            txtVipName.btnKeybord.Visible = val;
            btnVipPwd.Visible = val;
            btnConfirmPwd.Visible = val;
            btnVipNo.Visible = val;
            bntVip_tel.Visible = val;
        }

        //取会员类型
        private void GetViptype()
        {
            try
            {
                BizVipInfo bizvip = new BizVipInfo();
                // In Insert mode the list is not reloaded; only the type remembered in
                // setupSet.setupOpSet.LastVipTypeName is preselected. A blank value leaves the
                // selection unchanged. In any other mode the type list is filled from the service.
                if (state == VipState.Insert)
                {

                    string LastVipTypeName = string.IsNullOrEmpty(setupSet.setupOpSet.LastVipTypeName) ? "" : setupSet.setupOpSet.LastVipTypeName.Trim();
                    if (LastVipTypeName != "")
                    {
                        // isChangeVIpType is false only while the selection is set from code, and
                        // it is restored to true right after.
                        isChangeVIpType = false;
                        cmbVipType.SelectedValue = LastVipTypeName;
                        isChangeVIpType = true;
                    }
                }
                else
                    bizvip.SelectVipType(SysPara.softid, cmbVipType);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        //取会员使用机构
        private void GetViparea()
        {
            try
            {
                BizVipInfo bizvip = new BizVipInfo();
                bizvip.SelectVipBranchLimit(cmbUseBranch);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                showNeedpayAmt.Visible = SysPara.Instance.setupOpSet.Isshowfk;
                // Leaving Insert or Edit saves the selected type to the configuration file and
                // reloads setupSet from it. The next Insert's GetViptype then preselects that
                // type.
                if (cmbVipType != null && (state == VipState.Insert || state == VipState.Edit))
                {
                    vipType = cmbVipType.SelectedValue.ToStringEx();

                    setupSet.setupOpSet.LastVipTypeName = vipType;
                    Xml.SaveConfig<SetupSet>(setupSet);
                    setupSet = Xml.LoadCoinfig<SetupSet>();
                }

                // In Query mode Cancel closes the form with DialogResult.Cancel; in Insert or Edit
                // mode it returns the form to Query instead.
                if (state == VipState.Query)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
                else
                {
                    //如果制作过会员卡，提示会员卡信息将消失
                    if (isMakeCard)
                    {
                        // Answering No returns before the state changes, so the form stays in
                        // Insert or Edit and the made card can still be saved.
                        DialogResult result = MessageBoxEx.Show(this, "您已制作了会员卡，如果不保存退出会员卡将无效！您是否关闭？", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        if (result == DialogResult.Yes)
                        {
                            isMakeCard = false;
                        }
                        else
                        {
                            return;
                        }
                    }

                    state = VipState.Query;
                    SetCtrl();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        private void btnAddVip_Click(object sender, EventArgs e)
        {
            // Checks run in this order: permission "AV", an open shift (non-blank DealNo), not
            // practice mode, and the VIP service online. The first check that fails stops the
            // handler; a failed permission check returns without a message here.
            try
            {
                //用户有没有操作本功能权限
                if (!AuthOper.Authorized("AV"))
                {
                    return;
                }

                //检查上班状态
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不允许新增会员！");
                    return;
                }

                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！");
                    return;
                }

                if (!SysPara.VipNet)
                {
                    MessageBoxEx.Show(this, "VIP服务处于离线模式，无法新建会员");
                    return;

                }
                // Clearing vpayfaceId keeps a face id captured earlier from being sent with the
                // new member by NewVipInfo.
                state = VipState.Insert;
                vpayfaceId = string.Empty;
                showNeedpayAmt.Visible = SysPara.Instance.setupOpSet.Isshowfk;
                SetCtrl();
                // The thread's IsBackground is not set, so it is a foreground thread and keeps
                // running until GetVipSheetNo returns, even if the form closes.
                Thread threadGetSheetNo = new Thread(GetVipSheetNo);
                threadGetSheetNo.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Edit uses permission "AT" and the same shift, practice and online checks as Add. It
            // also needs a member number in txtVipNo, so a member must already be shown.
            // vpayfaceId is kept as it is.
            try
            {
                //用户有没有操作本功能权限
                if (!AuthOper.Authorized("AT"))
                {
                    return;
                }
                //检查上班状态
                if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不允许编辑会员信息！");
                    return;
                }

                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！");
                    return;
                }

                if (!SysPara.VipNet)
                {
                    MessageBoxEx.Show(this, "VIP服务处于离线模式，无法编辑");
                    return;
                }
                if (txtVipNo.Text == "")
                {
                    MessageBoxEx.Show("没有会员号，不能编辑");
                    return;
                }
                state = VipState.Edit;
                showNeedpayAmt.Visible = SysPara.Instance.setupOpSet.Isshowfk;
                SetCtrl();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // If the configuration file or its setupOpSet section is missing, defaults are
                // created so later reads of setupSet.setupOpSet do not hit null.
                setupSet = Xml.LoadCoinfig<SetupSet>();
                if (setupSet == null)
                {
                    setupSet = new SetupSet();
                }
                if (setupSet.setupOpSet == null)
                {
                    setupSet.setupOpSet = new SetupOpSet();
                }
                //按交班参数 设置是否需要收款界面中 显示 需收现金
                showNeedpayAmt.Visible = SysPara.Instance.setupOpSet.Isshowfk;
                // state is set to Query before GetViptype, so that call loads the full type list
                // instead of only preselecting the last type.
                state = VipState.Query;
                SetCtrl();
                GetViptype();
                GetViparea();

                SetVipPic(string.Empty, string.Empty);//加载默认会员头像
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Log.WriteDebug("开始查询会员");
                    // An empty query box stops the search before any thread is started or wait
                    // window is shown.
                    if (txtQuery.Text == "")
                    {
                        MessageBoxEx.Show("没有输入会员号");
                        return;
                    }

                    showNeedpayAmt.Visible = SysPara.Instance.setupOpSet.Isshowfk;

                    SetVipPic(string.Empty,string.Empty);//默认头像
                    // Lookup also refuses when LostNet is set, while Add and Edit check only
                    // VipNet.
                    if (!SysPara.VipNet || SysPara.LostNet)
                    {
                        MessageBoxEx.Show(this, "VIP服务处于离线模式,无法查找会员");
                        return;
                    }

                    // Invoke below needs the form's window handle, so without one the lookup is
                    // skipped.
                    if (!this.IsHandleCreated)
                    {
                        return;
                    }
                    // finish is shared with the watchdog thread. It is reset here so a flag left
                    // over from an earlier lookup does not end this one at once.
                    finish = false;
                    // threadQuery is captured by the watchdog delegate and assigned later inside
                    // Invoke. Until then the watchdog sees null and aborts nothing.
                    Thread threadQuery = null;
                    //超时处理//纪录开始时间
                    Thread threadTimeout = new Thread(delegate()
                    {
                        // The watchdog checks once a second. When finish is set it aborts the
                        // query thread and closes the wait window. Otherwise, after the time
                        // limit, it shows the timeout message, aborts the query, sets finish and
                        // closes the window.
                        DateTime sendTime = DateTime.Now;
                        while (true)
                        {
                            if (finish)
                            {
                                if (threadQuery != null)
                                {
                                    try
                                    {
                                        threadQuery.Abort();
                                    }
                                    catch { }
                                }
                                CloseWait(frmwait);
                                break;
                            }

                            // Because the checks are one second apart and the test is strictly
                            // greater than 60, the check at 60 s passes. The timeout fires at the
                            // check near 61 s.
                            if ((DateTime.Now - sendTime).TotalSeconds > 60)
                            {
                                try
                                {
                                    MessageBoxEx.Show(this, "查询会员信息超时,请检查网络状况。");
                                    if (threadQuery != null)
                                    {
                                        try
                                        {
                                            threadQuery.Abort();
                                        }
                                        catch { }
                                    }
                                    finish = true;
                                    CloseWait(frmwait);
                                }
                                catch { }
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                    });

                    // A background thread does not keep the application running if the form closes
                    // while it waits.
                    threadTimeout.IsBackground = true;
                    threadTimeout.Start();

                    // A new wait window replaces frmwait for every lookup. CloseWait calls from
                    // either thread act on this instance.
                    frmwait = new FrmWait("加载中，请稍等...");
                    SechParam param = new SechParam();
                    param.querType = "vip_no";
                    param.querValue = txtQuery.Text.Trim();
                    param.isAllowLastSearch = true;//允许上次缓存查询

                    //前台查询条件类型
                    string PosVipPrecise = BizSystem.GetValue(Model.SysIds.PosVipPrecise, false);//会员查询是否支持模糊查询 

                    // The lookup searches by member number unless the system value PosVipPrecise
                    // is "1"; then the query type becomes "PosVipPrecise". Any other value keeps
                    // the member number search.
                    if (PosVipPrecise == "1")//自增开关 查询条件 根据此开关设置走相应的查询方式
                    {
                        param.querType = "PosVipPrecise";
                    }

                    // Invoke runs the thread setup on the UI thread when btnQuery_Click is reached
                    // from another thread. On the UI thread it runs directly, before ShowDialog
                    // blocks.
                    this.Invoke(new ThreadStart(delegate ()
                    {
                        threadQuery = new Thread(delegate ()
                        {
                            QueryVipInfo(param);
                        });

                        threadQuery.IsBackground = true;
                        threadQuery.Start();
                    }));

                    // A wait window that has already been disposed is not shown. Otherwise
                    // ShowDialog blocks here until the window is closed by CloseWait.
                    if (frmwait != null && !frmwait.IsDisposed)
                    {
                        frmwait.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmVipInfoNew), ex);
                }
            }
            finally
            {
                // txtQuery_KeyDown disables the query box before calling this handler, so Enter
                // cannot start a second lookup while one is running. The finally block re-enables
                // the box on every path, including early returns.
                Log.WriteDebug("会员查询结束");
                txtQuery.Enabled = true;
            }
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The box stays disabled until btnQuery_Click's finally block runs, which happens
                // after the wait window closes.
                txtQuery.Enabled = false;
                btnQuery_Click(sender, e);
            }
        }

        private void FrmVipInfo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    // Escape matches the Cancel button's mode handling. It does not ask about a
                    // made card and does not save the last member type.
                    if (state == VipState.Query)
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                    }
                    else
                    {
                        state = VipState.Query;
                        SetCtrl();
                    }
                    break;
                case Keys.F3:    //积分兑换
                    btnIntegChangeCash_Click(sender, e);
                    break;
                case Keys.F4:    //寄存
                    btnStore_Click(sender, e);
                    break;
                case Keys.F5:    //会员挂失
                    btnCancelVip_Click(sender, e);
                    break;
                case Keys.F6:    //充值兑换
                    btnAddSubInteg_Click(sender, e);
                    break;
                case Keys.F10:    //修改
                    btnSave_Click(sender, e);
                    break;
                case Keys.F2:    //刷卡
                    btnReadCard_Click(sender, e);
                    break;
                case Keys.F7:    //储值礼包
                    bntgift_Click(sender, e);
                    break;
                case Keys.F8:    //查询
                    btnQuery_Click(sender, e);
                    break;
                case Keys.F9:    //新增

                    btnAddVip_Click(sender, e);
                    break;
                case Keys.F12:
                    bntFace_Click(sender, e);//人脸
                    break;
                default:
                    // Only Ctrl alone counts as the modifier here, so Ctrl+D deletes the face but
                    // Ctrl+Shift+D does nothing.
                    if (ModifierKeys == Keys.Control)
                    {
                        if (e.KeyCode == Keys.D)
                        {
                            btnDelFace_Click(sender, e);//删除人脸
                        }
                    }
                    break;
            }
        }

        private void btnVipNo_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtVipNo);
        }

        private void btnVipName_Click(object sender, EventArgs e)
        {
        }

        private void btnVipMobile_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtVipMobile);
        }

        private void btnVipPwd_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtVipPwd);
        }

        private void btnConfirmPwd_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtConfirmPwd);
        }

        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtQuery);
        }

        private void ShowNumKeyBorard(TextBox txtbox)
        {
            // The open keyboard form is found by name, so only one can be open at a time. A click
            // while one is already open does nothing, even when it targets a different text box.
            if (Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                FrmNumKeyBoard frmnumbroad = new FrmNumKeyBoard(txtbox);
                frmnumbroad.Show(this);
            }
        }

        /// <summary>
        /// Enter moves focus through the entry fields in this order: member number, name, sex,
        /// type, mobile, telephone, password, confirmation. The birthday picker also jumps to the
        /// mobile field.
        /// </summary>
        private void txtVipNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtVipName.Focus();
            }
        }

        private void txtVipName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                rdoMan.Focus();
            }
        }

        private void cmbVipType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtVipMobile.Focus();
            }
        }

        private void txtVipMobile_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtVipTel.Focus();
            }
        }

        private void txtVipPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtConfirmPwd.Focus();
            }
        }

        private void txtConfirmPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
            }
        }

        private void rdoMan_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cmbVipType.Focus();
            }
        }

        private void rdoWoman_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cmbVipType.Focus();
            }
        }

        private void dtpBirthday_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtVipMobile.Focus();
            }
        }

        private void FrmVipInfo_Activated(object sender, EventArgs e)
        {
            // Every activation of the form moves focus back to the query box and keeps the form
            // above other windows.
            txtQuery.Focus();
            TopMost = true;
        }

        private void bntex1_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtVipTel);
        }

        private void txtVipTel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                txtVipPwd.Focus();
            }
        }

        private void txtVipMobile_KeyPress(object sender, KeyPressEventArgs e)
        {
            //由于手机号码可以为数字或为空字符串，所以只用作对数字的特别定，其他用KeyPress
            switch (e.KeyChar)
            {
                // Ctrl+A, Ctrl+C and Ctrl+V arrive as control characters 1, 3 and 22 and are let
                // through, so select-all, copy and paste keep working.
                case (char)1:
                case (char)3:
                case (char)22:
                    e.Handled = false;
                    break;
                default:
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)    //判断字符不是数字或者退格键时
                    {
                        e.Handled = true;        //设置该事件已经被处理，对其他处理程序就不在捕获事件。
                    }
                    break;
            }
        }

        private void txtVipTel_KeyPress(object sender, KeyPressEventArgs e)
        {
            //固定电话可以为数字或者-，所以只针对数字设置控制
            switch (e.KeyChar)
            {
                // The same Ctrl+A, Ctrl+C and Ctrl+V pass-through as in the mobile field applies
                // here.
                case (char)1:
                case (char)3:
                case (char)22:
                    e.Handled = false;
                    break;
                default:
                    // Only digits, the hyphen and backspace are typed in.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '-')    //判断字符不是数字或者退格键时
                    {
                        e.Handled = true;        //设置该事件已经被处理，对其他处理程序就不在捕获事件。
                    }
                    break;
            }
        }

    }
}
