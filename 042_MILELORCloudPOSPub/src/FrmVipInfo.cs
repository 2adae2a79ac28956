/*
 * Drives a member record form that can show, create or edit one member. The current mode is held
 * in `state` (Query, Insert or Edit). `SetCtrl` uses it to set which fields are enabled, visible
 * or cleared, and finishes with a setting for scan-gun input. The constructor can prefill the
 * query box and `objVipInfo` from a member passed in by the caller. Before a save, `validate`
 * returns the first input error as text, and `IsNoExistMobile` checks the mobile number against
 * other members. The `GetVipNo` event hands a chosen member back to the caller through
 * `DoSetVipNo`.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.ControlEx.TEXT;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipInfo : FrmBase
    {
        /// <summary>
        /// 调用此窗体的表单
        /// </summary>
        private Form keyFrom;

        /// <summary>
        /// Read by the Insert branch of SetCtrl for the last used member type name, so it must be
        /// assigned before SetCtrl runs in Insert mode or that branch throws a
        /// NullReferenceException.
        /// </summary>
        private SetupSet setupSet;

        /// <summary>
        /// 会员业务逻辑组件
        /// </summary>
        private BizVipInfo bizVipinfo = new BizVipInfo();

        //子弹框
        private FrmWait frmwait;

        //会员密码
        private string vipPwd = string.Empty;

        /// <summary>
        /// 会员类型
        /// </summary>
        private string vipType = string.Empty;

        /// <summary>
        /// 选择的会员
        /// </summary>
        public vip_infoResult objVipInfo = null;

        /// <summary>
        /// 会员类型最新对象
        /// </summary>
        public vip_typeinfoResult objVipTypeInfo = null;

        /// <summary>
        /// 会员积分
        /// </summary>
        public string Vip_integral = "0";

        //网络通讯
        private bool isConn = false;

        //是否可以制卡
        private bool isMakeCard = false;

        /// <summary>
        /// 是否存在会员消费
        /// </summary>
        private bool isExistVipSale = false;

        //查询
        private System.Threading.Thread thdFind = null;

        /// <summary>
        /// 是否取消会员
        /// </summary>
        public bool isCancelVip = false;

        //微信扫码
        private string faceId = string.Empty;

        //微生活扫码
        private string vpayfaceId = string.Empty;

        /// <summary>
        /// 设置当前页面的状态
        /// </summary>
        private VipState state = VipState.Query;

        //关闭标识
        private bool finish = false;

        /// <summary>
        /// 序列
        /// </summary>
        private DateTime _dt = DateTime.Now;

        /// <summary>
        /// Set to false only while SetCtrl assigns the last used member type to cmbVipType in
        /// Insert mode, and set back to true right after that assignment.
        /// </summary>
        private bool isChangeVIpType = false;

        private bool isMax = false;

        #region ///调试

        private VPayController vPayController = new VPayController();

        #endregion ///调试

        private System.ComponentModel.IContainer components = null;
        private Panel pnlDetail;
        private Panel pnlIns;
        private Bntex btnkeybroadQuery;
        private Bntex btnEdit;
        private Bntex btnQuery;
        private Bntex btnAddVip;
        private Label lblTitle;
        private TextBoxEx txtQuery;
        private Bntex btnVipNo;
        private Label label11;
        private Label label8;
        private Label lblntegName;
        private Label label7;
        private Label label6;
        private Label label4;
        private Label label3;
        private Label label2;
        private TextBoxEx txtVipNo;
        private Bntex btnCancel;
        private Bntex btnSave;
        private RadioButton rdoWoman;
        private RadioButton rdoMan;
        private TextBoxEx txtConfirmPwd;
        private TextBoxEx txtVipPwd;
        private TextBoxEx txtVipMobile;
        private DateTimePicker dtpBirthday;
        private Bntex btnConfirmPwd;
        private Bntex btnVipPwd;
        private Bntex btnVipMobile;
        private Label lblintegral;
        private Panel pnlIs_integral;
        private Label label1;
        private Label lblspare_amt;
        private Label label10;
        private Label label9;
        private Panel pnlPwdMain;
        private Bntex bntVip_tel;
        private TextBoxEx txtVipTel;
        private Label label12;
        private Label lblCardTile;
        private Label lblCardState;
        private System.Windows.Forms.Timer timer1;
        private Bntex btnMakeCard;
        private TextBoxEx txtVipCardNo;
        private Label label13;
        private Panel panel1;
        private Bntex btnAddSubInteg;
        private Label label15;
        private TextBoxEx txtAddr;
        private Label label14;
        private Bntex btnAddr;
        private Bntex btnStore;
        private Bntex btnIntegChangeCash;
        private LabelEx lblInputTitle;
        private TextBoxEx txtVipWx;
        private Label label16;
        private PictureBox picVipImage;
        private CheckBoxEx chk_is_spare;
        private CheckBoxEx Chkis_integral;
        private Label lblchg_amt;
        private Label label18;
        private DateTimePicker dtpBirthday2;
        private Label label17;
        private Label lblCreditAmt;
        private Label label20;
        private Bntex btnCancelVip;
        private Bntex btnModifPwd;
        private Bntex btnSaleMan;
        private Label lblSaleMan;
        private TextBoxEx txtSaleMan;
        private Bntex btnMagMakeCard;
        private Label lblRetu;
        private Label label21;
        private ComboBox cmbUseBranch;
        private Label label19;
        private ComboBox cmbVipType;
        private Label label5;
        private Panel pnlCredit;
        private CheckBoxEx chk_can_credit;
        private Label label23;
        private Label label22;
        private TextBoxEx txtCredit;
        private Label lblViptotamt;
        private Label label24;
        private Bntex btnReadCard;
        private DateTimePicker dtpStartDate;
        private Label label25;
        private DateTimePicker dtpEndDate;
        private Label label27;
        private CheckBoxEx Chkis_CheckValidity;
        private Label label26;
        private Bntex btnClear2;
        private Bntex btnClear1;
        private Label label28;
        private Label lblNeedpayAmt;
        private LabelEx lblVipQuery;
        private Bntex bntgift;
        private Bntex btnToken;
        private Bntex btnDebtSettle;
        private Bntex bntFace;
        private LabelEx lblPastDue;
        private BWTextBoxEx txtVipName;
        private BWTextBoxEx txtMemo;
        private Label showNeedpayAmt;
        private Bntex btnDelFace;

        /// <summary>
        /// 查询后返回会员信息
        /// </summary>
        public event Action<vip_infoResult> GetVipNo;

        /// <summary>
        ///   传给外面的会员信息
        /// </summary>
        /// <param name="vipInfo"></param>
        private void DoSetVipNo(vip_infoResult vipInfo)
        {
            // The null check makes raising the event a no-op when nothing has subscribed.
            // Subscribers run synchronously on the calling thread.
            if (this.GetVipNo != null)
                this.GetVipNo(vipInfo);
        }

        /// <summary>
        /// Both arguments are optional, so the form can be opened empty in Query mode.
        /// </summary>
        public FrmVipInfo(vip_infoResult vipInfo = null, vip_typeinfoResult typeInfo = null)
        {
            try
            {
                Control.CheckForIllegalCrossThreadCalls = false;

                InitializeComponent();

                // The two face buttons are shown together, and only when the IsFaceVip setting is
                // exactly "1". Any other value hides both.
                this.btnDelFace.Visible = this.bntFace.Visible = BizSystem.GetValue(SysIds.IsFaceVip, false) == "1";

                // Prefilling happens only for the 餐饮 or 健美 trade and only when the passed member
                // has a non-empty vip_no. In all other cases the form starts blank and the
                // cancel-member button is hidden.
                if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && (SysPara.Trade == PosTrade.餐饮 || SysPara.Trade == PosTrade.健美))
                {
                    this.txtQuery.Text = vipInfo.vip_no;
                    // A non-blank vipin_id takes precedence over vip_no in the query box. For
                    // example, with vip_no "8001" and vipin_id "X12", the box shows "X12".
                    if (!string.IsNullOrWhiteSpace(vipInfo.vipin_id))
                        this.txtQuery.Text = vipInfo.vipin_id;
                    this.objVipInfo = vipInfo;
                    this.objVipTypeInfo = typeInfo;
                    this.btnCancelVip.Visible = true;
                }
                else
                {
                    this.btnCancelVip.Visible = false;
                }
            }
            catch(Exception err)
            {
                // The exception is logged and not rethrown, so the form is still created even if
                // it failed partway through initialisation.
                Log.WriteLog(typeof(FrmVipInfo),err);
            }
        }

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; private set; }

        //================================================================================

        /// <summary>
        /// 设置当前窗体状态
        /// </summary>
        private void SetCtrl()
        {
            // The credit panel and gift button are hidden first. The Insert and Edit branches turn
            // the credit panel back on, so it stays hidden only in Query mode.
            this.pnlCredit.Visible = false;
            this.bntgift.Visible = false;

            #region Query

            switch (state)
            {
                case VipState.Query:
                    UIHelper.SetButtonText(this.btnSave, "消费(F10)");
                    UIHelper.SetEnabled(this.rdoMan, false);
                    UIHelper.SetBackColor(this.rdoMan, Color.White);
                    UIHelper.SetEnabled(this.rdoWoman, false);
                    UIHelper.SetBackColor(this.rdoWoman, Color.White);
                    UIHelper.SetEnabled(this.txtVipNo, false);
                    UIHelper.SetEnabled(this.txtVipName, false);
                    UIHelper.SetEnabled(this.cmbVipType, false);
                    UIHelper.SetEnabled(this.cmbUseBranch, false);
                    UIHelper.SetEnabled(this.dtpBirthday, false);
                    UIHelper.SetEnabled(this.dtpBirthday2, false);
                    UIHelper.SetControlVisible(this.bntgift, true, false);

                    // In Query mode the birthdays come from the current member, or are blanked
                    // when there is none. They may be blanked again below if the shown number does
                    // not match that member.
                    if (this.objVipInfo == null)
                    {
                        SetDtpValue("", this.dtpBirthday);
                        SetDtpValue("", this.dtpBirthday2);
                    }
                    else
                    {
                        SetDtpValue(this.objVipInfo.birth_date, this.dtpBirthday);
                        SetDtpValue(this.objVipInfo.birth_date2, this.dtpBirthday2);
                    }

                    UIHelper.SetEnabled(this.txtVipMobile, false);
                    UIHelper.SetEnabled(this.txtVipPwd, false);
                    UIHelper.SetEnabled(this.txtVipTel, false);
                    UIHelper.SetEnabled(this.txtConfirmPwd, false);
                    UIHelper.SetEnabled(this.txtVipWx, false);
                    UIHelper.SetControlVisible(this.pnlIns, true, false);
                    UIHelper.SetControlVisible(this.btnClear1, false, false);
                    UIHelper.SetControlVisible(this.btnClear2, false, false);
                    UIHelper.SetControlVisible(this.pnlIs_integral, false, false);

                    // The displayed data is wiped when no number is shown, no member is held, or
                    // the held member's vip_no differs from the shown number. For example, with
                    // objVipInfo.vip_no "A001" and txtVipNo "A002", every field and both birthdays
                    // are cleared. This overrides the dates set just above.
                    if (this.txtVipNo.Text == "" || this.objVipInfo == null || (this.objVipInfo != null && this.objVipInfo.vip_no != this.txtVipNo.Text))
                    {
                        this.txtVipNo.SetText("");
                        this.txtVipName.InputText = "";
                        this.txtVipMobile.SetText("");
                        this.txtVipPwd.SetText("");
                        this.txtConfirmPwd.SetText("");
                        this.txtVipTel.SetText("");
                        UIHelper.SetText(lblspare_amt, "");
                        UIHelper.SetText(lblchg_amt, "");
                        UIHelper.SetText(lblintegral, "");
                        UIHelper.SetText(this.cmbVipType, "");
                        UIHelper.SetText(this.cmbUseBranch, "");
                        this.txtVipCardNo.SetText("");
                        this.txtAddr.SetText("");
                        this.txtMemo.InputText = "";
                        UIHelper.SetText(this.lblCreditAmt, "");
                        SetVipPic("", "");
                        UIHelper.SetText(lblRetu, "");
                        UIHelper.SetText(this.lblViptotamt, "");
                        UIHelper.SetText(this.lblNeedpayAmt, "");
                        SetDtpValue("", this.dtpBirthday);
                        SetDtpValue("", this.dtpBirthday2);
                    }

                    UIHelper.SetControlVisible(this.lblPastDue, false, false);

                    this.cmbVipType.Enabled = false;
                    this.cmbUseBranch.Enabled = false;
                    // Editing is offered only when a member number is on screen.
                    this.btnEdit.Visible = this.txtVipNo.Text != "";
                    UIHelper.SetControlVisible(this.pnlPwdMain, false, false);
                    SetBtnBorard(false);
                    this.btnMakeCard.Visible = this.btnMagMakeCard.Visible = false;
                    this.btnStore.Visible = true;
                    this.btnIntegChangeCash.Visible = true;
                    this.btnReadCard.Visible = true;
                    this.btnAddSubInteg.Visible = true;
                    this.txtQuery.Focus();
                    this.txtAddr.Enabled = false;
                    this.txtMemo.Enabled = false;
                    this.btnAddr.Enabled = false;
                    UIHelper.SetControlVisible(this.btnModifPwd, false, false);
                    this.btnSaleMan.Visible = this.lblSaleMan.Visible = this.txtSaleMan.Visible = false;
                    this.Chkis_CheckValidity.Enabled = this.dtpStartDate.Enabled = this.dtpEndDate.Enabled = false;
                    // The validity dates are shown only when the held member matches the displayed
                    // number. Otherwise the checkbox is unchecked and both dates are blanked.
                    if (this.objVipInfo == null || (this.objVipInfo != null && this.objVipInfo.vip_no != this.txtVipNo.Text))
                    {
                        this.Chkis_CheckValidity.Checked = false;
                        SetDtpValue("", this.dtpStartDate);
                        SetDtpValue("", this.dtpEndDate);
                    }
                    else
                    {
                        this.Chkis_CheckValidity.Checked = this.objVipInfo.valid_flag == "1";
                        SetDtpValue(this.objVipInfo.start_date, this.dtpStartDate);
                        SetDtpValue(this.objVipInfo.end_date, this.dtpEndDate);
                    }
                    // The token button follows the same rule as the edit button, but it trims the
                    // number first, so a number made only of spaces hides it.
                    this.btnToken.Visible = string.IsNullOrWhiteSpace(this.txtVipNo.Text.Trim())?false:true;
                    break;

                #endregion Query

                #region Insert

                // Insert mode unlocks every input, including the member number and type, and
                // resets all values so that a new record starts blank.
                case VipState.Insert:
                    this.btnSave.ButtonText = "保存(F10)";
                    this.rdoMan.Enabled = true;
                    this.rdoMan.BackColor = Color.FromArgb(50, 50, 50);
                    this.rdoWoman.Enabled = true;
                    this.rdoWoman.BackColor = Color.FromArgb(50, 50, 50);
                    this.pnlIns.Visible = false;
                    this.btnClear1.Visible = this.btnClear2.Visible = true;
                    this.txtVipNo.Enabled = true;
                    this.txtVipName.Enabled = true;
                    this.cmbUseBranch.Enabled = true;
                    this.dtpBirthday.Enabled = true;
                    this.dtpBirthday2.Enabled = true;
                    this.txtVipMobile.Enabled = true;
                    this.txtVipPwd.Enabled = true;
                    this.txtConfirmPwd.Enabled = true;
                    this.txtVipWx.Enabled = true;
                    this.pnlIs_integral.Visible = true;
                    this.txtVipTel.Enabled = true;

                    this.txtVipNo.Text = "";
                    this.txtVipName.InputText = "";
                    SetDtpValue("", dtpBirthday);
                    SetDtpValue("", dtpBirthday2);

                    this.cmbVipType.Enabled = true;

                    // A null or empty LastVipTypeName leaves the type combo untouched. Otherwise
                    // the trimmed name is preselected.
                    var vipType = string.IsNullOrEmpty(setupSet.setupOpSet.LastVipTypeName) ? "" : setupSet.setupOpSet.LastVipTypeName.Trim();

                    if (!string.IsNullOrEmpty(vipType))
                    {
                        isChangeVIpType = false;
                        // Assigning SelectedValue can raise the combo's change events. The flag is
                        // false during this assignment and true afterwards.
                        this.cmbVipType.SelectedValue = vipType;
                        isChangeVIpType = true;
                    }

                    this.txtVipMobile.Text = "";
                    this.txtVipPwd.Text = "";
                    this.txtConfirmPwd.Text = "";
                    this.txtVipTel.Text = "";
                    this.txtVipCardNo.Text = "";
                    this.txtAddr.Text = "";
                    this.txtMemo.InputText = "";
                    this.txtVipWx.Text = "";
                    this.lblintegral.Text = "";
                    this.lblRetu.Text = "";
                    this.lblspare_amt.Text = "";
                    lblchg_amt.Text = "";
                    this.lblCreditAmt.Text = "";
                    this.lblViptotamt.Text = "";
                    this.lblNeedpayAmt.Text = "";
                    this.lblPastDue.Visible = false;
                    this.chk_is_spare.Enabled = true;
                    this.pnlPwdMain.Visible = true;
                    this.btnMakeCard.Visible = true;
                    this.btnIntegChangeCash.Visible = false;
                    this.btnReadCard.Visible = false;
                    this.btnStore.Visible = false;
                    this.btnAddSubInteg.Visible = false;
                    this.btnModifPwd.Visible = false;
                    SetBtnBorard(true);
                    this.txtVipNo.Focus();
                    this.txtAddr.Enabled = true;
                    this.txtMemo.Enabled = true;
                    this.btnAddr.Enabled = true;
                    this.btnSaleMan.Visible = this.lblSaleMan.Visible = this.txtSaleMan.Visible = true;
                    SetVipPic("", "");
                    this.pnlCredit.Visible = true;
                    this.chk_can_credit.Checked = false;
                    this.txtCredit.Text = "";

                    this.Chkis_CheckValidity.Enabled = true;
                    this.Chkis_CheckValidity.Checked = false;
                    // The checkbox was unchecked on the line above, so both validity date pickers
                    // start disabled until it is ticked.
                    this.dtpStartDate.Enabled = this.dtpEndDate.Enabled = this.Chkis_CheckValidity.Checked;

                    SetDtpValue("", dtpStartDate);
                    SetDtpValue("", dtpEndDate);

                    // Runs after every field has been reset for the new record.
                    GetViptype();

                    break;

                #endregion Insert

                #region Edit

                // Edit mode requires objVipInfo to be non-null, because it is read here with no
                // check. The member number and type are locked, and the birthdays, credit flag and
                // validity dates are loaded from the held member.
                case VipState.Edit:
                    this.txtVipNo.Enabled = false;
                    this.btnSave.ButtonText = "保存(F10)";
                    this.rdoMan.Enabled = true;
                    this.rdoMan.BackColor = Color.FromArgb(50, 50, 50);
                    this.rdoWoman.Enabled = true;
                    this.rdoWoman.BackColor = Color.FromArgb(50, 50, 50);
                    this.txtVipNo.Enabled = false;
                    this.txtVipName.Enabled = true;
                    this.cmbVipType.Enabled = false;
                    this.cmbUseBranch.Enabled = true;
                    this.dtpBirthday.Enabled = true;
                    this.dtpBirthday2.Enabled = true;
                    SetDtpValue(this.objVipInfo.birth_date, this.dtpBirthday);
                    SetDtpValue(this.objVipInfo.birth_date2, this.dtpBirthday2);
                    this.txtVipMobile.Enabled = true;
                    this.txtVipPwd.Enabled = false;
                    this.txtVipTel.Enabled = true;
                    this.txtConfirmPwd.Enabled = false;
                    this.pnlIns.Visible = false;
                    this.btnClear1.Visible = this.btnClear2.Visible = true;
                    this.txtVipWx.Enabled = true;
                    this.pnlIs_integral.Visible = true;
                    this.lblPastDue.Visible = false;
                    // Disabled in Edit mode but enabled in Insert mode, so this checkbox can only
                    // be set when a member is created.
                    this.chk_is_spare.Enabled = false;
                    this.pnlPwdMain.Visible = true;
                    this.btnMakeCard.Visible = this.btnMagMakeCard.Visible = true;
                    this.btnIntegChangeCash.Visible = false;
                    this.btnReadCard.Visible = false;
                    this.btnModifPwd.Visible = true;
                    // Both password boxes get the same mask and are disabled. As a result, the
                    // equality check in validate passes (both are "******") without the user
                    // re-entering a password.
                    this.txtVipPwd.Text = this.txtConfirmPwd.Text = "******";
                    this.btnStore.Visible = false;
                    this.btnAddSubInteg.Visible = false;
                    SetBtnBorard(true);
                    this.txtVipNo.Focus();
                    this.txtAddr.Enabled = true;
                    this.txtMemo.Enabled = true;
                    this.btnAddr.Enabled = true;
                    this.btnSaleMan.Visible = this.lblSaleMan.Visible = this.txtSaleMan.Visible = false;
                    this.pnlCredit.Visible = true;
                    this.Chkis_CheckValidity.Enabled = true;
                    this.chk_can_credit.Checked = this.objVipInfo.can_credit == "1";
                    this.Chkis_CheckValidity.Checked = this.objVipInfo.valid_flag == "1";
                    this.dtpStartDate.Enabled = this.dtpEndDate.Enabled = this.Chkis_CheckValidity.Checked;
                    SetDtpValue(this.objVipInfo.start_date, this.dtpStartDate);
                    SetDtpValue(this.objVipInfo.end_date, this.dtpEndDate);
                    break;

                    #endregion Edit
            }

            #region 扫码枪

            // This runs after the switch, on every SetCtrl call. When IsScanVipNo is "1", the
            // query box becomes read-only and the input title is shown. Invoke is used when the
            // call comes from a non-UI thread.
            var isscan = BizSystem.GetValue(SysIds.IsScanVipNo, false);

            if (isscan == "1")
            {
                try
                {
                    if (this.txtQuery.InvokeRequired)
                    {
                        this.txtQuery.Invoke(new ThreadStart(() =>
                        {
                            this.txtQuery.ReadOnly = true;
                        }));
                    }
                    else
                    {
                        this.txtQuery.ReadOnly = true;
                    }

                    if (this.lblInputTitle.InvokeRequired)
                    {
                        this.lblInputTitle.Invoke(new ThreadStart(() =>
                        {
                            this.lblInputTitle.Visible = true;
                        }));
                    }
                    else
                    {
                        this.lblInputTitle.Visible = true;
                    }
                }
                catch
                {
                }
            }
            #endregion 扫码枪
        }

        /// <summary>
        /// 验证会员输入
        /// </summary>
        /// <returns></returns>
        private string validate()
        {
            // The checks run in order. The first one that fails focuses its control and returns
            // its message, and an empty string means every check passed.
            string errMsg = string.Empty;
            if (!RegexUtilities.IsAlphaNumeric(this.txtVipNo.Text))
            {
                this.txtVipNo.Focus();
                return "会员编号 为 1到20 个字符0-9 a-z A-Z！";
            }
            if (this.cmbVipType == null || !(this.cmbVipType.Items.Count > 0))
            {
                this.cmbVipType.Focus();
                return "会员类型不能为空！";
            }
            if (string.IsNullOrWhiteSpace(this.txtVipNo.Text.Trim()))
            {
                this.txtVipNo.Focus();
                return "会员号不能为空！";
            }
            if (string.IsNullOrWhiteSpace(this.txtVipName.InputText.Trim()))
            {
                this.txtVipName.Focus();
                return "会员名称不能为空！";
            }
            // An empty mobile number passes this check, and a non-empty one must be exactly 11 or
            // 8 characters long. For example, "1234567" (7 characters) is rejected.
            if (this.txtVipMobile.Text != "" && this.txtVipMobile.Text.Length != 11 && this.txtVipMobile.Text.Length != 8)
            {
                this.txtVipMobile.Focus();
                return "手机号不正确！";
            }
            // A mobile number is mandatory only when creating a member and the VipMobileInput
            // setting is "1". Editing a member can leave it blank.
            if (BizSystem.GetValue(SysIds.VipMobileInput, false) == "1" && string.IsNullOrWhiteSpace(this.txtVipMobile.Text.Trim())
                && state == VipState.Insert)
            {
                this.txtVipMobile.Focus();
                return "手机号不能为空！";
            }
            // The raw texts are compared without trimming, so "abc" and "abc " count as different.
            if (this.txtVipPwd.Text != this.txtConfirmPwd.Text)
            {
                this.txtVipPwd.Focus();
                return "两次密码不正确！";
            }

            if (SysPara.IsExercisePay)
            {
                this.txtVipPwd.Focus();
                return "两次密码不正确！";
            }
            // A blank CustomFormat is treated here as "no date chosen". When validity checking is
            // ticked, both dates must have been set.
            if (this.Chkis_CheckValidity.Checked && string.IsNullOrWhiteSpace(this.dtpStartDate.CustomFormat))
            {
                this.dtpStartDate.Focus();
                return "开始日期不能为空！";
            }
            if (this.Chkis_CheckValidity.Checked && string.IsNullOrWhiteSpace(this.dtpEndDate.CustomFormat))
            {
                this.dtpEndDate.Focus();
                return "结束日期不能为空！";
            }

            // The order of the two dates is checked only when both have been set, whether or not
            // validity checking is ticked.
            if (!string.IsNullOrWhiteSpace(this.dtpStartDate.CustomFormat) && !string.IsNullOrWhiteSpace(this.dtpEndDate.CustomFormat))
            {
                if (this.dtpStartDate.Value.Date > this.dtpEndDate.Value.Date)
                {
                    this.dtpStartDate.Focus();
                    return "开始日期不能大于截止日期！";
                }
                if (this.dtpEndDate.Value.Date < this.dtpStartDate.Value.Date)
                {
                    this.dtpEndDate.Focus();
                    return "截止日期不能小于开始日期！";
                }
            }
            return errMsg;
        }

        /// <summary>
        /// 验证会员手机号
        /// </summary>
        /// <returns></returns>
        private bool IsNoExistMobile()
        {
            // Returns true when saving may go ahead. The duplicate check runs only when the
            // VipMobileRep setting is "0" or "2" and SysPara.VipNet is true. In every other case,
            // and for an empty number, it returns true without querying.
            try
            {
                var vipMobileRep = BizSystem.GetValue(SysIds.VipMobileRep, false);
                string mobile = this.txtVipMobile.Text;
                if ((vipMobileRep == "0" || vipMobileRep == "2") && SysPara.VipNet)
                {
                    // An edited member whose mobile number is unchanged is let through without a
                    // lookup, so their own record is not reported as a duplicate.
                    if (state == VipState.Edit && this.objVipInfo.vip_mobile == mobile)
                    {
                        return true;
                    }
                    else if (!string.IsNullOrEmpty(mobile) && this.bizVipinfo.VipExistMobile(mobile, this.txtVipNo.Text))
                    {
                        // With setting "0" a duplicate mobile number blocks the save outright.
                        // With "2" the user may choose to go on anyway.
                        if (vipMobileRep == "0")
                        {
                            MessageBoxEx.Show("当前手机号" + mobile + "已存在其他会员", "", false);
                            return false;
                        }
                        else
                        {
                            // The second button is the default, so pressing Enter answers No and
                            // blocks the save.
                            if (MessageBoxEx.Show(this, "当前手机号" + mobile + "已存在其他会员，是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception err)
            {
                Log.WriteLog(typeof(FrmVipInfo), err);
                // Any failure during the lookup is logged and blocks the save rather than letting
                // an unchecked number through.
                return false;
            }
        }
    }
}
