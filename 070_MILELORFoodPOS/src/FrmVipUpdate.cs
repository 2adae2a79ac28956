/*
 * Adds a new member record or edits an existing one, depending on whether the constructor receives
 * null or an existing member object. On Load, GetViptype binds the type list first. Then the
 * controls are either filled from the member, or set up for a new member with a proposed number.
 * The OK button (or F10) runs validate, checks that the telephone and mobile numbers are not bound
 * to another member, and then calls Edit or Add on the shared BizVipInfo. On success it closes
 * with DialogResult.OK. The txtBirthday overlay's visibility acts as the shared "no birthday
 * chosen" flag between Load, the picker's ValueChanged handler and the save code. The small key
 * buttons open an on-screen keyboard or number pad for their text box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;
namespace MILELOR.Food.POS
{
    /// <summary>
    /// 会员信息修改
    /// </summary>
    public partial class FrmVipUpdate : FormBase
    {
        /// <summary>
        /// Member being edited; null means add mode. The edit path writes changes straight into
        /// this object, so the caller's instance is modified in place, even when the save fails.
        /// </summary>
        private vip_infoParam vipinfo;

        /// <summary>
        /// Receives the keyboard form returned by ShowKeyborad; it is only assigned here.
        /// </summary>
        private Form keyFrom;

        /// <summary>
        /// Shared business object used for the type list, the next-number lookup, the phone checks
        /// and the save.
        /// </summary>
        private BizVipInfo biz = new BizVipInfo();

        /// <summary>
        /// Set only after a successful add so the caller can read the new number once DialogResult
        /// is OK; stays empty in edit mode.
        /// </summary>
        public String vip_no = String.Empty;
        /// <summary>
        /// 新增会员时值为null
        /// </summary>
        public FrmVipUpdate(vip_infoParam _vipinfo)
        {
            InitializeComponent();
            // Stored after InitializeComponent; Load reads it to choose between edit and add mode.
            vipinfo = _vipinfo;
        }

        private void FrmVipUpdate_Load(object sender, EventArgs e)
        {
            // Must run before SelectedValue is assigned below, because the combo has to be bound
            // before a type can be selected.
            GetViptype();
            if (vipinfo != null)
            {
                lblTitle.Text = "修改会员信息";
                this.Text = "修改会员信息";
                // Edit mode hides the password row; passwords of existing members are changed
                // through btnPwdEdit instead.
                pnlLine7.Visible = false;
                txtVipNo.Text = vipinfo.vip_no;
                txtVipName.Text = vipinfo.vip_name;
                // Sex codes are "1" for man and "0" for woman. Any other value leaves both buttons
                // unchecked, and the save code then leaves vip_sex unchanged.
                if (vipinfo.vip_sex == "1")
                {
                    rdoMan.Checked = true;
                    rdoWoman.Checked = false;
                }
                else if (vipinfo.vip_sex == "0")
                {
                    rdoWoman.Checked = true;
                    rdoMan.Checked = false;
                }
                else
                {
                    rdoWoman.Checked = false;
                    rdoMan.Checked = false;
                }
                txtVipMobile.Text = vipinfo.vip_mobile;
                txtVipTel.Text = vipinfo.vip_tel;
                cmbVipType.SelectedValue = vipinfo.viptype_no;
                // A stored birthday is parsed, with now as the fallback. Without one, the overlay
                // is shown after the Value assignment, because assigning Value can raise
                // ValueChanged, which hides the overlay.
                if (vipinfo.birth_date != null)
                    dtpBirthday.Value = MILELOR.Utility.Utils.ToDateTime(vipinfo.birth_date, DateTime.Now).Value;
                else
                { 
                    dtpBirthday.Value = DateTime.Now;
                    txtBirthday.Visible = true;
                }
                txtVipInId.Text = vipinfo.vipin_id;
                txtVipWx.Text = vipinfo.vip_wx;
                txtVip_QQ.Text = vipinfo.vip_qq;
                txtVipMail.Text = vipinfo.vip_email;
                txtVipFax.Text = vipinfo.vip_fax;
                txtVipAddr.Text = vipinfo.vip_addr;
                txtVipMemo.Text = vipinfo.vip_memo;
                // Points and amounts are shown with two decimals, e.g. 15 becomes "15.00".
                lblVipintegral.Text =vipinfo.vip_integral.Value.ToString("0.00");
                // The displayed balance is the stored amount plus the given amount, e.g. 100 and
                // 20 give "120.00".
                lblmoeny.Text =(Convert.ToDecimal(vipinfo.spare_amt) + Convert.ToDecimal(vipinfo.totalgive_amt)).ToString("0.00");
                lblLeastAmt.Text = vipinfo.least_amt.GetValueOrDefault().ToString("0.00");
                // Only the exact text "0" turns a switch off; any other value, including empty,
                // leaves it on.
                ChkIsIntegral.Checked = Utils.ToStringEx(vipinfo.is_integral) == "0" ? false : true;
                ChkIsSpare.Checked = Utils.ToStringEx(vipinfo.is_spare) == "0" ? false : true;
                btnKeyVipNo.Visible = false;

                // The permission result decides whether the member type may be changed;
                // double-clicking label3 can grant it later through an authorization prompt.
                bool isT5 = AuthOper.CheckAuthorized("DZ");
                cmbVipType.Enabled = isT5;
            }
            else
            {
                // Add mode makes the stored-value switch and the number editable, shows the
                // birthday overlay and hides the balance row, which has nothing to show yet.
                ChkIsSpare.Enabled = true;
                txtBirthday.Visible = true;
                lblTitle.Text = "新增会员";
                 this.Text = "新增会员";
                 cmbVipType.Enabled = true;
                rdoMan.Checked = true;
                pnlLine10.Visible = false;
                txtVipNo.ReadOnly = false;
                // The value from SelVipNo is read as an integer, incremented and zero-padded to
                // five digits, e.g. "00041" becomes 41, then 42, then "00042".
                string vipno = Utils.ToStringEx(biz.SelVipNo().oResult);
                txtVipNo.Text = Calculation(Utils.ToStringEx(Utils.ToIntEx(vipno) + 1),5);

                btnKeyVipNo.Visible = true;
            }
        }

        /// <summary>
        /// 传入需要编码与长度，以0补位，生成编码
        /// </summary>
        /// <param name="rownum">传入需要编码</param>
        /// <param name="digit">传长度</param>
        /// <returns></returns>
        private string Calculation(string rownum, int digit)
        {
            // Left-pads with zeros up to digit characters, e.g. ("42", 5) gives "00042". A longer
            // input such as "123456" is returned unchanged, never truncated.
            int i = rownum.Length; //编号当前长度
            if (i < digit)
            {
                for (int j = 0; j < (digit - i); j++)
                {
                    rownum = "0" + rownum;
                }
                return rownum;
            }
            else
            {
                return rownum; //当前编号超过格式要求时,返回实际编号
            }
        }

        /// <summary>
        /// 载入会员类型
        /// </summary>
        private void GetViptype()
        {
            // When the list is null, the combo stays unbound, and validate later reports the empty
            // type list.
            List<vip_typeinfo> viptypes = biz.GetVipType().LstResult;
            if (viptypes!=null)
            {
                // In add mode type "000" is removed so a new member cannot get it. In edit mode it
                // stays so that a member who already has it still shows the type.
                if (vipinfo == null)
                {
                    vip_typeinfo v = viptypes.Find(x => x.viptype_no == "000");
                    if (v != null)
                    {
                        viptypes.Remove(v);
                    }
                }
                this.cmbVipType.ValueMember = "viptype_no";
                this.cmbVipType.DisplayMember = "viptype_name";
                this.cmbVipType.DataSource = viptypes;
                this.cmbVipType.DropDownStyle = ComboBoxStyle.DropDownList;
                // Selects the first type by default; in edit mode Load then replaces this with the
                // member's own type.
                if (viptypes.Count > 0)
                    this.cmbVipType.SelectedIndex = 0;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            String message = String.Empty;
            BizResult result = new BizResult();

            BizVipInfo bizVipInfo = new BizVipInfo();

            // Any non-empty message stops the save before any uniqueness check or write happens.
            message = validate();
            if (!string.IsNullOrWhiteSpace(message))
            {
                MessageBoxEx.Show(this, message);
                return;
            }
            else
            {
                // ExistsTELPhone returns in oResult the number of the member that owns the phone.
                // In add mode any owner blocks the save; in edit mode only an owner other than
                // this member does. A call with bResult false shows its errMsg.
                if (txtVipTel.Text.Trim() != "")
                {
                     BizResult tel = biz.ExistsTELPhone(new vip_infoParam() { vip_tel = txtVipTel.Text });
                     if (tel != null && tel.bResult == true)
                     {
                         String Ttel = Convert.ToString(tel.oResult);
                         Ttel = string.IsNullOrEmpty(Ttel) ? "" : Ttel.Trim();
                         if (Ttel != "" && vipinfo == null)
                         {
                             MessageBoxEx.Show(this, "该电话已绑定会员！");
                             return;
                         }
                         else if (Ttel != "" && Ttel != vipinfo.vip_no)
                         {
                             MessageBoxEx.Show(this, "该电话已绑定会员！");
                             return;
                         }
                     }
                     else
                     {
                         MessageBoxEx.Show(this, tel.errMsg);
                         return;
                     }
                    }

                // Same uniqueness rule for the mobile number, sent through the same method with
                // only vip_mobile filled in.
                if (txtVipMobile.Text.Trim() != "")
                {
                     BizResult Mobile = biz.ExistsTELPhone(new vip_infoParam() { vip_mobile = txtVipMobile.Text });
                     if (Mobile != null && Mobile.bResult == true)
                     {
                         String TMobile = Convert.ToString(Mobile.oResult);
                         TMobile = string.IsNullOrEmpty(TMobile) ? "" : TMobile.Trim();
                         if (TMobile != "" && vipinfo == null)
                         {
                             MessageBoxEx.Show(this, "该电话已绑定会员！");
                             return;
                         }
                         else if (TMobile != "" && TMobile!= vipinfo.vip_no)
                         {
                             MessageBoxEx.Show(this, "该电话已绑定会员！");
                             return;
                         }
                     }
                     else
                     {
                         MessageBoxEx.Show(this, Mobile.errMsg);
                         return;
                     }
                    }

                // The edit branch needs a non-empty vip_no, so an object left with an empty number
                // (see the reset after a failed add) goes through the add branch.
                if (vipinfo != null && !string.IsNullOrWhiteSpace(vipinfo.vip_no))
                {
                    vipinfo.vip_name = txtVipName.Text;
                    vipinfo.viptype_no = Utils.ToStringEx(cmbVipType.SelectedValue);

                    // If neither radio button is checked, vip_sex keeps its earlier value.
                    if (rdoMan.Checked) vipinfo.vip_sex = "1";
                    if (rdoWoman.Checked) vipinfo.vip_sex = "0";
                    vipinfo.vip_mobile = txtVipMobile.Text;
                    vipinfo.vip_tel = txtVipTel.Text;
                    // The birthday is written only when the overlay is hidden, i.e. a date was
                    // loaded or picked. Otherwise birth_date stays as it was, or unset for a new
                    // member.
                    if (!txtBirthday.Visible)
                    {
                        vipinfo.birth_date = Utils.ToDateTimeEx(dtpBirthday.Text);
                    }
                    
                    vipinfo.vip_wx = txtVipWx.Text;
                    vipinfo.vip_qq = txtVip_QQ.Text;
                    vipinfo.vip_email = txtVipMail.Text;
                    vipinfo.vip_fax = txtVipFax.Text;
                    vipinfo.vip_addr = txtVipAddr.Text;
                    vipinfo.vip_memo = txtVipMemo.Text;
                    vipinfo.is_integral = ChkIsIntegral.Checked ? "1" : "0";
                    vipinfo.is_spare = ChkIsSpare.Checked ? "1" : "0";
                    vipinfo.spare_amt = vipinfo.spare_amt;
                    result = biz.Edit(vipinfo);
                    if (result.bResult)
                    {
                        MessageBoxEx.Show("会员信息修改成功");
                        // DialogResult.OK tells the caller to refresh; the form closes only on
                        // success, so a failed save keeps the entered data.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        MessageBoxEx.Show(result.errMsg);
                    }
                }
                else
                {
                    // Add builds a fresh object. py_code holds the name's initials, branch and
                    // date are stamped, area is "0" and the running total starts at 0.
                    vipinfo = new vip_infoParam();
                    vipinfo.vip_no = txtVipNo.Text.Trim();
                    vipinfo.vipin_id = txtVipInId.Text;
                    vipinfo.vip_name = txtVipName.Text;
                    vipinfo.py_code = MILELOR.Utility.PinYin.GetFirstLetter(txtVipName.Text);
                    vipinfo.viptype_no = Utils.ToStringEx(cmbVipType.SelectedValue);

                    if (rdoMan.Checked) vipinfo.vip_sex = "1";
                    if (rdoWoman.Checked) vipinfo.vip_sex = "0";
                    vipinfo.vip_mobile = txtVipMobile.Text;
                    vipinfo.vip_tel = txtVipTel.Text;

                    if (!txtBirthday.Visible)
                    {
                        vipinfo.birth_date = Utils.ToDateTimeEx(dtpBirthday.Text);
                    }
                    vipinfo.vip_wx = txtVipWx.Text;
                    vipinfo.vip_qq =txtVip_QQ.Text;
                    vipinfo.vip_email = txtVipMail.Text;
                    vipinfo.vip_fax = txtVipFax.Text;
                    vipinfo.vip_addr = txtVipAddr.Text;
                    vipinfo.vip_memo = txtVipMemo.Text;
                    vipinfo.vip_pass = HashEncode.DePwd(txtPwd.Text);
                    vipinfo.is_integral = ChkIsIntegral.Checked ? "1" : "0";
                    vipinfo.is_spare = ChkIsSpare.Checked ? "1" : "0";
                    vipinfo.pub_branch = SysParam.BranchNo;
                    vipinfo.pub_date = DateTime.Now;
   
                    vipinfo.viparea_no = "0";
                    vipinfo.vip_totamt = 0;
                    result = biz.Add(vipinfo);
                    if (result.bResult)
                    {
                        // Exposes the new number to the caller before closing.
                        vip_no = vipinfo.vip_no;
                        MessageBoxEx.Show("会员新增成功");
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        MessageBoxEx.Show(result.errMsg);
                        // After a failed add, a fresh object with an empty number sends the next
                        // OK press back through the add branch.
                        vipinfo = new vip_infoParam();
                    }
                }
            }
        }

        private void btnCloseFrm_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmVipUpdate_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // F10 and Esc mirror the OK and cancel buttons, matching their captions.
                switch (e.KeyCode)
                {
                    case Keys.F10:
                        btnOk_Click(sender, e);
                        break;
                    case Keys.Escape:
                        btnCloseFrm_Click(sender, e);
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 验证数据
        /// </summary>
        /// <returns></returns>
        private string validate()
        {
            // Returns an empty string when every rule passes. The number check runs on its own, so
            // a later failing rule in the else-if chain replaces its message; only one message
            // reaches the user.
            string msg = string.Empty;
            if (!MILELOR.Utility.RegexUtilities.CheckNo(txtVipNo.Text))
            {
                msg = "会员编号 为 1到20 个字符0-9 a-z A-Z ";
                txtVipNo.Focus();
            }
            if (cmbVipType == null || cmbVipType.Items.Count <= 0)
            {
                msg = "会员类型不能为空！";
                cmbVipType.Focus();
            }
            else if (Utils.ToStringEx(cmbVipType.SelectedValue) == "000")
            {
                msg = "会员类型不能为【预置会员分类】";
                cmbVipType.Focus();
            }
            else if (string.IsNullOrWhiteSpace(txtVipNo.Text.Trim()))
            {
                msg = "会员号不能为空！";
                txtVipNo.Focus();
            }
            else if (string.IsNullOrWhiteSpace(txtVipName.Text.Trim()))
            {
                msg = "会员名称不能为空！";
                txtVipName.Focus();
            }
            else if (!string.IsNullOrWhiteSpace(txtVipMobile.Text.Trim())
                && !RegexUtilities.CheckPhone(txtVipMobile.Text))
            {
                msg = "请输入正确的手机号码！";
                txtVipMobile.Focus();
            }
            else if (txtPwd.Text != txtConfirmPwd.Text)
            {
                msg = "两次密码不正确！";
                txtPwd.Focus();
            }

            if (SysParam.IsExercisePay)
            {
                msg = "两次密码不正确！";
                txtPwd.Focus();
            }
            return msg;
        }

        /// <summary>
        /// Any change to the picker hides the overlay, which marks the birthday as chosen for the
        /// save code.
        /// </summary>
        private void dtpBirthday_ValueChanged(object sender, EventArgs e)
        {
            DateTime dDate = dtpBirthday.Value;
            txtBirthday.Visible = false;
        }

        private void btnKeyVipName_Click(object sender, EventArgs e)
        {
            // Free-text fields open the full keyboard; the number, mobile, telephone, QQ and fax
            // fields use the numeric pad via ShowNum.
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtVipName, 0, 0);
        }

        private void btnKeyVipNo_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtVipNo);
        }

        private void btnKeyVipMobile_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtVipMobile);
        }

        private void btnKeyVipTel_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtVipTel);
        }

        private void btnKeyVipWx_Click(object sender, EventArgs e)
        {
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtVipWx, 0, 0);
        }

        private void btnKeyVip_QQ_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtVip_QQ);
        }

        private void btnKeyVipMail_Click(object sender, EventArgs e)
        {
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtVipMail, 0, 0);
        }

        private void btnKeyVipFax_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtVipFax);
        }

        private void btnKeyPwd_Click(object sender, EventArgs e)
        {
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtPwd, 0, 0);
        }

        private void btnKeyConfirmPwd_Click(object sender, EventArgs e)
        {
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtConfirmPwd, 0, 0);
        }

        private void btnKeyVipAddr_Click(object sender, EventArgs e)
        {
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtVipAddr, 0, 0);
        }

        private void btnKeyVipMemo_Click(object sender, EventArgs e)
        {
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtVipMemo, 0, 0);
        }

        private void btnPwdEdit_Click(object sender, EventArgs e)
        {
            // Works only for an existing member; it edits the password of the number shown in
            // txtVipNo.
            if (vipinfo == null || string.IsNullOrWhiteSpace(vipinfo.vip_no)) return;
            using (FrmVipPwdEdit frm = new FrmVipPwdEdit(txtVipNo.Text))
            {
                frm.ShowDialog();
            }
        }

        private void label3_DoubleClick(object sender, EventArgs e)
        {
            string number = string.Empty;
            // Asks for authorization and uses the result to enable or disable the type combo, in
            // either direction.
            bool isT5 = AuthOper.Authorized("DZ", ref number);

            cmbVipType.Enabled = isT5;
        }
    }
}
