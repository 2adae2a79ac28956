/*
 * Backs a member (VIP) information dialog that can look up, add or edit a member record and talk
 * to a card reader. The constructor can preload a member passed in by the caller. SetCtrl then
 * shows, enables and clears controls according to the current VipState. Before a save, validate
 * checks the typed fields and IsNoExistMobile checks whether the mobile number is already taken.
 * LoadCard connects a card reader and starts a background thread. The methods share fields such as
 * state, objVipInfo and setupSet, and SetCtrl reads objVipInfo directly in Edit mode, so that
 * field must be set before SetCtrl runs in that state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using System.Threading;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.ControlEx.TEXT;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmVipInfoNew : FrmBase
    {

        #region 属性

        /// <summary>
        /// 获取会员编号
        /// </summary>
        public string VipNo { get; private set; }

        #endregion 属性

        #region 字段

        private Form keyFrom = null;
        /// <summary>
        /// The Insert branch of SetCtrl reads setupOpSet.LastVipTypeName from this field, so it
        /// must be assigned before SetCtrl runs in Insert state. LoadCard does not use it and loads
        /// its own copy from Config.xml instead.
        /// </summary>
        private SetupSet setupSet;
        private BizVipInfo bizVipinfo = new BizVipInfo();

        /// <summary>
        ///  会员密码
        /// </summary>
        private string vipPwd = string.Empty;

        private string vipType = string.Empty;

        /// <summary>
        /// 会员信息
        /// </summary>
        public vip_infoResult objVipInfo = null;

        /// <summary>
        /// 会员类型信息
        /// </summary>
        public vip_typeinfoResult objVipTypeInfo = null;

        /// <summary>
        /// 积分金额
        /// </summary>
        public string Vip_integral = "0";
        FrmWait frmwait;
        /// <summary>
        /// Set by LoadCard: true only when the reader connection succeeded, false when it failed.
        /// </summary>
        private bool isConn = false;
        /// <summary>
        /// 添加会员成功时制卡
        /// </summary>
        private bool isMakeCard = false;
        private bool isExistVipSale = false;
        /// <summary>
        /// Holds the thread LoadCard starts to run FidCard. It is marked as a background thread, so
        /// it does not keep the process alive on its own.
        /// </summary>
        private Thread thdFind = null;
        public bool isCancelVip = false;
        private string faceId = string.Empty;
        //虚拟会员
        private string vpayfaceId = string.Empty;
        #endregion 字段

        /// <summary>
        /// Starts in Query. SetCtrl switches on it. validate and IsNoExistMobile also read it: the
        /// mobile number is required only in Insert, and an unchanged number is skipped only in
        /// Edit.
        /// </summary>
        private VipState state = VipState.Query;

        /// <summary>
        /// 指定最外层的窗口返回的结果：是否保存成功
        /// </summary>
        private bool finish = false;
        private DateTime _dt = DateTime.Now;
        /// <summary>
        /// SetCtrl sets this to false while it assigns the remembered member type to cmbVipType in
        /// code, and back to true right after. This marks the moment when the combo is changed by
        /// code rather than by the user.
        /// </summary>
        private bool isChangeVIpType = false;
        private bool isMax = false;
        private VPayController vPayController = new VPayController();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-created controls, laid out by InitializeComponent, which the constructor calls
        /// before touching any of them.
        /// </summary>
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
        private LabelEx lblPastDue;
        private Bntex btnClear2;
        private Bntex btnClear1;
        private Label label28;
        private Label lblNeedpayAmt;
        private LabelEx lblVipQuery;
        private Bntex bntgift;
        private PanelLineEx panelLineEx1;
        private PanelLineEx pnlDetail;
        private PanelLineEx pnlIns;
        private PanelLineEx panel1;
        private Bntex btnToken;
        private Bntex bntFace;
        private BWTextBoxEx txtVipName;
        private BWTextBoxEx txtMemo;
        private Label showNeedpayAmt;
        private Bntex btnDelFace;

        /// <summary>
        /// Raised through DoSetVipNo, which passes the member record to every handler attached.
        /// </summary>
        public event Action<vip_infoResult> GetVipNo;

        /// <summary>
        /// Raises GetVipNo only when at least one handler is attached; with no subscribers the call
        /// does nothing.
        /// </summary>
        private void DoSetVipNo(vip_infoResult vipInfo)
        {
            if (GetVipNo != null) GetVipNo(vipInfo);
        }


        /// <summary>
        /// Both arguments are optional. The given member is preloaded only when its vip_no is
        /// non-empty and the trade is Dept or Super, and the cancel-member button is shown only in
        /// that case. Any exception during setup is logged and not rethrown, so the caller still
        /// receives a form object.
        /// </summary>
        public FrmVipInfoNew(vip_infoResult vipInfo = null, vip_typeinfoResult typeInfo = null)
        {
            try
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                InitializeComponent();
                // Both face buttons share one visibility, which is true only when the IsFaceVip
                // system value is exactly "1".
                btnDelFace.Visible = bntFace.Visible = (BizSystem.GetValue(SysIds.IsFaceVip, false) == "1");
                if ( vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no) && (SysPara.Trade == PosTrade.Dept || SysPara.Trade == PosTrade.Super))
                {
                    this.txtQuery.Text = vipInfo.vip_no;
                    // vipin_id replaces vip_no in the query box when it has any non-whitespace
                    // content. For example, vip_no "1001" with vipin_id "A9" shows "A9", and with
                    // a blank vipin_id it shows "1001".
                    if (!string.IsNullOrWhiteSpace(vipInfo.vipin_id))
                        this.txtQuery.Text = vipInfo.vipin_id;
                    objVipInfo = vipInfo;
                    objVipTypeInfo = typeInfo;
                    this.btnCancelVip.Visible = true;
                }
                else
                {
                    this.btnCancelVip.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }

        /// <summary>
        /// Reconfigures the form for the current state. The credit panel and gift button are hidden
        /// first, so only branches that show them again end with them visible: Query shows the gift
        /// button, Insert and Edit show the credit panel. After the switch, the scan-only setting
        /// can also lock the query box whatever the state.
        /// </summary>
        private void SetCtrl()
        {
            pnlCredit.Visible = false;
            bntgift.Visible = false;
            switch (state)
            {
                case VipState.Query://会员查询

                    btnSave.ButtonText = "消费(F10)";
                    rdoMan.Enabled = false;
                    rdoMan.BackColor = Color.White;
                    rdoWoman.Enabled = false;
                    rdoWoman.BackColor = Color.White;
                    this.txtVipNo.Enabled = false;
                    this.txtVipName.Enabled = false;
                    cmbVipType.Enabled = false;
                    cmbUseBranch.Enabled = false;
                    dtpBirthday.Enabled = false;
                    dtpBirthday2.Enabled = false;
                    this.bntgift.Visible = true;
                    // In Query mode the birthday pickers take the loaded member's dates when a
                    // member is loaded; otherwise they are cleared.
                    if (objVipInfo == null)
                    {
                        SetDtpValue("", this.dtpBirthday);
                        SetDtpValue("", this.dtpBirthday2);
                    }
                    else
                    {
                        SetDtpValue(objVipInfo.birth_date, this.dtpBirthday);
                        SetDtpValue(objVipInfo.birth_date2, this.dtpBirthday2);
                    }

                    this.txtVipMobile.Enabled = false;
                    this.txtVipPwd.Enabled = false;
                    this.txtVipTel.Enabled = false;
                    this.txtConfirmPwd.Enabled = false;
                    this.txtVipWx.Enabled = false;
                    pnlIns.Visible = true;
                    this.btnClear1.Visible = this.btnClear2.Visible = false;
                    pnlIs_integral.Visible = false;


                    // All member fields are cleared when no number is shown, no member is loaded,
                    // or the loaded member's number differs from the shown one, so values from an
                    // earlier member do not stay on screen. For example, objVipInfo.vip_no "1001"
                    // with txtVipNo showing "1002" clears every field.
                    if (this.txtVipNo.Text == "" || objVipInfo == null || (objVipInfo != null && objVipInfo.vip_no != this.txtVipNo.Text))
                    {
                        txtVipNo.Text = "";
                        txtVipName.InputText= "";
                        txtVipMobile.Text = "";
                        txtVipPwd.Text = "";
                        txtConfirmPwd.Text = "";
                        txtVipTel.Text = "";
                        lblspare_amt.Text = "";
                        lblchg_amt.Text = "";
                        lblintegral.Text = "";
                        cmbVipType.Text = "";
                        cmbUseBranch.Text = "";
                        txtVipCardNo.Text = "";
                        txtAddr.Text = "";
                        txtMemo.InputText = "";
                        this.lblCreditAmt.Text = "";
                        SetVipPic(string.Empty, string.Empty);
                        this.lblRetu.Text = "";
                        lblViptotamt.Text = "";
                        lblNeedpayAmt.Text = "";

                        SetDtpValue("", this.dtpBirthday);
                        SetDtpValue("", this.dtpBirthday2);
                    }
                    this.lblPastDue.Visible = false;
                    cmbVipType.Enabled = false;
                    cmbUseBranch.Enabled = false;
                    // Editing is offered only when a member number is displayed.
                    if (txtVipNo.Text == "")
                    {
                        this.btnEdit.Visible = false;
                    }
                    else
                    {
                        this.btnEdit.Visible = true;
                    }
                    pnlPwdMain.Visible = false;
                    SetBtnBorard(false);
                    btnMakeCard.Visible = btnMagMakeCard.Visible = false;
                    btnStore.Visible = true;
                    btnIntegChangeCash.Visible = true;
                    btnReadCard.Visible = true;
                    btnAddSubInteg.Visible = true;
                    this.txtQuery.Focus();
                    txtAddr.Enabled = false;
                    txtMemo.Enabled = false;
                    btnAddr.Enabled = false;
                    this.btnModifPwd.Visible = false;
                    lblSaleMan.Visible = txtSaleMan.Visible = btnSaleMan.Visible = false;

                    Chkis_CheckValidity.Enabled = dtpStartDate.Enabled = dtpEndDate.Enabled = false;
                    // The validity check and its dates come from the loaded member only when its
                    // number matches the displayed one; otherwise they are reset to unchecked and
                    // empty.
                    if (objVipInfo == null || (objVipInfo != null && objVipInfo.vip_no != this.txtVipNo.Text))
                    {
                        Chkis_CheckValidity.Checked = false;
                        SetDtpValue("", dtpStartDate);
                        SetDtpValue("", dtpEndDate);
                    }
                    else
                    {
                        Chkis_CheckValidity.Checked = objVipInfo.valid_flag == "1";
                        SetDtpValue(objVipInfo.start_date, dtpStartDate);
                        SetDtpValue(objVipInfo.end_date, dtpEndDate);
                    }
                    // The token button is visible only when the displayed member number is not
                    // blank after trimming.
                    btnToken.Visible = (string.IsNullOrWhiteSpace(txtVipNo.Text.Trim()) ? false : true);
                    break;
                // Insert mode enables the entry fields, empties them, and preselects the member
                // type used last time.
                case VipState.Insert://添加会员

                    btnSave.ButtonText = "保存(F10)";
                    rdoMan.Enabled = true;
                   
                    rdoWoman.Enabled = true;
                    pnlIns.Visible = false;
                    this.btnClear1.Visible = this.btnClear2.Visible = true;
                    this.txtVipNo.Enabled = true;
                    this.txtVipName.Enabled = true;
                    cmbUseBranch.Enabled = true;
                    dtpBirthday.Enabled = true;
                    dtpBirthday2.Enabled = true;

                    this.txtVipMobile.Enabled = true;
                    this.txtVipPwd.Enabled = true;
                    this.txtConfirmPwd.Enabled = true;
                    this.txtVipWx.Enabled = true;

                    pnlIs_integral.Visible = true;
                    this.txtVipTel.Enabled = true;
                    this.txtVipNo.Text = "";
                   txtVipName.InputText= "";
                    SetDtpValue("", dtpBirthday);
                    SetDtpValue("", dtpBirthday2);
                    cmbVipType.Enabled = true;
                    // A null or empty remembered type name leaves the combo untouched. Otherwise
                    // the trimmed name is assigned as the SelectedValue.
                    string vipType = string.IsNullOrEmpty(setupSet.setupOpSet.LastVipTypeName) ? "" : setupSet.setupOpSet.LastVipTypeName.Trim();
                    if (vipType != "")
                    {
                        isChangeVIpType = false;
                        cmbVipType.SelectedValue = vipType;
                        isChangeVIpType = true;
                    }
                    txtVipMobile.Text = "";
                    this.txtVipPwd.Text = "";
                    this.txtConfirmPwd.Text = "";
                    txtVipTel.Text = "";
                    txtVipCardNo.Text = "";
                    txtAddr.Text = "";
                    txtMemo.InputText = "";
                    txtVipWx.Text = "";
                    lblintegral.Text = "";
                    lblRetu.Text = "";
                    lblspare_amt.Text = "";
                    lblchg_amt.Text = "";
                    lblCreditAmt.Text = "";
                    lblViptotamt.Text = "";
                    lblNeedpayAmt.Text = "";
                    lblPastDue.Visible = false;

                    chk_is_spare.Enabled = true;//允许透支
                    pnlPwdMain.Visible = true;
                    btnMakeCard.Visible = true;
                    btnIntegChangeCash.Visible = false;
                    btnReadCard.Visible = false;
                    btnStore.Visible = false;
                    btnAddSubInteg.Visible = false;
                    btnModifPwd.Visible = false;

                    SetBtnBorard(true);
                    this.txtVipNo.Focus();
                    this.txtAddr.Enabled = true;
                    this.txtMemo.Enabled = true;
                    this.btnAddr.Enabled = true;
                    lblSaleMan.Visible = txtSaleMan.Visible = btnSaleMan.Visible = true;
                    SetVipPic(string.Empty, string.Empty);

                    pnlCredit.Visible = true;
                    chk_can_credit.Checked = false;
                    txtCredit.Text = "";

                    Chkis_CheckValidity.Enabled = true;
                    Chkis_CheckValidity.Checked = false;
                    // The checkbox was unchecked just above, so the start and end pickers always
                    // begin disabled in Insert mode.
                    dtpStartDate.Enabled = dtpEndDate.Enabled = Chkis_CheckValidity.Checked;
                    SetDtpValue("", dtpStartDate);
                    SetDtpValue("", dtpEndDate);

                    GetViptype();
                    break;
                // Edit mode reads birth dates, the validity flag and dates from objVipInfo without
                // a null check, so a member must already be loaded. The member number and type are
                // locked, and both password boxes are disabled; password changes go through
                // btnModifPwd, which is made visible here.
                case VipState.Edit:
                    this.txtVipNo.Enabled = false;
                    btnSave.ButtonText = "保存(F10)";
                    rdoMan.Enabled = true;

                    rdoWoman.Enabled = true;
                    this.txtVipNo.Enabled = false;
                    this.txtVipName.Enabled = true;
                    cmbVipType.Enabled = false;
                    cmbUseBranch.Enabled = true;
                    dtpBirthday.Enabled = true;
                    dtpBirthday2.Enabled = true;
                    SetDtpValue(objVipInfo.birth_date, dtpBirthday);
                    SetDtpValue(objVipInfo.birth_date2, dtpBirthday2);
                    this.txtVipMobile.Enabled = true;
                    this.txtVipPwd.Enabled = false;
                    this.txtVipTel.Enabled = true;
                    this.txtConfirmPwd.Enabled = false;
                    pnlIns.Visible = false;
                    this.btnClear1.Visible = this.btnClear2.Visible = true;
                    this.txtVipWx.Enabled = true;
                    pnlIs_integral.Visible = true;
                    this.lblPastDue.Visible = false;
                    chk_is_spare.Enabled = false;//不允许透支
                    pnlPwdMain.Visible = true;
                    this.btnMakeCard.Visible = btnMagMakeCard.Visible = true;
                    btnIntegChangeCash.Visible = false;
                    btnReadCard.Visible = false;
                    btnModifPwd.Visible = true;
                    // Both boxes get the same six asterisks. The real password is therefore not
                    // displayed, and validate's check that the two entries match passes when the
                    // user does not touch them.
                    this.txtVipPwd.Text = this.txtConfirmPwd.Text = "******";
                    btnStore.Visible = false;
                    btnAddSubInteg.Visible = false;

                    SetBtnBorard(true);
                    this.txtVipNo.Focus();
                    this.txtAddr.Enabled = true;
                    this.txtMemo.Enabled = true;
                    this.btnAddr.Enabled = true;
                    lblSaleMan.Visible = txtSaleMan.Visible = btnSaleMan.Visible = false;

                    pnlCredit.Visible = true;

                    Chkis_CheckValidity.Enabled = true;
                    Chkis_CheckValidity.Checked = objVipInfo.valid_flag == "1";
                    dtpStartDate.Enabled = dtpEndDate.Enabled = Chkis_CheckValidity.Checked;
                    SetDtpValue(objVipInfo.start_date, dtpStartDate);
                    SetDtpValue(objVipInfo.end_date, dtpEndDate);
                    break;
            }

            // Read after every state. When the IsScanVipNo value is "1", the query box becomes
            // read-only and the input title is shown. Each change goes through Invoke when called
            // from a non-UI thread, and any exception here is swallowed.
            string IsScanVipNo = BizSystem.GetValue(SysIds.IsScanVipNo, false);

            if (IsScanVipNo == "1")
            {
                try
                {
                    if (this.txtQuery.InvokeRequired)
                    {
                        this.txtQuery.Invoke(new ThreadStart(delegate
                        {
                            txtQuery.ReadOnly = true;
                        }));
                    }
                    else
                    {
                        txtQuery.ReadOnly = true;
                    }
                    if (this.lblInputTitle.InvokeRequired)
                    {
                        this.lblInputTitle.Invoke(new ThreadStart(delegate
                        {
                            lblInputTitle.Visible = true;
                        }));
                    }
                    else
                    {
                        lblInputTitle.Visible = true;
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns an empty string when every check passes. Otherwise it focuses the first
        /// offending control and returns its message; checks run in order and stop at the first
        /// failure. The number format is checked before emptiness, so the blank-number message
        /// appears only if IsAlphaNumeric accepts blank text.
        /// </summary>
        private string validate()
        {
            string message = string.Empty;
            // The format rule itself lives in RegexUtilities.IsAlphaNumeric; the returned text
            // states the expected length and character set.
            if (!RegexUtilities.IsAlphaNumeric(this.txtVipNo.Text))
            {
                this.txtVipNo.Focus();
                return "会员编号 为 1到20 个字符0-9 a-z A-Z！";
            }
            else if (cmbVipType == null || cmbVipType.Items.Count <= 0)
            {
                cmbVipType.Focus();
                return "会员类型不能为空！";
            }
            if (string.IsNullOrWhiteSpace(this.txtVipNo.Text.Trim()))
            {
                this.txtVipNo.Focus();
                return "会员号不能为空！";
            }
            else if (string.IsNullOrWhiteSpace(this.txtVipName.InputText.Trim()))
            {
                this.txtVipName.Focus();
                return "会员名称不能为空！";
            }
            else if ((this.txtVipMobile.Text != "") && (this.txtVipMobile.Text.Length != 11 && this.txtVipMobile.Text.Length != 8))
            {
                this.txtVipMobile.Focus();
                return "手机号不正确！";
            }
            else if (BizSystem.GetValue(SysIds.VipMobileInput, false) == "1" && string.IsNullOrWhiteSpace(this.txtVipMobile.Text.Trim()) && state == VipState.Insert)
            {
                this.txtVipMobile.Focus();
                return "手机号不能为空！";
            }
            else if (this.txtVipPwd.Text != this.txtConfirmPwd.Text)
            {
                this.txtVipPwd.Focus();
                return "两次密码不正确！";
            }
            else if (SysPara.IsExercisePay)
            {
                this.txtVipPwd.Focus();
                return "两次密码不正确！";
            }
            else if (Chkis_CheckValidity.Checked && string.IsNullOrWhiteSpace(dtpStartDate.CustomFormat))
            {
                dtpStartDate.Focus();
                return "开始日期不能为空！";
            }
            else if (Chkis_CheckValidity.Checked && string.IsNullOrWhiteSpace(dtpEndDate.CustomFormat))
            {
                dtpEndDate.Focus();
                return "结束日期不能为空！";
            }
            else if (!string.IsNullOrWhiteSpace(dtpStartDate.CustomFormat) && !string.IsNullOrWhiteSpace(dtpEndDate.CustomFormat))
            {
                if (dtpStartDate.Value.Date > dtpEndDate.Value.Date)
                {
                    dtpStartDate.Focus();
                    return "开始日期不能大于截止日期！";
                }
                if (dtpEndDate.Value.Date < dtpStartDate.Value.Date)
                {
                    dtpEndDate.Focus();
                    return "截止日期不能小于开始日期！";
                }
            }
            return message;
        }

        /// <summary>
        /// 手机号唯一判断
        /// </summary>
        private bool IsNoExistMobile()
        {
            bool isValidat = false;
            try
            {
                string para = BizSystem.GetValue(SysIds.VipMobileRep, false);
                if ((para == "0" || para == "2") && SysPara.VipNet)
                {
                    if (state == VipState.Edit && objVipInfo.vip_mobile == this.txtVipMobile.Text)
                    {
                        return true;
                    }
                    // The current member number is passed along with the mobile to the lookup in
                    // BizVipInfo, which decides whether the number counts as taken.
                    if (!string.IsNullOrEmpty(txtVipMobile.Text) && bizVipinfo.VipExistMobile(this.txtVipMobile.Text, this.txtVipNo.Text))
                    {
                        // With setting "0" a duplicate blocks the save after an information box.
                        // With "2" the user is asked Yes/No, the default button is No, and only
                        // Yes lets the save continue.
                        if (para == "0")
                        {
                            isValidat = false;
                            MessageBoxEx.Show("当前手机号" + this.txtVipMobile.Text + "已存在其他会员", "", false);
                        }
                        else
                        {
                            if (MessageBoxEx.Show(this, "当前手机号" + this.txtVipMobile.Text + "已存在其他会员，是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                            {
                                isValidat = true;
                            }
                            else isValidat = false;
                        }
                    }
                    else isValidat = true; ;
                }
                else isValidat = true;
            }
            catch (Exception ex)
            {
                // isValidat starts as false, so an exception anywhere in the check is logged and
                // the method returns false.
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }

            return isValidat;
        }

        /// <summary>
        /// Runs only when Config.xml loads with a setupOpSet whose CardMold is non-zero; otherwise
        /// nothing happens and the card labels keep their state. On a successful connect it marks
        /// the reader as connected and starts FidCard on a background thread. On failure it only
        /// updates the label and isConn. Either way both card labels become visible. Exceptions are
        /// logged and not rethrown.
        /// </summary>
        private void LoadCard()
        {
            try
            {
                SetupSet setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet != null && setupSet.setupOpSet != null && setupSet.setupOpSet.CardMold != 0)
                {
                    // The CardCheckPwd system value is passed through IOEDString.Out with a fixed
                    // second argument, and the result is the key handed to Connect.
                    string key = BizSystem.GetValue(SysIds.CardCheckPwd, false);
                    key = IOEDString.Out(key, "<CARD_PWD_KEY>");
                    CardMolds mold;
                    CardPortType portType;
                    // The mold and port type given to Connect are derived from the freshly loaded
                    // setup, not from the setupSet field.
                    CardOpt.GetMoldAndPortType(setupSet, out mold, out portType);
                    Result result = cardop.Connect(mold, portType, key, 9600, 1);
                    if (result.bResult)
                    {
                        lblCardState.Text = "已连接";
                        isConn = true;
                        // FidCard runs on its own thread, so LoadCard returns to the UI right
                        // after starting it and does not wait for a card.
                        thdFind = new Thread(new ThreadStart(FidCard));
                        thdFind.IsBackground = true;
                        thdFind.Start();
                    }
                    else
                    {
                        lblCardState.Text = "未连接";
                        isConn = false;
                    }
                    lblCardTile.Visible = true;
                    lblCardState.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfoNew), ex);
            }
        }
    }
}
