/*
 * Lets the cashier put a bill on credit, either to a company and one of its contacts or to a
 * member's debt account. On Load it binds the company buttons into pnlCmpy, shows Payable and
 * payAmt, and opens the company tab. The tab buttons set payWay to "102" or "107", and validate
 * uses that value to pick its rules. On the company path, clicking a company binds its contacts
 * into pnlCmpyMan, and btnSave_Click checks the selection and the company limit before raising
 * EventResultCmpyVipDebtInfo. On the member path, a lookup fills m_vipInfo, m_totParam and the
 * labels, and btnSaveVipDebt_Click checks input and credit before closing with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.VipDebt;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.BLL.BizVip_Dept;
using MILELOR.Food.POS.Base;
using MILELOR.Food.POS.Device;
using MILELOR.Utility;
using System.Threading;
using MILELOR.Food.POS.ResourcesEx.Properties;

namespace MILELOR.Food.POS
{
    public partial class FrmCmpyVipDebt : FormBase
    {
        /// <summary>
        /// Raised only by btnSave_Click, with false, the chosen cmpy_no, the contact's cus_man, the
        /// cmpy_name and true. The form sets DialogResult.OK only when this event has a subscriber,
        /// so without one a successful company save leaves the dialog open.
        /// </summary>
        public event Action<bool, string, string, string, bool> EventResultCmpyVipDebtInfo;

        /// <summary>
        /// Builds the company and contact buttons and raises Cmpy_Click when a company button is
        /// pressed.
        /// </summary>
        BizCmpy bizCmpy = new BizCmpy();
        /// <summary>
        /// Set to "102" by btnTabCmpy_Click and to "107" by btnTabVip_Click; validate applies the
        /// member checks only for "107", and Pay acts only on "107".
        /// </summary>
        public string payWay { get; set; }
        public payType paytype { get; set; }

        public string sheetNo { get; set; }

        /// <summary>
        /// Read once in Load to fill txtPay, and used as the amount in the company limit check.
        /// btnSaveVipDebt_Click and Pay overwrite it with the parsed txtPay text.
        /// </summary>
        public decimal payAmt { get; set; }
        /// <summary>
        /// Shown in lblpay at Load, and validate uses it as the upper bound for the amount typed in
        /// txtPay.
        /// </summary>
        public decimal Payable { get; set; }

        /// <summary>
        /// The current member. It is replaced by each lookup in frm_EventResultVipInfo and may be
        /// preloaded through the second constructor.
        /// </summary>
        public vip_infoParam m_vipInfo = null;
        public pos_master m_pos_master = null;
        /// <summary>
        /// Debt summary for the current member; its needpay_amt is treated as 0 when this is null
        /// or not positive in the credit checks.
        /// </summary>
        public rp_vipdebt_totParam m_totParam { get; set; }
        BizVipDebt bizVipDebt = new BizVipDebt();
        /// <summary>
        /// Set from the looked-up member in RefreshVip_Info and again on a successful member save;
        /// validate compares it with the card box text.
        /// </summary>
        public string vip_no = string.Empty;
        public string vip_pass = string.Empty;
        /// <summary>
        /// Payment lines already on the bill. CheckIsSameCmpy and CheckIsSameVip_No scan it, and a
        /// null list lets both checks pass.
        /// </summary>
        public List<pos_pay> Lstpos_pay { get; set; }
        Thread thdFind = null;
        private FrmWait frmwait;
        private bool finish;
        private BizCmpyFlow bizCmpyFlow = new BizCmpyFlow();

        /// <summary>
        /// 初始化
        /// </summary>
        public FrmCmpyVipDebt()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Storing vip_info lets btnTabVip_Click look that member up as soon as the member tab is
        /// opened.
        /// </summary>
        public FrmCmpyVipDebt(vip_infoParam vip_info, PosSaleParam PosSale = null)
        {
            InitializeComponent();
            m_vipInfo = vip_info;
        }

        /// <summary>
        /// 加载按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmCmpyVipDebt_Load(object sender, EventArgs e)
        {
            // Company buttons are created and bound before Cmpy_Click is subscribed, so contacts
            // are loaded only for clicks made after Load.
            bizCmpy.InitCmpyCtrl(pnlCmpy);
            bizCmpy.InitCmpyManCtrl(pnlCmpyMan);
            bizCmpy.BindCmpyCtrl(pnlCmpy);

            bizCmpy.Cmpy_Click += bizCmpy_Cmpy_Click;
            //输入界面数据
            ClerVipInfo();
            // Payable and payAmt are read only here, so the caller must set them before the form
            // loads; later changes are not shown.
            lblpay.Text = Convert.ToString(Payable);
            txtPay.Text = Convert.ToString(payAmt);
            //初始化默认选择
            btnTabCmpy_Click(null, null);

            pnlMainPaint();
        }

        /// <summary>
        /// Draws two plain labels over panelEx2 at x=116, the width of the left button panel
        /// panelEx1, and 800 wide, the width of TabDebtMain. They have no Dock, so they sit at
        /// fixed positions, and BringToFront puts them above the tab control.
        /// </summary>
        private void pnlMainPaint()
        {
            Label lblzd = new Label();
            panelEx2.Controls.Add(lblzd);
            lblzd.Location = new Point(116, 0);
            lblzd.Name = "lblzd";
            //该区域用于遮挡选中区域右边框颜色和底部颜色，防止和按钮颜色混乱不均匀
            lblzd.BackColor = Color.FromArgb(253, 254, 255);
            lblzd.ForeColor = Color.WhiteSmoke;
            lblzd.Size = new Size(800, 20);
            lblzd.Text = string.Empty;
            lblzd.BringToFront();

            // A 1-pixel line at y=20, just below the 20-pixel cover label, in the same 165,172,181
            // colour used as the panels' BorderColor.
            Label lblBlack = new Label();
            panelEx2.Controls.Add(lblBlack);
            lblBlack.Location = new Point(116, 20);
            lblBlack.Name = "lblBlack";
            lblBlack.ForeColor = Color.FromArgb(165, 172, 181);
            lblBlack.BackColor = Color.FromArgb(165, 172, 181);
            lblBlack.Size = new Size(800, 1);
            lblBlack.Text = string.Empty;
            lblBlack.BringToFront();
        }

        #region 选择公司

        private void btnTabCmpy_Click(object sender, EventArgs e)
        {
            TabDebtMain.SelectedTab = tabPageCmpy;
            payWay = "102";
        }

        private void btnTabVip_Click(object sender, EventArgs e)
        {
            TabDebtMain.SelectedTab = tabPageVipDebt;
            payWay = "107";
            // Opening the member tab re-runs the lookup for the stored member, which refreshes its
            // labels and debt summary and replaces m_vipInfo with the fresh result.
            if (m_vipInfo != null && m_vipInfo.vip_no != null)
                frm_EventResultVipInfo(m_vipInfo.vip_no);
        }

        void bizCmpy_Cmpy_Click(object sender, EventArgs e)
        {
            // The sender is expected to be a BtnState whose Tag holds a bi_cmpy_master; contacts
            // are rebound only when that company has a non-blank cmpy_no.
            BtnState btn = (BtnState)sender;
            bi_cmpy_master cmpymaster = (bi_cmpy_master)btn.Tag;
            if (cmpymaster != null)
            {
                if (!string.IsNullOrWhiteSpace(cmpymaster.cmpy_no))
                {
                    bizCmpy.BindCmpyManCtrl(pnlCmpyMan, cmpymaster.cmpy_no);
                }
            }
        }

        #endregion

        private void btnFrmClose_Click(object sender, EventArgs e)
        {
            CloseFrm();
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Checks run in this order: no company credit already on the bill, a company
                // chosen, a contact chosen, then the company limit. The first failure shows its
                // message and stops the save.
                if (!CheckIsSameCmpy(Lstpos_pay))
                {
                    MessageBoxEx.Show(this, "一个账单只能挂账一次，并且是同一个公司！");
                    return;
                }
                bi_cmpy_master cmpyMaster = GetCmpyMaster();
                if (cmpyMaster == null)
                {
                    MessageBoxEx.Show(this, "请选择挂账公司！");
                    return;
                }

                bi_cmpy_detail cmpyDetail = GetCmpyDetail();
                if (cmpyDetail == null)
                {
                    MessageBoxEx.Show(this, "请选择挂账公司联系人！");
                    return;
                }

                //校验公司挂账额度
                decimal cmpymoney = Convert.ToDecimal(cmpyMaster.cmpy_max); ;
                decimal cmpydebtmoney = Convert.ToDecimal(cmpyMaster.cmpy_debt);

                // Available credit is cmpy_max minus cmpy_debt. For example, 1000 minus 800 leaves
                // 200, so a payAmt of 250 gives -50 and is refused; a cmpy_max of 0 skips the
                // check.
                decimal availablecommpymoney = cmpymoney - cmpydebtmoney;
                if (cmpymoney == 0)
                { }
                else
                {
                    if (availablecommpymoney - this.payAmt < 0)
                    {
                        string str = string.Format("挂账公司可用额度不足！\n\t信用额度：{0}\n\t可用额度：{1}\n\t本次挂账：{2}",
                        cmpymoney, availablecommpymoney, payAmt);
                        MessageBoxEx.Show(this, str);
                        return;
                    }
                }

                if (EventResultCmpyVipDebtInfo != null)
                {
                    EventResultCmpyVipDebtInfo(false, cmpyMaster.cmpy_no, cmpyDetail.cus_man, cmpyMaster.cmpy_name, true);
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }



        /// <summary>
        /// Builds a new company flow record from SysParam's deal number, operator and soft id, plus
        /// this form's payAmt and sheetNo, and returns the BizResult from AddCmpyFlow.
        /// </summary>
        private BizResult SaveCmpyFlow(string cmpyNo, string cusMan)
        {
            return bizCmpyFlow.AddCmpyFlow(new pos_cmpy_flowParam
            {
                bizType = BizType.新增,
                cmpy_man = cusMan,
                cmpy_no = cmpyNo,
                deal_no = SysParam.DealNo,
                oper_id = SysParam.operId,
                sheet_amt = this.payAmt,
                sheet_no = this.sheetNo,
                softid = SysParam.softId
            });
        }

        /// <summary>
        /// Returns the Tag of the first checked BtnState in pnlCmpy, in Controls order, or null
        /// when none is checked.
        /// </summary>
        private bi_cmpy_master GetCmpyMaster()
        {
            foreach (Control ctrl in pnlCmpy.Controls)
            {
                if (ctrl is BtnState)
                {
                    if (((BtnState)ctrl).Checked)
                    {
                        return (bi_cmpy_master)((BtnState)ctrl).Tag;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Same scan as GetCmpyMaster, but over the contact buttons in pnlCmpyMan.
        /// </summary>
        private bi_cmpy_detail GetCmpyDetail()
        {
            foreach (Control ctrl in pnlCmpyMan.Controls)
            {
                if (ctrl is BtnState)
                {
                    if (((BtnState)ctrl).Checked)
                    {
                        return (bi_cmpy_detail)((BtnState)ctrl).Tag;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 检查一个账单里面是否已包含公司挂账，不能挂账多次
        /// </summary>
        /// <param name="LstpayDetail"></param>
        /// <returns></returns>
        private bool CheckIsSameCmpy(List<pos_pay> LstpayDetail)
        {
            if (LstpayDetail == null || LstpayDetail.Count < 0)
                return true;
            // The bill is refused as soon as any existing line has pay_way "102", whichever
            // company it belongs to.
            foreach (pos_pay pay in LstpayDetail)
            {
                if (pay.pay_way == "102")
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <returns></returns>
        private string validate(bool isScan = false)
        {
            bool vipReturnExchg = true;
            if (txtbarcode.Text.TrimEnd() == vip_no && !string.IsNullOrWhiteSpace(vip_pass))
            {
                vipReturnExchg = false;
            }
            try
            {
                //加储值卡验证
                if (payWay == "107")
                {
                    // For member credit, the checks run in order: card text present, a member
                    // loaded, member valid, password, then is_spare equal to "1". The first
                    // failure is returned as the message.
                    if (string.IsNullOrWhiteSpace(txtbarcode.Text))
                        return "请输入会员号";
                    else if (m_vipInfo == null)
                    {
                        return "查询不到会员";
                    }
                    else if (!m_vipInfo.is_valid)
                        return "会员已过期";

                    // When the box has text, the text passed through HashEncode.DePwd must equal
                    // the stored vip_pass. When the box is empty but the card has a stored
                    // password, the same comparison still runs, so a card with a password cannot
                    // skip the check.
                    if (txtVipPwd.Text.Trim() != null && txtVipPwd.Text.Trim().Length > 0)//录会员密码框有值，则密码验证
                    {
                        string pwd = txtVipPwd.Text;
                        pwd = HashEncode.DePwd(pwd);

                        if (pwd != m_vipInfo.vip_pass)
                            return "会员密码不正确";
                    }
                    else if (!string.IsNullOrWhiteSpace(m_vipInfo.vip_pass))//录会员密码框无值，则判断该卡有无密码
                    {
                        string pwd = txtVipPwd.Text;
                        pwd = HashEncode.DePwd(pwd);

                        if (pwd != m_vipInfo.vip_pass)
                            return "会员密码不正确";
                    }
                    if (m_vipInfo.is_spare != "1")
                        return "非储值卡，不允许使用付款！";

                }
                // These amount checks apply on both tabs. For example, lblpay "200.00" with txtPay
                // "250" fails here before the zero check. An empty return value means everything
                // passed, and any exception becomes a generic retry message.
                if (Utils.ToDecimal(txtPay.Text) > Utils.ToDecimal(lblpay.Text))
                {
                    return "付款金额，不能大于应付金额！";
                }
                if (Utils.ToDecimal(txtPay.Text) <= 0)
                {
                    return "付款金额必须大于零";
                }


                if (payAmt <= 0)
                    return "付款金额必须大于零!";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCmpyVipDebt), ex);
                return "校验失败，请重新输入";
            }
            return string.Empty;
        }

        private void btnSaveVipDebt_Click(object sender, EventArgs e)
        {
            // When StaticModel.IsWMVip is set, the member save only shows a message and does
            // nothing else.
            if (StaticModel.IsWMVip)
            {
                MessageBoxEx.Show("微盟会员未实现此功能！");
                return;
            }
            string message = string.Empty;
            message = validate();
            if (!string.IsNullOrWhiteSpace(message))
            {
                lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                lblMsg.Text = "挂账出错，错误信息为：" + message;
                MessageBoxEx.Show(this, message);
            }
            else
            {
                // validate has passed by this point, so for payWay "107" m_vipInfo is known to be
                // non-null. The amount typed in the box replaces payAmt before the credit check.
                payAmt = Utils.ToDecimal(txtPay.Text);
                vip_infoParam vipinfo = m_vipInfo;
                vip_no = vipinfo.vip_no;

                decimal needpay_amt = 0;
                if (m_totParam != null && m_totParam.needpay_amt > 0)
                    needpay_amt = Convert.ToDecimal(m_totParam.needpay_amt);

                // Example: credit_amt 500 and needpay_amt 400 leave 100. A payment of 150 fails
                // the second test, while a debt of 600 would fail the first. A credit_amt of 0 or
                // less skips both tests.
                if (vipinfo.credit_amt <= 0)//无限制
                {
                }
                else
                {
                    if (vipinfo.credit_amt - needpay_amt < 0)
                    {
                        string msg = "会员可挂账余额不足，\r\n已欠款：" + needpay_amt.ToString() + "\r\n挂账信用额度：" + Utils.ToStringEx(Utils.ToDecimal(vipinfo.credit_amt));
                        MessageBoxEx.Show(this, msg);
                        return;
                    }
                    else if (vipinfo.credit_amt - needpay_amt < payAmt)
                    {
                        lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                        string msg = "会员可挂账余额不足本次付款，\r\n会员挂账金额为：" + (Utils.ToDecimal(payAmt)).ToString() + "\r\n可用挂账余额为：" + (vipinfo.credit_amt - needpay_amt).ToString();
                        MessageBoxEx.Show(this, msg);
                        return;
                    }
                }
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }
        #region 会员挂账

        #region 事件函数

        /// <summary>
        /// 获取会员卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVipQuery_Click(object sender, EventArgs e)
        {
            // An empty box opens FrmVipQuery, whose result comes back through
            // frm_EventResultVipInfo; otherwise the typed text is looked up directly.
            string vip_no = txtbarcode.Text.Trim();
            if (string.IsNullOrEmpty(vip_no))
            {
                FrmVipQuery frm = new FrmVipQuery(true);
                frm.EventResultVipInfo += frm_EventResultVipInfo;
                frm.ShowDialog();
            }
            else
            {
                frm_EventResultVipInfo(vip_no);
            }
        }
        /// <summary>
        /// 显示输入键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonForImage1_Click(object sender, EventArgs e)
        {
            // All three key buttons toggle the same form named FrmNumKeyBoard. If any keyboard is
            // open, a click closes it instead of moving it to this button's text box.
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
            }
            else
                ShowKeyBorard.ShowNum(this, txtVipPwd);
        }
        /// <summary>
        /// 显示输入键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonForImage2_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
            }
            else
                ShowKeyBorard.ShowNum(this, txtPay);
        }
        /// <summary>
        /// 回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtbarcode_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter behaves like the query button: an empty box opens the search dialog,
                // otherwise the text is looked up.
                if (e.KeyCode == Keys.Return)
                {
                    string vip_no = txtbarcode.Text.Trim();
                    if (string.IsNullOrEmpty(vip_no))
                    {
                        FrmVipQuery frm = new FrmVipQuery(true);
                        frm.EventResultVipInfo += frm_EventResultVipInfo;
                        frm.ShowDialog();
                    }
                    else
                    {
                        frm_EventResultVipInfo(vip_no);
                    }
                }
            }
            catch (Exception ee)
            {
                Log.WriteLog(typeof(FrmCmpyVipDebt), ee);
            }
        }
        /// <summary>
        /// 回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVipPwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
            }
        }

        /// <summary>
        /// 回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter moves on to the card box and selects its text, so the next scan or typing
                // replaces it.
                txtbarcode.Focus();
                txtbarcode.SelectAll();
            }
        }

        /// <summary>
        /// 金额数字输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtPay_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits '0' to '9', '.', backspace and '-' get through. A second '.' is blocked,
            // and '-' is blocked once the box has any text, so "12" then "." gives "12." and a
            // further "." is dropped.
            int key = Convert.ToInt32(e.KeyChar);
            if ((key >= 48 && key <= 57) || (key == 46 || key == 8 || key == 45))
            {
            }
            else
            {
                e.Handled = true;
            }
            if (key == 46 && txtPay.Text.IndexOf(".") > -1)
                e.Handled = true;
            if (key == 45 && !string.IsNullOrWhiteSpace(txtPay.Text))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        #endregion

        #region 公共函数
        /// <summary>
        /// Closes the wait form on the UI thread, going through this form's Invoke when called from
        /// another thread; exceptions are logged.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                if (frmwait.InvokeRequired)
                {
                    Invoke(new ThreadStart(() =>
                    {
                        if (frmwait != null)
                        {
                            frmwait.Close();
                        }
                    }));
                }
                else
                {
                    if (frmwait != null)
                    {
                        frmwait.Close();
                    }
                }
            }
            catch (Exception ee)
            {
                Log.WriteLog(typeof(FrmCmpyVipDebt), ee);
            }
        }
        #endregion

        /// <summary>
        /// Callback for both direct entry and the search dialog. It puts the number in the box,
        /// looks the member up, and refuses the member if the bill already has a member credit
        /// line.
        /// </summary>
        void frm_EventResultVipInfo(string vip_no)
        {
            txtbarcode.Text = vip_no;
            BizVipInfo bll = new BizVipInfo();
            try
            {
                vip_infoParam vip_info = GetVip_InfoParam(vip_no);
                // The check counts only when the lookup found a member; any existing "107" line
                // blocks the new one, and the box is cleared.
                if (CheckIsSameVip_No(Lstpos_pay, vip_info))
                {
                    MessageBoxEx.Show(this, "不能使用多个会员进行挂账，请重新选择！");
                    txtbarcode.Text = "";
                    return;
                }
                // m_vipInfo is overwritten only on a successful lookup. A failed lookup clears the
                // previous member and its debt summary.
                if (vip_info != null)
                {
                    m_vipInfo = vip_info;
                    m_totParam = null;
                    // Only a successful result with a non-null list is used, and only its first
                    // row becomes m_totParam; otherwise the labels are refreshed with no debt
                    // summary.
                    PageQueryResult<rp_vipdebt_totParam> vipDebt_tot = bizVipDebt.GetVipDebt_tot(SysParam.softId, m_vipInfo.vip_no);//获取会员欠款信息
                    if (vipDebt_tot.LstResult != null && vipDebt_tot.bResult)
                    {
                        List<rp_vipdebt_totParam> lst_rp_vipdebt_tot = vipDebt_tot.LstResult;
                        if (lst_rp_vipdebt_tot != null && lst_rp_vipdebt_tot.Count > 0)
                        {
                            m_totParam = lst_rp_vipdebt_tot[0];
                            RefreshVip_Info(m_vipInfo, lst_rp_vipdebt_tot[0]);
                        }
                        else
                        {
                            RefreshVip_Info(m_vipInfo, null);
                        }
                    }
                    else
                        RefreshVip_Info(m_vipInfo, null);
                }
                else
                {
                    m_vipInfo = null;
                    m_totParam = null;
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmCmpyVipDebt), ex);
            }
        }
        #region 私有函数

        /// <summary>
        /// Fills the member labels and sets vip_no. It then rewrites the card box with the member's
        /// vip_no, replacing whatever was typed to find the member.
        /// </summary>
        private void RefreshVip_Info(vip_infoParam vip_info, rp_vipdebt_totParam rp_vipdebt_tot)
        {

            vip_no = vip_info.vip_no;
            lblVipno.Text = vip_info.vip_no;
            lblVipName.Text = vip_info.vip_name;
            lblVipMobile.Text = vip_info.vip_mobile;
            if (vip_info.is_valid)
            {
                lbIs_Datevalid.ForeColor = Color.Black;
                lbIs_Datevalid.Text = "正常";
            }
            else
            {
                lbIs_Datevalid.ForeColor = Color.FromArgb(50, 79, 79);
                lbIs_Datevalid.Text = "过期";
            }
            // With no credit limit, both the limit and available labels show the unlimited text,
            // and only the debt is shown.
            if (vip_info.credit_amt <= 0)//0表示无限制
            {
                lblCredit_amt.Text = "不限制";
                lalCanUser.Text = "不限制";
                if (rp_vipdebt_tot != null)
                {
                    lblNeedPay_amt.Text = Convert.ToString(rp_vipdebt_tot.needpay_amt);
                }
                else
                {
                    lblNeedPay_amt.Text = "0.00";
                }
            }
            else
            {
                lblCredit_amt.Text = Convert.ToString(vip_info.credit_amt);
                if (rp_vipdebt_tot != null)
                {
                    // Available credit is credit_amt minus needpay_amt; for example, 1000 minus
                    // 300 shows 700.
                    lalCanUser.Text = Convert.ToString(vip_info.credit_amt - rp_vipdebt_tot.needpay_amt);
                    lblNeedPay_amt.Text = Convert.ToString(rp_vipdebt_tot.needpay_amt);
                }
                else
                {
                    lalCanUser.Text = Convert.ToString(vip_info.credit_amt);
                    lblNeedPay_amt.Text = "0.00";
                }
            }

            txtbarcode.Text = vip_info.vip_no;
        }


        /// <summary>
        /// Queries with querType "query", the given text and the current soft id, and returns the
        /// first match. An empty result shows a message and returns null, and an exception is
        /// logged and also returns null.
        /// </summary>
        private vip_infoParam GetVip_InfoParam(string vip_no)
        {
            vip_infoParam vip_info = new vip_infoParam();
            try
            {
                BizVipInfo bll = new BizVipInfo();
                vip_info.querType = "query";
                vip_info.querValue = vip_no;
                vip_info.softid = SysParam.softId;
                List<vip_infoParam> _lstvipinfo = bll.Select(vip_info).LstResult;
                if (_lstvipinfo == null || _lstvipinfo.Count <= 0)
                {
                    MessageBoxEx.Show(this, "查询无数据");
                    return null;
                }
                return _lstvipinfo[0];
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(FrmCmpyVipDebt), ex);
                return null;
            }
        }
        /// <summary>
        /// 会员挂账付款
        /// </summary>
        /// <returns></returns>
        private void Pay()
        {
            this.Cursor = Cursors.WaitCursor;
            // The existing debt is read before the thread starts and captured by it, so the
            // background check uses the summary present at that moment.
            decimal needpay_amt = 0;
            if (m_totParam != null && m_totParam.needpay_amt > 0)
                needpay_amt = Convert.ToDecimal(m_totParam.needpay_amt);

            try
            {
                payAmt = Utils.ToDecimal(txtPay.Text);
                switch (payWay)
                {
                    case "107"://会员挂帐

                        Thread thdPay = null;
                        frmwait = new FrmWait("");
                        // The worker closes the wait form and then checks the member and credit.
                        // It writes lblMsg through Invoke when called off the UI thread, or closes
                        // the form with OK when the credit is enough; finish is set on every path.
                        thdPay = new Thread(new ThreadStart(() =>
                        {
                            CloseWait(frmwait);
                            vip_infoParam vipinfo = m_vipInfo;
                            vip_no = vipinfo.vip_no;
                            if (vipinfo == null)
                            {
                                if (lblMsg.InvokeRequired)
                                {
                                    lblMsg.Invoke(new ThreadStart(() =>
                                    {
                                        lblMsg.Visible = true;
                                        lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                        lblMsg.Text = "会员号错误，请重新输入会员号";
                                        finish = true;
                                    }));
                                }
                                else
                                {
                                    lblMsg.Visible = true;
                                    lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                    lblMsg.Text = "会员号错误，请重新输入会员号";
                                    finish = true;
                                    return;
                                }
                            }
                            else
                            {
                                // Same test as the second credit check in btnSaveVipDebt_Click:
                                // only a positive credit_amt is enforced.
                                if (vipinfo.credit_amt > 0 && (vipinfo.credit_amt - needpay_amt) < payAmt)
                                {
                                    if (lblMsg.InvokeRequired)
                                    {
                                        lblMsg.Invoke(new ThreadStart(() =>
                                        {
                                            lblMsg.Visible = true;
                                            lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                            lblMsg.Text = "会员可挂账余额不足本次付款，会员挂账金额为：" + Utils.ToDecimal(payAmt).ToString() + "\r\n可用挂账余额为：" + (vipinfo.credit_amt - needpay_amt).ToString();
                                            finish = true;
                                        }));
                                    }
                                    else
                                    {
                                        lblMsg.Visible = true;
                                        lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                        lblMsg.Text = "会员可挂账余额不足本次付款，会员挂账金额为：" + Utils.ToDecimal(payAmt).ToString() + "\r\n可用挂账余额为：" + (vipinfo.credit_amt - needpay_amt).ToString();
                                        finish = true;
                                        return;
                                    }
                                }
                                else
                                {
                                    DialogResult = System.Windows.Forms.DialogResult.OK;
                                    Close();
                                }
                            }
                            finish = true;
                        }));
                        thdPay.IsBackground = true;
                        thdPay.Start();

                        // ShowDialog blocks here until the worker's CloseWait call closes the wait
                        // form.
                        if (frmwait != null)
                        {
                            frmwait.ShowDialog();
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCmpyVipDebt), ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 检查一个账单里面是否已包含会员挂账
        /// </summary>
        /// <param name="LstpayDetail"></param>
        /// <returns></returns>
        private bool CheckIsSameVip_No(List<pos_pay> LstpayDetail, vip_infoParam vipInfo)
        {
            // Returns true when a member was found and any line has pay_way "107", whichever
            // member that line belongs to.
            if (LstpayDetail == null || LstpayDetail.Count < 0)
                return false;
            if (vipInfo == null)
                return false;
            foreach (pos_pay pay in LstpayDetail)
            {
                if (pay.pay_way == "107")
                {
                    return true;
                }

            }
            return false;
        }
        /// <summary>
        /// Called at Load so the placeholder label texts set at design time are blank until a
        /// member is looked up.
        /// </summary>
        private void ClerVipInfo()
        {
            lblVipno.Text = "";
            lblVipName.Text = "";
            lblVipMobile.Text = "";
            lbIs_Datevalid.Text = "";
            lblCredit_amt.Text = "";
            lalCanUser.Text = "";
            lblNeedPay_amt.Text = "";
            lbIs_Datevalid.Text = "";
        }
        #endregion
        /// <summary>
        /// Same keyboard toggle, aimed at the card number box.
        /// </summary>
        private void buttonForImage3_Click(object sender, EventArgs e)
        {
            if (Application.OpenForms["FrmNumKeyBoard"] != null)
            {
                Application.OpenForms["FrmNumKeyBoard"].Close();
            }
            else
                ShowKeyBorard.ShowNum(this, txtbarcode);
        }
        #endregion



    }
}
