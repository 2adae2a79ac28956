/*
 * A lookup dialog: it finds a member by the typed number or phone, shows their details and hands
 * the chosen member back through GiveVipinfo. A caller may set GiveVipinfo before showing the
 * form, and on load InitData shows it. InitData clears any record whose is_spare is not "1". A
 * query calls BizVipInfo.Select on a background task while a modal wait form holds the UI thread.
 * Results come back through Invoke: one match loads at once, and several matches open FrmSelVipNo
 * so the user can pick one. Confirming closes with OK and keeps GiveVipinfo; cancelling clears it
 * and closes with Cancel.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MILELOR.Cloud.POS.Pub
{
    public class FrmQueryGiveVip : FrmBaseNew
    {
        ControlEx.PanelLineEx panelLineEx1;
        ControlEx.PanelLineEx panelLineEx3;
        ControlEx.PanelLineEx panelLineEx2;
        ControlEx.LabelEx lblVipQuery;
        ControlEx.TextBoxEx txtQuery;
        ControlEx.Bntex btnkeybroadQuery;
        ControlEx.PanelLineEx panelLineEx4;
        ControlEx.Bntex btnQuery;
        Label lblVipPhone;
        Label label6;
        Label lblSex;
        Label label8;
        Label lblVipName;
        Label label3;
        Label lblVipNo;
        Label label4;
        MILELOR.Cloud.POS.ControlEx.Bntex btnSave;
        MILELOR.Cloud.POS.ControlEx.Bntex btnCancelVip;
        Label lblVipIntegral;
        Label label7;
        Label lblVipSpareAmt;
        Label label2;
        /// <summary>
        /// Holds the state shared by the caller, InitData and the query. Assignments in this class
        /// replace the whole record instead of editing its fields, so the caller reads whatever
        /// record was set last.
        /// </summary>
        public vip_infoResult GiveVipinfo = new vip_infoResult();
        private System.ComponentModel.IContainer components = null;
        public FrmQueryGiveVip()
        {
            InitializeComponent();
        }
        private void FrmQueryGiveVip_Load(object sender, EventArgs e)
        {
            InitData();
        }
        /// <summary>
        /// 初始化数据 如果有会员信息 就填充
        /// </summary>
        void InitData()
        {
            try
            {
                Title = "会员查询";
                // Runs on load and again after each query, so a searched member is checked too. If
                // the member number is present but is_spare is not "1", a warning shows and the
                // record is replaced with an empty one. The else branch below then blanks every
                // label.
                if (!string.IsNullOrWhiteSpace(GiveVipinfo?.vip_no) && GiveVipinfo.is_spare != "1")
                {
                    MessageBoxEx.Show("此会员不支持储值！", "", false);
                    GiveVipinfo = new MILELOR.Cloud.POS.Model.vip_infoResult();
                }
                if (!string.IsNullOrWhiteSpace(GiveVipinfo?.vip_no))
                {
                    this.txtQuery.Text = GiveVipinfo.vip_no;
                    this.lblVipNo.Text = GiveVipinfo.vip_no;
                    this.lblVipName.Text = GiveVipinfo.vip_name;
                    // Any value other than "1", including null or empty, shows 女.
                    this.lblSex.Text = GiveVipinfo.vip_sex == "1" ? "男" : "女";

                    // The mobile number is preferred, and the fixed-line number is shown only when
                    // the mobile is blank.
                    this.lblVipPhone.Text = string.IsNullOrWhiteSpace(GiveVipinfo.vip_mobile) ? GiveVipinfo.vip_tel : GiveVipinfo.vip_mobile;
                    // Two decimals are shown, so a stored 12.5 displays as "12.50".
                    this.lblVipSpareAmt.Text = Utility.Utils.ToDecimal(GiveVipinfo.spare_amt).ToString("0.00");
                    this.lblVipIntegral.Text = Utility.Utils.ToDecimal(GiveVipinfo.vip_integral).ToString("0.00");

                }
                else
                {
                    this.lblVipNo.Text = "";
                    this.lblVipName.Text = "";
                    this.lblSex.Text = "";
                    this.lblVipPhone.Text = "";
                    this.lblVipSpareAmt.Text = "";
                    this.lblVipIntegral.Text = "";
                }

                // Focus and full selection mean the next typed or scanned value replaces the old
                // query text.
                this.txtQuery.Focus();
                this.txtQuery.SelectAll();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// The shortcuts call the button handlers with null arguments, which those handlers never
        /// read. Escape is caught but does nothing here.
        /// </summary>
        private void FrmQueryGiveVip_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2://确定
                    btnSave_Click(null, null);
                    break;
                case Keys.F3://取消会员
                    btnCancelVip_Click(null, null);
                    break;
                case Keys.F4://查询
                    QueryVipInfo();
                    break;
                case Keys.Escape:
                    break;
            }
        }
        private void btnkeybroadQuery_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(txtQuery);
        }
        /// <summary>
        /// 键盘弹出小键盘面板
        /// </summary>
        private void ShowNumKeyBorard(System.Windows.Forms.TextBox txtbox)
        {
            // The form is looked up by name among open forms, so only one numeric keyboard opens
            // at a time.
            if (Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                ControlEx.FrmNumKeyBoard t = new ControlEx.FrmNumKeyBoard(txtbox);
                t.Show(this);
            }
        }
        private void btnQuery_Click(object sender, EventArgs e)
        {
            QueryVipInfo();
        }
        private void btnSave_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
        private void btnCancelVip_Click(object sender, EventArgs e)
        {
            // The record is reset before closing, so a caller reading GiveVipinfo after Cancel
            // gets an empty record.
            GiveVipinfo = new MILELOR.Cloud.POS.Model.vip_infoResult();
            DialogResult = DialogResult.Cancel;
            Close();
        }
        private void txtQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                QueryVipInfo();
            }
        }
        //在线查询会员
        void QueryVipInfo()
        {
            try
            {
                // Blank or whitespace-only input stops here, before any wait form or task is
                // created.
                if (string.IsNullOrWhiteSpace(txtQuery.Text))
                {
                    MessageBoxEx.Show("请输入会员号或手机号！", "", false);
                    return;
                }
                MILELOR.Cloud.POS.Model.SechParam param = new MILELOR.Cloud.POS.Model.SechParam();
                // The query type stays "vip_no" whether a member number or a phone number was
                // typed.
                param.querType = "vip_no";
                param.querValue = txtQuery.Text.Trim();
                param.isAllowLastSearch = true;
                // The wait form must exist before the task starts, because the task closes it
                // through CloseWait while the ShowDialog call below blocks the UI thread.
                frmwait = new FrmWait("加载中，请稍等...");
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    MILELOR.Utility.Log.WriteDebug("开始在线查询会员");
                    // This runs on a thread-pool thread, so every control access after it goes
                    // through Invoke.
                    MILELOR.Cloud.POS.Model.Result res = bizVipinfo.Select(param);
                    MILELOR.Utility.Log.WriteDebug("在线查询会员结束");
                    CloseWait(frmwait);
                    if (res.bResult && res.oResult != null)
                    {
                        MILELOR.Utility.Log.WriteDebug("在线查询完成，解析会员信息");
                        // oResult is turned into a string first and then parsed as a JSON list of
                        // member records.
                        List<vip_infoResult> list = MILELOR.Utility.JsonHelp.ToObject<List<vip_infoResult>>(MILELOR.Utility.Utils.ToStringEx(res.oResult));
                        if (list != null && list.Count > 0)
                        {
                            if (list.Count == 1)
                            {
                                // A single match is stored and then shown through InitData on the
                                // UI thread, which also applies the is_spare check.
                                GiveVipinfo = list[0];
                                this.Invoke(new System.Threading.ThreadStart(() => { InitData(); }));
                            }
                            else if (list.Count > 1)
                            {
                                if (this.InvokeRequired)
                                {
                                    this.Invoke(new System.Threading.ThreadStart(() =>
                                    {
                                        FrmSelVipNo frm = new FrmSelVipNo(list);
                                        Point p = this.Location;
                                        // Integer division centres the picker on this form. For
                                        // example, with a form width of 487 and a picker width of
                                        // 300, the offset is 243 - 150 = 93 pixels.
                                        p.X = p.X + (this.Width / 2 - frm.Width / 2);
                                        p.Y = p.Y + (this.Height / 2 - frm.Height / 2);
                                        frm.Location = p;
                                        frm.StartPosition = FormStartPosition.Manual;
                                        DialogResult dr = frm.ShowDialog();
                                        if (dr == DialogResult.OK)
                                        {
                                            // selListIndex indexes the same list that was passed
                                            // to the picker, so the chosen record comes straight
                                            // from it.
                                            GiveVipinfo = list[frm.selListIndex];
                                            this.InitData();
                                        }
                                        // The picker is disposed whether the user confirmed or
                                        // cancelled.
                                        frm.Dispose();
                                    }));
                                }
                                else
                                {
                                    FrmSelVipNo frm = new FrmSelVipNo(list);
                                    Point p = this.Location;
                                    p.X = p.X + (this.Width / 2 - frm.Width / 2);
                                    p.Y = p.Y + (this.Height / 2 - frm.Height / 2);
                                    frm.Location = p;
                                    frm.StartPosition = FormStartPosition.Manual;
                                    DialogResult dr = frm.ShowDialog();
                                    if (dr == DialogResult.OK)
                                    {
                                        GiveVipinfo = list[frm.selListIndex];
                                        this.InitData();
                                    }
                                    frm.Dispose();
                                }
                            }
                        }
                        else
                        {
                            // A null or empty parsed list counts as no member found, and the query
                            // box is cleared.
                            this.Invoke(new System.Threading.ThreadStart(() =>
                            {
                                MessageBoxEx.Show(this, "没有此会员信息", "", false);
                                this.txtQuery.Text = "";
                            }));
                        }
                    }
                    else if (res.bResult)
                    {
                        this.Invoke(new System.Threading.ThreadStart(() =>
                        {
                            MessageBoxEx.Show(this, "没有此会员信息", "", false);
                            this.txtQuery.Text = "";
                        }));
                    }
                    else
                    {
                        this.Invoke(new System.Threading.ThreadStart(() =>
                        {
                            MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + res.errMsg, false);
                            this.txtQuery.Text = "";
                        }));
                    }
                }).ContinueWith(t =>
                {
                    MILELOR.Utility.Log.WriteLog(typeof(FrmQueryGiveVip), t.Exception);
                    CloseWait(frmwait);
                    this.BeginInvoke(new System.Threading.ThreadStart(() => { MessageBoxEx.Show(this, "查询会员失败,可能服务器查询失败！", "错误代码:" + t.Exception.GetBaseException().Message, false); }));
                }, System.Threading.Tasks.TaskContinuationOptions.OnlyOnFaulted);
                // Blocks here with a modal loop until CloseWait runs from the task or the fault
                // handler; the form is then disposed.
                frmwait.ShowDialog();
                frmwait.Dispose();
            }
            catch (Exception)
            {
            }
        }
        MILELOR.Cloud.POS.ControlEx.FrmWait frmwait = null;
        MILELOR.Cloud.POS.BLL.BizVipInfo bizVipinfo = new BizVipInfo();
        /// <summary>
        /// The parameter hides the field of the same name. Any exception from FormClose is logged
        /// and swallowed, so closing the wait form never interrupts the result handling after it.
        /// </summary>
        public void CloseWait(MILELOR.Cloud.POS.ControlEx.FrmWait frmwait)
        {
            try
            {
                if (frmwait != null)
                    frmwait.FormClose();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmVipInfo), ex);
            }
        }
        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            // lblVipQuery sits over the text box as placeholder text and shows only while the box
            // is empty.
            if (string.IsNullOrEmpty(txtQuery.Text))
                lblVipQuery.Visible = true;
            else
                lblVipQuery.Visible = false;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// The labels that display member values carry design-time text here, which InitData
        /// replaces on load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQueryGiveVip));
            this.panelLineEx1 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.panelLineEx4 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.lblVipIntegral = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblVipSpareAmt = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblVipPhone = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblSex = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblVipNo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panelLineEx3 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.btnQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblVipQuery = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.txtQuery = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.btnkeybroadQuery = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLineEx2 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.btnSave = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnCancelVip = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.panelLineEx1.SuspendLayout();
            this.panelLineEx4.SuspendLayout();
            this.panelLineEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).BeginInit();
            this.panelLineEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelVip)).BeginInit();
            this.SuspendLayout();
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            this.panelLineEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLineEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLineEx1.Controls.Add(this.panelLineEx4);
            this.panelLineEx1.Controls.Add(this.panelLineEx3);
            this.panelLineEx1.Controls.Add(this.panelLineEx2);
            this.panelLineEx1.CornerRadius = 8;
            this.panelLineEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLineEx1.DockStyleBottom = false;
            this.panelLineEx1.DockStyleLeft = false;
            this.panelLineEx1.DockStyleRight = false;
            this.panelLineEx1.DockStyleTop = false;
            this.panelLineEx1.GotColor = System.Drawing.Color.Transparent;
            this.panelLineEx1.Grp = 1;
            this.panelLineEx1.Location = new System.Drawing.Point(2, 52);
            this.panelLineEx1.LostColor = System.Drawing.Color.Transparent;
            this.panelLineEx1.Name = "panelLineEx1";
            this.panelLineEx1.Size = new System.Drawing.Size(483, 424);
            this.panelLineEx1.TabIndex = 1;
            this.panelLineEx4.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLineEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLineEx4.Controls.Add(this.lblVipIntegral);
            this.panelLineEx4.Controls.Add(this.label7);
            this.panelLineEx4.Controls.Add(this.lblVipSpareAmt);
            this.panelLineEx4.Controls.Add(this.label2);
            this.panelLineEx4.Controls.Add(this.lblVipPhone);
            this.panelLineEx4.Controls.Add(this.label6);
            this.panelLineEx4.Controls.Add(this.lblSex);
            this.panelLineEx4.Controls.Add(this.label8);
            this.panelLineEx4.Controls.Add(this.lblVipName);
            this.panelLineEx4.Controls.Add(this.label3);
            this.panelLineEx4.Controls.Add(this.lblVipNo);
            this.panelLineEx4.Controls.Add(this.label4);
            this.panelLineEx4.CornerRadius = 8;
            this.panelLineEx4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLineEx4.DockStyleBottom = false;
            this.panelLineEx4.DockStyleLeft = false;
            this.panelLineEx4.DockStyleRight = false;
            this.panelLineEx4.DockStyleTop = true;
            this.panelLineEx4.GotColor = System.Drawing.Color.Transparent;
            this.panelLineEx4.Grp = 1;
            this.panelLineEx4.Location = new System.Drawing.Point(0, 75);
            this.panelLineEx4.LostColor = System.Drawing.Color.Transparent;
            this.panelLineEx4.Name = "panelLineEx4";
            this.panelLineEx4.Size = new System.Drawing.Size(483, 241);
            this.panelLineEx4.TabIndex = 4;
            this.lblVipIntegral.AutoSize = true;
            this.lblVipIntegral.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipIntegral.ForeColor = System.Drawing.Color.Black;
            this.lblVipIntegral.Location = new System.Drawing.Point(334, 92);
            this.lblVipIntegral.Name = "lblVipIntegral";
            this.lblVipIntegral.Size = new System.Drawing.Size(79, 20);
            this.lblVipIntegral.TabIndex = 13;
            this.lblVipIntegral.Text = "会员编号：";
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(260, 92);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(79, 20);
            this.label7.TabIndex = 12;
            this.label7.Text = "会员积分：";
            this.lblVipSpareAmt.AutoSize = true;
            this.lblVipSpareAmt.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipSpareAmt.ForeColor = System.Drawing.Color.Black;
            this.lblVipSpareAmt.Location = new System.Drawing.Point(114, 92);
            this.lblVipSpareAmt.Name = "lblVipSpareAmt";
            this.lblVipSpareAmt.Size = new System.Drawing.Size(79, 20);
            this.lblVipSpareAmt.TabIndex = 11;
            this.lblVipSpareAmt.Text = "会员编号：";
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(40, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 20);
            this.label2.TabIndex = 10;
            this.label2.Text = "会员余额：";
            this.lblVipPhone.AutoSize = true;
            this.lblVipPhone.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipPhone.ForeColor = System.Drawing.Color.Black;
            this.lblVipPhone.Location = new System.Drawing.Point(334, 57);
            this.lblVipPhone.Name = "lblVipPhone";
            this.lblVipPhone.Size = new System.Drawing.Size(79, 20);
            this.lblVipPhone.TabIndex = 9;
            this.lblVipPhone.Text = "会员编号：";
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(260, 57);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(79, 20);
            this.label6.TabIndex = 8;
            this.label6.Text = "会员手机：";
            this.lblSex.AutoSize = true;
            this.lblSex.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblSex.ForeColor = System.Drawing.Color.Black;
            this.lblSex.Location = new System.Drawing.Point(114, 57);
            this.lblSex.Name = "lblSex";
            this.lblSex.Size = new System.Drawing.Size(79, 20);
            this.lblSex.TabIndex = 7;
            this.lblSex.Text = "会员编号：";
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(40, 57);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(79, 20);
            this.label8.TabIndex = 6;
            this.label8.Text = "会员性别：";
            this.lblVipName.AutoSize = true;
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipName.ForeColor = System.Drawing.Color.Black;
            this.lblVipName.Location = new System.Drawing.Point(334, 23);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(79, 20);
            this.lblVipName.TabIndex = 5;
            this.lblVipName.Text = "会员编号：";
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(260, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "会员姓名：";
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipNo.ForeColor = System.Drawing.Color.Black;
            this.lblVipNo.Location = new System.Drawing.Point(114, 23);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(79, 20);
            this.lblVipNo.TabIndex = 3;
            this.lblVipNo.Text = "会员编号：";
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(40, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(79, 20);
            this.label4.TabIndex = 2;
            this.label4.Text = "会员编号：";
            this.panelLineEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLineEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLineEx3.Controls.Add(this.btnQuery);
            this.panelLineEx3.Controls.Add(this.lblVipQuery);
            this.panelLineEx3.Controls.Add(this.txtQuery);
            this.panelLineEx3.Controls.Add(this.btnkeybroadQuery);
            this.panelLineEx3.CornerRadius = 8;
            this.panelLineEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLineEx3.DockStyleBottom = false;
            this.panelLineEx3.DockStyleLeft = false;
            this.panelLineEx3.DockStyleRight = false;
            this.panelLineEx3.DockStyleTop = false;
            this.panelLineEx3.GotColor = System.Drawing.Color.Transparent;
            this.panelLineEx3.Grp = 1;
            this.panelLineEx3.Location = new System.Drawing.Point(0, 0);
            this.panelLineEx3.LostColor = System.Drawing.Color.Transparent;
            this.panelLineEx3.Name = "panelLineEx3";
            this.panelLineEx3.Size = new System.Drawing.Size(483, 75);
            this.panelLineEx3.TabIndex = 3;
            this.btnQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.BlueBtn;
            this.btnQuery.ButtonGotColor = System.Drawing.Color.FromArgb(255, 122, 122);
            this.btnQuery.ButtonLostColor = System.Drawing.Color.FromArgb(249, 79, 79);
            this.btnQuery.ButtonText = "查询[F4]";
            this.btnQuery.CornerRadius = 8;
            this.btnQuery.EnterColor = System.Drawing.Color.Green;
            this.btnQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnQuery.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnQuery.Grp = 2;
            this.btnQuery.HotKey = "";
            this.btnQuery.IsPay = "0";
            this.btnQuery.Location = new System.Drawing.Point(331, 13);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(71, 40);
            this.btnQuery.TabIndex = 9;
            this.btnQuery.TabStop = false;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            this.lblVipQuery.AutoSize = true;
            this.lblVipQuery.BackColor = System.Drawing.Color.White;
            this.lblVipQuery.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVipQuery.BorderSides = default(MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides);
            this.lblVipQuery.BorderSidesColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVipQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipQuery.BorderWidth = 1;
            this.lblVipQuery.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVipQuery.ForeColor = System.Drawing.Color.Gray;
            this.lblVipQuery.FunckeyHeight = 15;
            this.lblVipQuery.FuncKeyText = "";
            this.lblVipQuery.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblVipQuery.Location = new System.Drawing.Point(49, 20);
            this.lblVipQuery.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblVipQuery.Name = "lblVipQuery";
            this.lblVipQuery.Size = new System.Drawing.Size(170, 21);
            this.lblVipQuery.TabIndex = 8;
            this.lblVipQuery.Text = "请输入会员号或手机号";
            this.txtQuery.EnterToTab = false;
            this.txtQuery.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtQuery.HintText = "";
            this.txtQuery.Location = new System.Drawing.Point(44, 16);
            this.txtQuery.MaxLength = 50;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(205, 29);
            this.txtQuery.TabIndex = 6;
            this.txtQuery.TextHeight = 0;
            this.txtQuery.TextChanged += new System.EventHandler(this.txtQuery_TextChanged);
            this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            this.btnkeybroadQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnkeybroadQuery.BackgroundImage")));
            this.btnkeybroadQuery.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnkeybroadQuery.BorderColor = System.Drawing.Color.Transparent;
            this.btnkeybroadQuery.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnkeybroadQuery.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.BlueBtn;
            this.btnkeybroadQuery.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.btnkeybroadQuery.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.btnkeybroadQuery.ButtonText = null;
            this.btnkeybroadQuery.CornerRadius = 8;
            this.btnkeybroadQuery.EnterColor = System.Drawing.Color.Green;
            this.btnkeybroadQuery.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnkeybroadQuery.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnkeybroadQuery.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnkeybroadQuery.Grp = 2;
            this.btnkeybroadQuery.HotKey = "";
            this.btnkeybroadQuery.IsPay = "0";
            this.btnkeybroadQuery.Location = new System.Drawing.Point(253, 13);
            this.btnkeybroadQuery.Name = "btnkeybroadQuery";
            this.btnkeybroadQuery.Size = new System.Drawing.Size(46, 35);
            this.btnkeybroadQuery.TabIndex = 7;
            this.btnkeybroadQuery.TabStop = false;
            this.btnkeybroadQuery.Text = "键盘";
            this.btnkeybroadQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnkeybroadQuery.Click += new System.EventHandler(this.btnkeybroadQuery_Click);
            this.panelLineEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLineEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLineEx2.Controls.Add(this.btnSave);
            this.panelLineEx2.Controls.Add(this.btnCancelVip);
            this.panelLineEx2.CornerRadius = 8;
            this.panelLineEx2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelLineEx2.DockStyleBottom = false;
            this.panelLineEx2.DockStyleLeft = false;
            this.panelLineEx2.DockStyleRight = false;
            this.panelLineEx2.DockStyleTop = true;
            this.panelLineEx2.GotColor = System.Drawing.Color.Transparent;
            this.panelLineEx2.Grp = 1;
            this.panelLineEx2.Location = new System.Drawing.Point(0, 316);
            this.panelLineEx2.LostColor = System.Drawing.Color.Transparent;
            this.panelLineEx2.Name = "panelLineEx2";
            this.panelLineEx2.Size = new System.Drawing.Size(483, 108);
            this.panelLineEx2.TabIndex = 2;
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BorderColor = System.Drawing.Color.Transparent;
            this.btnSave.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSave.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.BlueBtn;
            this.btnSave.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
            this.btnSave.ButtonLostColor = System.Drawing.Color.FromArgb(21, 184, 199);
            this.btnSave.ButtonText = "确定[F2]";
            this.btnSave.CornerRadius = 8;
            this.btnSave.EnterColor = System.Drawing.Color.Green;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSave.ForeFont = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Grp = 2;
            this.btnSave.HotKey = "";
            this.btnSave.IsPay = "0";
            this.btnSave.Location = new System.Drawing.Point(137, 28);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 47);
            this.btnSave.TabIndex = 11;
            this.btnSave.TabStop = false;
            this.btnSave.Text = "保存(F10)";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnCancelVip.BorderColor = System.Drawing.Color.Transparent;
            this.btnCancelVip.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancelVip.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.BlueBtn;
            this.btnCancelVip.ButtonGotColor = System.Drawing.Color.FromArgb(204, 245, 2);
            this.btnCancelVip.ButtonLostColor = System.Drawing.Color.FromArgb(168, 202, 2);
            this.btnCancelVip.ButtonText = "取消会员[F3]";
            this.btnCancelVip.CornerRadius = 8;
            this.btnCancelVip.EnterColor = System.Drawing.Color.Green;
            this.btnCancelVip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancelVip.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancelVip.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancelVip.Grp = 2;
            this.btnCancelVip.HotKey = "";
            this.btnCancelVip.IsPay = "0";
            this.btnCancelVip.Location = new System.Drawing.Point(262, 28);
            this.btnCancelVip.Name = "btnCancelVip";
            this.btnCancelVip.Size = new System.Drawing.Size(72, 47);
            this.btnCancelVip.TabIndex = 12;
            this.btnCancelVip.TabStop = false;
            this.btnCancelVip.Text = "取消(Esc)";
            this.btnCancelVip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancelVip.Click += new System.EventHandler(this.btnCancelVip_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(487, 478);
            this.Controls.Add(this.panelLineEx1);
            this.Name = "FrmQueryGiveVip";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmQueryGiveVip";
            this.Load += new System.EventHandler(this.FrmQueryGiveVip_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmQueryGiveVip_KeyDown);
            this.Controls.SetChildIndex(this.panelLineEx1, 0);
            this.panelLineEx1.ResumeLayout(false);
            this.panelLineEx4.ResumeLayout(false);
            this.panelLineEx4.PerformLayout();
            this.panelLineEx3.ResumeLayout(false);
            this.panelLineEx3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnQuery)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnkeybroadQuery)).EndInit();
            this.panelLineEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancelVip)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
