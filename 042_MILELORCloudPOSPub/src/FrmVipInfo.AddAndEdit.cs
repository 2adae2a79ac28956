/*
 * Fills the member-detail screen from a looked-up record, builds insert and update requests from
 * the screen fields, and moves the form between query, insert and edit states. Load reads the
 * Config.xml settings, sets Query state and fills the member type and branch lists. The add and
 * edit buttons check authorization, shift, practice mode and online mode before they change state
 * and call SetCtrl. Saving sends a vip_infoparam through BizVipInfo and closes the wait form; on
 * success it returns to Query state and reruns the query so the saved record is shown. objVipInfo
 * holds the last record shown and is the baseline that UpdateVipInfo compares against for its
 * change log.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using System.Text;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipInfo : FrmBase
    {
        private void ShowQueryVip(vip_infoResult obj, bool isShow = true)
        {

            // Binds a queried record to the screen and keeps it in objVipInfo; isShow false
            // suppresses the birthday reminder. A null obj throws at the first field access and
            // ends in the catch below.
            try
            {
                #region 此段代码处理加载接口读取方式获取后台会员档案慢，用户等待过久问题
                // A record is rejected when the query text matches none of card number, phone,
                // mobile, or the tail of phone or mobile; for example, a query of "5678" still
                // matches mobile "13800005678". A null vip_tel is read as empty; vip_mobile is
                // dereferenced here, so a null mobile field on a record with a card number throws
                // and lands in the catch below.
                if (!string.IsNullOrWhiteSpace(obj.vipin_id) &&
               txtQuery.Text.Trim() != obj.vipin_id
               && txtQuery.Text.Trim() != obj.vip_tel
               && txtQuery.Text.Trim() != obj.vip_mobile
               && (!(obj.vip_tel ?? "").EndsWith(txtQuery.Text.Trim()))
               && (!obj.vip_mobile.EndsWith(txtQuery.Text.Trim())))
                {
                    // On rejection the held record, the query box and the edit button are cleared,
                    // then SetCtrl resets the controls and the type list is reloaded.
                    objVipInfo = null;
                    btnEdit.Visible = false;
                    this.txtQuery.Text = "";
                    MessageBoxEx.Show(this, "没有此会员信息", "", false);
                    SetCtrl();
                    GetViptype();
                    return;
                }



                #endregion
                Log.WriteDebug("绑定会员信息");
                objVipInfo = obj;
                // objVipInfo and obj are the same object here, so the null-to-zero defaults for
                // integral and spare amount are written back into the record that is shown and
                // later compared.
                objVipInfo.vip_integral = obj.vip_integral ?? 0;
                objVipInfo.spare_amt = obj.spare_amt ?? 0;
                txtVipNo.Text = obj.vip_no;
                txtVipName.InputText = obj.vip_name;
                txtVipMobile.Text = obj.vip_mobile;
                txtVipTel.Text = obj.vip_tel;
                txtAddr.Text = obj.vip_addr;
                txtMemo.InputText = obj.vip_memo;
                // Each amount label shows "0" when ToStringEx gives an empty string and otherwise
                // two decimals; for example an integral of 12.5 shows as "12.50". Vip_integral
                // keeps that displayed text.
                lblintegral.Text = (obj.vip_integral.ToStringEx() == "") ? "0" : UtilityHandler.ToStrForMat(obj.vip_integral, "0.00");
                Vip_integral = lblintegral.Text;
                // In Insert state the type combo is set from the last type saved in config, not
                // from the record. isChangeVIpType is false only during the assignment and is left
                // true afterwards, whatever it was before.
                if (state == VipState.Insert)
                {
                    var defViptypeno = string.IsNullOrEmpty(setupSet.setupOpSet.LastVipTypeName) ? "" : setupSet.setupOpSet.LastVipTypeName.Trim();
                    if (defViptypeno != "")
                    {
                        isChangeVIpType = false;
                        cmbVipType.SelectedValue = defViptypeno;
                        isChangeVIpType = true;
                    }
                }
                else
                {
                    cmbVipType.SelectedValue = obj.viptype_no;
                }
                // A missing area number selects the "0" entry of the branch combo.
                this.cmbUseBranch.SelectedValue = string.IsNullOrEmpty(obj.viparea_no) ? "0" : obj.viparea_no;
                lblRetu.Text = (obj.retu_amt.ToStringEx() == "") ? "0" : UtilityHandler.ToStrForMat(obj.retu_amt, "0.00");
                SetDtpValue(obj.birth_date, dtpBirthday);
                SetDtpValue(obj.birth_date2, dtpBirthday2);
                // The sex code "1" checks the man button and "0" the woman button; any other value
                // clears both. NewVipInfo and UpdateVipInfo write the same codes back.
                if (obj.vip_sex == "1") { this.rdoMan.Checked = true; this.rdoWoman.Checked = false; }
                else if (obj.vip_sex == "0") { this.rdoWoman.Checked = true; this.rdoMan.Checked = false; }
                else { this.rdoWoman.Checked = false; this.rdoMan.Checked = false; }
                // A true validity flag hides the past-due label and shows btnAddSubInteg. In Edit
                // state the next line then hides that button anyway.
                SetValid(obj.Is_Datevalid);
                if (state == VipState.Edit)
                { btnAddSubInteg.Visible = false; }
                vipPwd = obj.vip_pass;
                // Any is_integral other than "0", including null or empty, checks the box; the
                // same rule applies to is_spare and can_credit.
                this.Chkis_integral.Checked = (obj.is_integral.ToStringEx() == "0" ? false : true);
                this.chk_is_spare.Checked = (obj.is_spare.ToStringEx() == "0" ? false : true);
                lblspare_amt.Text = (obj.spare_amt.ToStringEx() == "") ? "0" : UtilityHandler.ToStrForMat(obj.spare_amt, "0.00");
                lblchg_amt.Text = (obj.chg_amt.ToStringEx() == "") ? "0" : UtilityHandler.ToStrForMat(obj.chg_amt, "0.00");
                lblCreditAmt.Text = (obj.credit_amt.ToStringEx() == "") ? "0" : UtilityHandler.ToStrForMat(obj.credit_amt, "0.00");
                lblViptotamt.Text = (obj.vip_totamt.ToStringEx() == "") ? "0" : UtilityHandler.ToStrForMat(obj.vip_totamt, "0.00");
                txtVipCardNo.Text = obj.vipin_id;
                txtVipWx.Text = obj.vip_wx;
                // The single & evaluates both operands. The Gregorian birthday takes precedence,
                // and the lunar one is reminded only when the Gregorian date is empty.
                if (!string.IsNullOrEmpty(obj.birth_date) & isShow)
                {
                    VipBirthDayRemind(obj.birth_date, true);
                }
                else if (!string.IsNullOrEmpty(obj.birth_date2) & isShow)
                {
                    VipBirthDayRemind(obj.birth_date2, false);
                }
                if (!string.IsNullOrWhiteSpace(obj.vip_pic))
                {
                    // The picture is loaded on a separate thread so that binding does not wait for
                    // it.
                    new Thread(() =>
                    {
                        SetVipPic(obj.vip_pic, obj.vip_no);
                    }).Start();
                }
                Chkis_CheckValidity.Checked = obj != null && obj.valid_flag == "1";
                SetDtpValue(obj.start_date, this.dtpStartDate);
                SetDtpValue(obj.end_date, this.dtpEndDate);
                if (obj != null)
                {
                    btnSave.Focus(); btnSave.Select();
                }
                // The credit box is editable only when credit is allowed, and it is filled from
                // credit_amt to two decimals.
                chk_can_credit.Checked = (obj.can_credit.ToStringEx() == "0" ? false : true);
                txtCredit.Enabled = chk_can_credit.Checked;
                txtCredit.Text = UtilityHandler.ToStrForMat(obj.credit_amt, "0.00");
                // softid.Value throws when softid is null, which skips the debt lookup and the
                // token button and lands in the catch. The outstanding debt comes from a separate
                // SelectVipDebt call, not from the record.
                rp_vipdebtParam jj = new rp_vipdebtParam() { softid = obj.softid.Value, vip_no = obj.vip_no };
                Result r = bizVipinfo.SelectVipDebt(jj);
                lblNeedpayAmt.Text = (r.oResult.ToStringEx() == "") ? "0" : UtilityHandler.ToStrForMat(r.oResult, "0.00");
                // The token button is shown only for a record that has a member number.
                btnToken.Visible = string.IsNullOrWhiteSpace(obj.vip_no) ? false : true;
            }
            catch (Exception e)
            {
                // An exception leaves the screen partly filled. The finally still writes the
                // completion debug line.
                Log.WriteLog(typeof(FrmVipInfo), e);
            }
            finally
            {
                Log.WriteDebug("绑定会员信息完成");
            }
        }

        /// <summary>
        /// 控制会员有效期到达信息
        /// </summary>
        /// <param name="val"></param>
        private void SetValid(bool val)
        {
            try
            {
                // Off the UI thread the updates are marshalled with Invoke. Both branches set the
                // label and the button to opposite visibility.
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        this.lblPastDue.Visible = !val;
                        this.btnAddSubInteg.Visible = val;
                    }));
                }
                else
                {
                    this.lblPastDue.Visible = !val;
                    this.btnAddSubInteg.Visible = val;
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmVipInfo), e);
            }
        }
        /// <summary>
        /// 获取新会员号
        /// </summary>
        private void GetVipSheetNo()
        {
            try
            {
                // Runs on the worker thread started by btnAddVip_Click, so the number box is
                // written through txtVipNo.Invoke.
                Result ret = BizVipInfo.GetSheetNo();
                if (ret.bResult)
                {
                    txtVipNo.Invoke(new ThreadStart(() =>
                    {
                        txtVipNo.Text = ret.oResult.ToStringEx();
                        txtVipNo.SelectAll();
                    }));
                }
                else
                {
                    // On failure the number box keeps its previous text, and the error message and
                    // code are shown.
                    MessageBoxEx.Show(this, ret.errMsg, ret.sErrCode, false);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmVipInfo), e);
            }
        }
        /// <summary>
        /// 新增会员信息
        /// </summary>
        private void NewVipInfo()
        {
            try
            {
                string sex = string.Empty;
                BizVipInfo biz = new BizVipInfo();
                vip_infoparam vip = new vip_infoparam();
                vip.softId = SysPara.softid;
                // TrimStart().TrimEnd() removes whitespace at both ends. The card number, password
                // and other text fields are sent as typed.
                vip.vip_no = txtVipNo.Text.TrimStart().TrimEnd();
                vip.vipin_id = txtVipCardNo.Text;
                vip.vip_pass = txtVipPwd.Text;
                vip.vip_name = txtVipName.InputText;
                // A birthday is sent only when its picker's CustomFormat is non-blank; otherwise
                // the field stays unset.
                if (!string.IsNullOrWhiteSpace(dtpBirthday.CustomFormat)) vip.birth_date = dtpBirthday.Value.ToString("yyyy-MM-dd");
                if (!string.IsNullOrWhiteSpace(dtpBirthday2.CustomFormat)) vip.birth_date2 = dtpBirthday2.Value.ToString("yyyy-MM-dd");
                vip.vip_mobile = txtVipMobile.Text;
                vip.vip_tel = txtVipTel.Text;
                vip.pub_branch = SysPara.BranchNo;
                // SelectedValue.ToString() throws when no type is selected. The catch then logs
                // the error, closes the wait form and shows the exception text.
                vip.viptype_no = cmbVipType.SelectedValue.ToString();
                // With neither radio button checked the sex code is sent as an empty string.
                if (this.rdoMan.Checked) { sex = "1"; } else if (this.rdoWoman.Checked) { sex = "0"; }
                vip.vip_sex = sex;
                vip.py_code = PinYin.GetFirstLetter(vip.vip_name);
                vip.is_integral = Chkis_integral.Checked ? "1" : "0";
                vip.is_spare = chk_is_spare.Checked ? "1" : "0";
                vip.vip_addr = txtAddr.Text;
                // Each CR and each LF becomes its own space, so "a\r\nb" is sent as "a  b" with
                // two spaces.
                vip.vip_memo = Regex.Replace(txtMemo.InputText, "[\\r\\n]", " ");
                vip.saleman_id = Utils.ToStringEx(txtSaleMan.Tag);
                vip.vip_wx = txtVipWx.Text;
                vip.viparea_no = Utils.ToStringEx(this.cmbUseBranch.SelectedValue);
                vip.can_credit = chk_can_credit.Checked ? "1" : "0";
                // Credit is read from txtCredit only when credit is allowed; blank text gives 0.
                // Non-numeric text makes Convert.ToDecimal throw into the catch.
                vip.credit_amt = chk_can_credit.Checked ? (string.IsNullOrWhiteSpace(txtCredit.Text) ? 0M : Convert.ToDecimal(txtCredit.Text)) : 0M;
                vip.valid_flag = Chkis_CheckValidity.Checked ? "1" : "0";
                vip.faceid = this.vpayfaceId;
                // Validity dates are sent only when validity checking is on. The start date gets
                // 00:00:00 and the end date 23:59:59, so both end days count in full.
                if (Chkis_CheckValidity.Checked)
                {
                    if (!string.IsNullOrWhiteSpace(dtpStartDate.CustomFormat)) vip.start_date = dtpStartDate.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                    if (!string.IsNullOrWhiteSpace(dtpEndDate.CustomFormat)) vip.end_date = dtpEndDate.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                }
                Result r = biz.New(vip);
                // The wait form is closed before any result message, on success and on failure
                // alike.
                CloseWait(frmwait);
                if (r.bResult)
                {
                    MessageBoxEx.Show(this, "保存成功", "", false);
                    // The chosen type and branch are cached only after a successful insert.
                    biz.SetCacheVipTypeNo(cmbVipType.SelectedValue.ToString());
                    biz.SetCacheVipBranchNo(Utils.ToStringEx(cmbUseBranch.SelectedValue));
                    state = VipState.Query;
                    SetCtrl();
                    // The new record is reloaded by card number when one was entered, otherwise by
                    // member number.
                    txtQuery.Text = string.IsNullOrEmpty(vip.vipin_id) ? vip.vip_no : vip.vipin_id;
                    btnQuery_Click(null, null);
                }
                else if (!r.bResult && r.errMsg == "1011")
                {
                    MessageBoxEx.Show(this, "会员号已存在！", "", false);
                }
                else
                {
                    MessageBoxEx.Show(this, "新增会员失败,可能服务器新增失败！", "错误代码:" + r.errMsg, false);
                }
            }
            catch (Exception e)
            {
                // The exception path also closes the wait form before it shows the exception text.
                Log.WriteLog(typeof(FrmVipInfo), e);
                CloseWait(frmwait);
                MessageBoxEx.Show(e.Message, "", false);
            }
        }
        /// <summary>
        /// 修改会员信息
        /// </summary>
        private void UpdateVipInfo()
        {
            try
            {
                string sex = string.Empty;
                BizVipInfo biz = new BizVipInfo();
                // Unlike NewVipInfo, this request sets no password, is_spare, salesman or
                // publishing branch, and the member number is not trimmed.
                vip_infoparam vip = new vip_infoparam();
                vip.softId = SysPara.softid;
                vip.vipin_id = txtVipCardNo.Text;
                vip.vip_no = txtVipNo.Text;
                vip.vip_name = txtVipName.InputText;
                vip.vip_tel = txtVipTel.Text;
                vip.py_code = PinYin.GetFirstLetter(vip.vip_name);
                vip.viparea_no = Utils.ToStringEx(this.cmbUseBranch.SelectedValue);
                if (!string.IsNullOrWhiteSpace(dtpBirthday.CustomFormat)) vip.birth_date = dtpBirthday.Value.ToString("yyyy-MM-dd");
                if (!string.IsNullOrWhiteSpace(dtpBirthday2.CustomFormat)) vip.birth_date2 = dtpBirthday2.Value.ToString("yyyy-MM-dd");
                vip.vip_mobile = txtVipMobile.Text;
                // ToStringEx is used here, so a missing type selection does not throw the way it
                // does on insert.
                vip.viptype_no = Utils.ToStringEx(cmbVipType.SelectedValue);
                vip.is_integral = Chkis_integral.Checked ? "1" : "0";
                if (this.rdoMan.Checked) { sex = "1"; } else if (this.rdoWoman.Checked) { sex = "0"; }
                vip.vip_sex = sex;
                vip.vip_addr = txtAddr.Text;
                vip.vip_memo = Regex.Replace(txtMemo.InputText, "[\\r\\n]", " ");
                vip.vip_wx = txtVipWx.Text;
                vip.can_credit = chk_can_credit.Checked ? "1" : "0";
                // On update the credit amount is taken from the displayed label, not from
                // txtCredit. Credit not allowed sends 0, as on insert.
                vip.credit_amt = !chk_can_credit.Checked || string.IsNullOrWhiteSpace(lblCreditAmt.Text) ? 0M : Convert.ToDecimal(lblCreditAmt.Text);
                vip.faceid = this.vpayfaceId;
                vip.valid_flag = Chkis_CheckValidity.Checked ? "1" : "0";
                if (Chkis_CheckValidity.Checked)
                {
                    if (!string.IsNullOrWhiteSpace(dtpStartDate.CustomFormat)) vip.start_date = dtpStartDate.Value.ToString("yyyy-MM-dd") + " 00:00:00";
                    if (!string.IsNullOrWhiteSpace(dtpEndDate.CustomFormat)) vip.end_date = dtpEndDate.Value.ToString("yyyy-MM-dd") + " 23:59:59";
                }
                Result r = biz.Update(vip);
                // Same effect as CloseWait(frmwait): the wait form is closed when it exists.
                frmwait?.FormClose();
                if (r.bResult)
                {
                    // The change log compares objVipInfo, the record last shown, with the request.
                    // Each field that differs adds an "old to new" segment ending in a comma, and
                    // the trailing comma is trimmed when the text is stored.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("修改会员信息:");
                    sb.Append(string.Format("会员号 {0},", vip.vip_no));
                    if (!string.Equals(objVipInfo.vip_name, vip.vip_name)) sb.Append(string.Format("会员姓名由【{0}】改为【{1}】,", objVipInfo.vip_name, vip.vip_name));
                    // Sex and yes/no flags are logged as labels. Only "1" maps to the first label,
                    // so an empty or other code shows as the second.
                    if (!string.Equals(objVipInfo.vip_sex, vip.vip_sex)) sb.Append(string.Format("会员性别由【{0}】改为【{1}】,", "1".Equals(objVipInfo.vip_sex) ? "男" : "女", vip.vip_sex.Equals("1") ? "男" : "女"));
                    // For a type change, the log shows the old record's type name and the combo's
                    // current display text, not the type numbers.
                    if (!string.Equals(objVipInfo.viptype_no, vip.viptype_no)) sb.Append(string.Format("会员类型由【{0}】改为【{1}】,", objVipInfo.viptype_name, Utils.ToStringEx(cmbVipType.Text)));
                    // Dates are compared after ToDateTimeEx conversion, not as raw text. The log
                    // still shows the original strings.
                    if (!Equals(objVipInfo.birth_date.ToDateTimeEx(), vip.birth_date.ToDateTimeEx())) sb.Append(string.Format("公历生日由【{0}】改为【{1}】,", objVipInfo.birth_date, vip.birth_date));
                    if (!Equals(objVipInfo.birth_date2.ToDateTimeEx(), vip.birth_date2.ToDateTimeEx())) sb.Append(string.Format("农历生日由【{0}】改为【{1}】,", objVipInfo.birth_date2, vip.birth_date2));
                    if (!string.Equals(objVipInfo.vip_tel, vip.vip_tel)) sb.Append(string.Format("会员电话由【{0}】改为【{1}】,", objVipInfo.vip_tel, vip.vip_tel));
                    if (!string.Equals(objVipInfo.vip_mobile, vip.vip_mobile)) sb.Append(string.Format("会员手机由【{0}】改为【{1}】,", objVipInfo.vip_mobile, vip.vip_mobile));
                    if (!string.Equals(objVipInfo.viparea_no, vip.viparea_no)) sb.Append(string.Format("使用机构由【{0}】改为【{1}】,", objVipInfo.viparea_no, vip.viparea_no));
                    if (!string.Equals(objVipInfo.vip_wx, vip.vip_wx)) sb.Append(string.Format("微信号由【{0}】改为【{1}】,", objVipInfo.vip_wx, vip.vip_wx));
                    if (!string.Equals(objVipInfo.vipin_id, vip.vipin_id)) sb.Append(string.Format("卡号由【{0}】改为【{1}】,", objVipInfo.vipin_id, vip.vipin_id));
                    if (!string.Equals(objVipInfo.vip_addr, vip.vip_addr)) sb.Append(string.Format("会员地址由【{0}】改为【{1}】,", objVipInfo.vip_addr, vip.vip_addr));
                    if (!string.Equals(objVipInfo.vip_memo, vip.vip_memo)) sb.Append(string.Format("备注由【{0}】改为【{1}】,", objVipInfo.vip_memo, vip.vip_memo));
                    if (!string.Equals(objVipInfo.is_integral, vip.is_integral)) sb.Append(string.Format("是否积分由【{0}】改为【{1}】,", "1".Equals(objVipInfo.is_integral) ? "是" : "否", vip.is_integral.Equals("1") ? "是" : "否"));
                    if (!string.Equals(objVipInfo.can_credit, vip.can_credit)) sb.Append(string.Format("是否允许欠款由【{0}】改为【{1}】,", "1".Equals(objVipInfo.can_credit) ? "是" : "否", vip.can_credit.Equals("1") ? "是" : "否"));
                    if (!Equals(objVipInfo.credit_amt, vip.credit_amt)) sb.Append(string.Format("信用额度由【{0}】改为【{1}】,", objVipInfo.credit_amt, vip.credit_amt));
                    if (!string.Equals(objVipInfo.valid_flag, vip.valid_flag)) sb.Append(string.Format("是否管理有效期由【{0}】改为【{1}】,", "1".Equals(objVipInfo.valid_flag) ? "是" : "否", vip.valid_flag.Equals("1") ? "是" : "否"));
                    if (!Equals(objVipInfo.start_date.ToDateTimeEx(), vip.start_date.ToDateTimeEx())) sb.Append(string.Format("开始有效期由【{0}】改为【{1}】,", objVipInfo.start_date, vip.start_date));
                    if (!Equals(objVipInfo.end_date.ToDateTimeEx(), vip.end_date.ToDateTimeEx())) sb.Append(string.Format("结束有效期由【{0}】改为【{1}】,", objVipInfo.end_date, vip.end_date));
                    pos_log pos = new pos_log();
                    // The log entry is written before the success message. It has a fixed
                    // operation type and the joined change text.
                    pos.oper_type = Utils.ToStringEx(80);
                    pos.oper_txt = sb.ToString().TrimEnd(',');
                    BizLog.AddLog(pos);
                    MessageBoxEx.Show(this, "保存成功", "", false);
                    state = VipState.Query;
                    SetCtrl();
                    // SetText is used here, whereas insert assigns Text; the record is then
                    // reloaded by card number when one is set, otherwise by member number, as
                    // on insert.
                    txtQuery.SetText(string.IsNullOrEmpty(vip.vipin_id) ? vip.vip_no : vip.vipin_id);
                    // Returning to Query state and rerunning the query replaces objVipInfo with
                    // the saved record, so a later edit compares against it.
                    btnQuery_Click(null, null);
                }
                else
                {
                    // On failure the form stays in Edit state with the entered values, so the user
                    // can retry.
                    MessageBoxEx.Show(this, "保存失败,可能服务保存失败!", "错误代码:" + r.errMsg, false);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmVipInfo), e);
                CloseWait(frmwait);
                MessageBoxEx.Show(e.Message, "", false);
            }
        }

        /// <summary>
        /// 等待关闭
        /// </summary>
        /// <param name="frmwait"></param>
        public void CloseWait(FrmWait frmwait)
        {
            // A null wait form is ignored.
            if (frmwait == null) return;
            frmwait?.FormClose();
        }
        /// <summary>
        /// 是否显示按钮板
        /// </summary>
        /// <param name="val"></param>
        private void SetBtnBorard(bool val)
        {
            // Shows or hides all six input helper buttons together.
            btnVipMobile.Visible = val;
            txtVipName.btnKeybord.Visible = val;
            this.btnVipPwd.Visible = val;
            this.btnConfirmPwd.Visible = val;
            this.btnVipNo.Visible = val;
            this.bntVip_tel.Visible = val;
        }

        /// <summary>
        /// 加载会员类型
        /// </summary>
        private void GetViptype()
        {
            try
            {
                BizVipInfo bizVipInfo = new BizVipInfo();
                // In Insert state the existing list is kept and only the last saved type is
                // preselected; otherwise the list is reloaded into the combo.
                if (state == VipState.Insert)
                {
                    var defViptypeno = string.IsNullOrEmpty(setupSet.setupOpSet.LastVipTypeName) ? "" : setupSet.setupOpSet.LastVipTypeName.Trim();
                    if (defViptypeno != "")
                    {
                        isChangeVIpType = false;
                        cmbVipType.SelectedValue = defViptypeno;
                        isChangeVIpType = true;
                    }
                }
                else
                    bizVipInfo.SelectVipType(SysPara.softid, this.cmbVipType);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmVipInfo), e);
            }
        }

        private void GetViparea()
        {
            try
            {
                var bizVipInfo = new BizVipInfo();
                // Fills the branch combo through the business layer; any error is only logged.
                bizVipInfo.SelectVipBranchLimit(cmbUseBranch);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmVipInfo), e);
            }
        }
        #region 事件

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The debt display is restored from SysPara.Instance, not from the setupSet loaded
                // by this form.
                showNeedpayAmt.Visible = SysPara.Instance.setupOpSet.Isshowfk;
                // Leaving Insert or Edit saves the selected type as LastVipTypeName in Config.xml
                // and reloads the file, so the next insert preselects that type.
                if (cmbVipType != null && (state == VipState.Insert || state == VipState.Edit))
                {
                    vipType = Utils.ToStringEx(cmbVipType.SelectedValue);
                    setupSet.setupOpSet.LastVipTypeName = vipType;
                    Xml.SaveConfig(setupSet, "", "Config.xml");
                    setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                }
                // In Query state cancel closes the dialog with DialogResult.Cancel; in any other
                // state it returns the form to Query state.
                if (state == VipState.Query)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                }
                else
                {
                    // After a card has been made, answering No keeps the current state and its
                    // entries. Answering Yes clears the flag and discards them.
                    if (isMakeCard)
                    {
                        DialogResult dr = MessageBoxEx.Show(this, "您已制作了会员卡，如果不保存退出会员卡将无效！您是否关闭？", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                             MessageBoxDefaultButton.Button1, false);
                        if (dr == DialogResult.Yes)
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
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }

        /// <summary>
        /// 新增会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddVip_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in order: authorization, open shift, practice mode, then online
                // VIP service. The first one that fails returns without changing state.
                if (!AuthOper.Authorized("AV", "", ""))
                {
                    return;
                }
                if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不允许新增会员！", "", false);
                    return;
                }
                else if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                    return;
                }
                else if (!SysPara.VipNet)
                {
                    MessageBoxEx.Show(this, "VIP服务处于离线模式，无法新建会员", "", false);
                    return;
                }
                UIHelper.SetControlVisible(showNeedpayAmt, false, false);
                state = VipState.Insert;
                // The face id is cleared so a new member does not carry the previous face id into
                // NewVipInfo.
                vpayfaceId = string.Empty;
                SetCtrl();
                // The new member number is fetched on a background thread after SetCtrl has
                // switched the form to Insert.
                Thread th = new Thread(GetVipSheetNo);
                th.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }

        }
        /// <summary>
        /// 修改会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (!AuthOper.Authorized("AT", "", ""))
                {
                    return;
                }
                if (String.IsNullOrWhiteSpace(SysPara.DealNo))
                {
                    MessageBoxEx.Show(this, "还未当班，不允许编辑会员信息！", "", false);
                    return;
                }
                else if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                    return;
                }
                else if (!SysPara.VipNet)
                {
                    MessageBoxEx.Show(this, "VIP服务处于离线模式，无法编辑", "", false);
                    return;
                }
                else if (txtVipNo.Text == "")
                {
                    MessageBoxEx.Show("没有会员号，不能编辑", "", false);
                    return;
                }
                state = VipState.Edit;
                UIHelper.SetControlVisible(showNeedpayAmt, false, false);
                SetCtrl();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }


        private void FrmVipInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing config or option set is replaced with defaults, so later reads of
                // setupSet.setupOpSet do not hit null.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                {
                    setupSet = new SetupSet();
                }
                if (setupSet.setupOpSet == null)
                {
                    setupSet.setupOpSet = new SetupOpSet();
                }

                showNeedpayAmt.Visible = SysPara.Instance.setupOpSet.Isshowfk;

                // The form always opens in Query state before the type and branch lists are
                // filled.
                state = VipState.Query;
                SetCtrl();
                GetViptype();
                GetViparea();
                // Empty strings are passed to SetVipPic so the form opens without a member
                // picture.
                SetVipPic(string.Empty, string.Empty);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }
        #endregion
    }
}
