/*
 * Shows a member's number, name and current points balance, and lets the cashier add or subtract a
 * positive points amount with the buttons or the F2/F5 keys. Each click checks practice mode and
 * the input, asks for confirmation, then runs OpIntegral on a background task that builds a flow
 * record and inserts it through BizVipFlow. NetResut then moves back to the UI thread to print a
 * slip if configured, report the outcome and close the form. devip_integral starts as the loaded
 * balance and grows by the signed amount after a successful insert.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.ControlEx;
using System.Threading.Tasks;
using MILELOR.Food.POS.Base;
using MILELOR.Utility;
using System.Threading;

namespace MILELOR.Food.POS
{
    public class FrmVipIntegral : FormBase
    {
        /// <summary>
        /// Member passed to the constructor; only Load reads it, to fill the labels and the
        /// starting balance.
        /// </summary>
        vip_infoParam vipInfo;
        BizVipFlow biz = new BizVipFlow();
        /// <summary>
        /// Balance shown at load; it is printed as the old balance and then updated by the signed
        /// change on success.
        /// </summary>
        public Decimal devip_integral = 0;
        /// <summary>
        /// Handle of the on-screen text keyboard, kept so FormClosing can close it.
        /// </summary>
        Form keyFrom;

        private ButtonEx btnSub;
        private ButtonEx btnexEse;
        private ButtonEx btnAdd;
        private TextBoxEx txtRemark;
        private TextBoxEx txtIntegral;
        private Label label5;
        private Label label7;
        private LabelEx lblIntegral;
        private LabelEx lblVipName;
        private LabelEx lblVipNo;
        private LabelEx labelEx3;
        private LabelEx labelEx2;
        private LabelEx labelEx1;
        private ButtonForImage btnKeyboard;
        private ButtonForImage btnKeyboard1;
        private IContainer components = null;

        public FrmVipIntegral(vip_infoParam _vipInfo)
        {
            InitializeComponent();
            vipInfo = _vipInfo;
        }

        private void FrmVipIntegral_Load(object sender, EventArgs e)
        {
            lblVipNo.Text = vipInfo.vip_no;
            lblVipName.Text = vipInfo.vip_name;
            devip_integral =vipInfo.vip_integral.Value;
            lblIntegral.Text = vipInfo.vip_integral.Value.ToString("0.0");
        }

        

        private void btnAdd_Click(object sender, EventArgs e)
        {
            Decimal vip_integral = MILELOR.Utility.Utils.ToDecimal(txtIntegral.Text);
            string vipno = lblVipNo.Text;
            string oper_type = "10";

            string strRemark = txtRemark.Text;
            // Practice mode stops the operation before any prompt, even for invalid amounts.
            if (SysParam.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                return;
            }

            if (vip_integral > 0)
            {
                DialogResult drt = MessageBoxEx.ShowQuestion(string.Format("您确定给会员{0} 加 {1}积分吗？", vipno, vip_integral));
                if (drt == DialogResult.OK)
                {
                    // Control values were copied into locals above, so the worker thread never
                    // reads the text boxes or labels itself.
                    Task task = new Task(() =>
                        {
                            this.OpIntegral(vipno, vip_integral, oper_type, strRemark);
                        });
                    task.Start();
                    // The log entry is written as soon as the task starts, without waiting for the
                    // insert's result.
                    var logBill = new pos_log { oper_type = Utils.ToStringEx(LogType.Addintegral), 
                        oper_txt = string.Format("会员编号：{0}，积分加：+{1}", vipno, vip_integral) };
                    BizLog.AddOperLog(logBill);
                }
            }
            else
            {
                MessageBoxEx.Show(this, "积分输入范围>0");
                txtIntegral.SelectAll();
            }
        }

        private void btnSub_Click(object sender, EventArgs e)
        {
            Decimal vip_integral = MILELOR.Utility.Utils.ToDecimal(txtIntegral.Text);
            // The balance is parsed back from the label, which Load formatted as "0.0", so 12.34
            // points comes back as 12.3.
            Decimal dsubvip_integral = MILELOR.Utility.Utils.ToDecimal(lblIntegral.Text);
            string vipno = lblVipNo.Text;
            string oper_type = "20";
            string strRemark = txtRemark.Text;

            if (SysParam.IsExercisePay)
            {
                MessageBoxEx.Show(this, "练习模式，不允许操作！");
                return;
            }

            if (vip_integral > 0)
            {
                DialogResult drt = MessageBoxEx.ShowQuestion(string.Format("您确定给会员{0} 减 {1}积分吗？", vipno, vip_integral));
                if (drt == DialogResult.OK)
                {
                    // This check runs only after confirmation: with a balance of 12.5 and an input
                    // of 20, the message is shown and nothing is sent.
                    if (vip_integral > dsubvip_integral)
                    {
                        MessageBoxEx.Show(string.Format("会员剩余积分为{0}，不能减{1}积分", dsubvip_integral, vip_integral));
                        return;
                    }

                    Task task = new Task(() =>
                    {
                        // The amount is negated here, so OpIntegral always receives a signed
                        // change (5 becomes -5).
                        this.OpIntegral(vipno, -vip_integral, oper_type, strRemark);
                    });
                    task.Start();
                    var logBill = new pos_log { oper_type = Utils.ToStringEx(LogType.Subintegral), oper_txt = string.Format("会员编号：{0}，积分减：-{1}", vipno, vip_integral) };
                    BizLog.AddOperLog(logBill);
                }
            }
            else
            {
                MessageBoxEx.Show(this, "积分输入范围>0");
                txtIntegral.SelectAll();
            }
        }

        /// <summary>
        /// Runs on the worker task and builds the flow record from the shop, terminal and operator
        /// settings plus the signed amount.
        /// </summary>
        public void OpIntegral(string vipno, Decimal vip_integral, string oper_type, string strRemark)
        {
            BizResult ret = null;
            try
            {
                Thread.Sleep(50);
                vip_flowParam param = new vip_flowParam();
                param.softid = SysParam.softId; 
                param.vip_no = vipno;            //会员卡号
                param.branch_no = SysParam.BranchNo;  //门店编号
                param.jh_no = SysParam.Jh;     //机号
                param.oper_id = SysParam.operId;    //操作员
                param.oper_type = oper_type;     //异动类型:10积分充值,20积分扣减
                param.vip_integral = vip_integral;
                // Only points change, so the money fields are zero.
                param.vip_amt = 0;
                param.spare_cash = 0;
                param.oper_txt = string.Format("会员{0}积分加减{1},{2}", vipno, vip_integral, strRemark);
                ret = this.biz.Insert(param);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipIntegral), ex);
            }
            // NetResut is called even after an exception, but it does nothing when ret is null, so
            // the form stays open with no message.
            NetResut(ret, vip_integral);
        }
        private void NetResut(BizResult ret, Decimal vip_integral)
        {
            if (ret != null)
            {
                // Invoke runs the block on the UI thread, which it needs because the block reads
                // labels and shows dialogs, and the worker waits until it finishes.
                this.Invoke(new ThreadStart(
                    () =>
                    {
                        if (ret.bResult)
                        {
                            if (LocalConfig.IsPrintVIPIntegral)
                            {
                                BizPrint bPrint = new BizPrint();
                                // devip_integral still holds the balance from before this change,
                                // so the slip gets the old balance plus the signed change.
                                bPrint.PrintVIPIntegral(Utils.ToStringEx(lblVipNo.Text), Utils.ToStringEx(lblVipName.Text), devip_integral,
                                    vip_integral, Utils.ToStringEx(txtRemark.Text));
                            }
                            MessageBoxEx.Show(this, "加减积分成功！");

                            // For example, 100 with a change of -30 becomes 70.
                            this.devip_integral += vip_integral;
                        }
                        else
                        {
                            MessageBoxEx.Show(this, ret.errMsg);
                        }
                        // The form closes with OK whether the insert succeeded or failed.
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }));
            }
        }



        private void btnexEse_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtIntegral);
        }

        private void btnKeyboard1_Click(object sender, EventArgs e)
        {
            // Only the remark keyboard's handle is kept; the numeric keyboard's return value is
            // not stored.
            keyFrom = ShowKeyBorard.ShowKeyborad(this, txtRemark, 0, 0);
        }

        private void FrmVipIntegral_FormClosing(object sender, FormClosingEventArgs e)
        {
            ShowKeyBorard.CloseKeyBorad(keyFrom);
        }

        /// <summary>
        /// The shortcuts call the same click handlers, so they go through the same practice-mode,
        /// range and confirmation checks.
        /// </summary>
        private void FrmVipIntegral_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F2:
                    this.btnAdd_Click(sender, e);
                    break;
                case Keys.F5:
                    this.btnSub_Click(sender, e);
                    break;
                case Keys.Escape:
                    this.btnexEse_Click(sender, e);
                    break;
                default:
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls and wires the click, Load, FormClosing and KeyDown handlers;
        /// pnlTitle, btnClose and lblTitle are inherited from FormBase and only resized or retitled
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSub = new ButtonEx(this.components);
            this.btnexEse = new ButtonEx(this.components);
            this.btnAdd = new ButtonEx(this.components);
            this.txtRemark = new TextBoxEx(this.components);
            this.txtIntegral = new TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblIntegral = new LabelEx(this.components);
            this.lblVipName = new LabelEx(this.components);
            this.lblVipNo = new LabelEx(this.components);
            this.labelEx3 = new LabelEx(this.components);
            this.labelEx2 = new LabelEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.btnKeyboard = new ButtonForImage();
            this.btnKeyboard1 = new ButtonForImage();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSub)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(399, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(363, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "加减积分";
            // 
            // btnSub
            // 
            this.btnSub.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnSub.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnSub.BtnStyle = ButtonEx.ButtonStyle.Blue;
            this.btnSub.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnSub.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnSub.ButtonText = "减积分[F5]";
            this.btnSub.buttonValue = null;
            this.btnSub.CornerRadius = 8;
            this.btnSub.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSub.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnSub.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSub.Grp = 2;
            this.btnSub.Location = new System.Drawing.Point(148, 284);
            this.btnSub.Name = "btnSub";
            this.btnSub.Size = new System.Drawing.Size(105, 51);
            this.btnSub.TabIndex = 127;
            this.btnSub.TabStop = false;
            this.btnSub.Text = "落单";
            this.btnSub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSub.UseVisualStyleBackColor = false;
            this.btnSub.Click += new System.EventHandler(this.btnSub_Click);
            // 
            // btnexEse
            // 
            this.btnexEse.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnexEse.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnexEse.BtnStyle = ButtonEx.ButtonStyle.Yellow;
            this.btnexEse.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnexEse.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnexEse.ButtonText = "取消[Esc]";
            this.btnexEse.buttonValue = null;
            this.btnexEse.CornerRadius = 8;
            this.btnexEse.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnexEse.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnexEse.Grp = 2;
            this.btnexEse.Location = new System.Drawing.Point(270, 284);
            this.btnexEse.Name = "btnexEse";
            this.btnexEse.Size = new System.Drawing.Size(105, 51);
            this.btnexEse.TabIndex = 126;
            this.btnexEse.TabStop = false;
            this.btnexEse.Tag = "cancel";
            this.btnexEse.Text = "取消";
            this.btnexEse.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnexEse.UseVisualStyleBackColor = true;
            this.btnexEse.Click += new System.EventHandler(this.btnexEse_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnAdd.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnAdd.BtnStyle = ButtonEx.ButtonStyle.Orange;
            this.btnAdd.ButtonGotColor = System.Drawing.Color.FromArgb(252, 155, 101);
            this.btnAdd.ButtonLostColor = System.Drawing.Color.FromArgb(248, 123, 54);
            this.btnAdd.ButtonText = "加积分[F2]";
            this.btnAdd.buttonValue = null;
            this.btnAdd.CornerRadius = 8;
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnAdd.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.Grp = 2;
            this.btnAdd.Location = new System.Drawing.Point(26, 284);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(105, 51);
            this.btnAdd.TabIndex = 125;
            this.btnAdd.TabStop = false;
            this.btnAdd.Text = "落单";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // txtRemark
            // 
            this.txtRemark.EnterToTab = false;
            this.txtRemark.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtRemark.Location = new System.Drawing.Point(113, 197);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(227, 61);
            this.txtRemark.TabIndex = 124;
            // 
            // txtIntegral
            // 
            this.txtIntegral.EnterToTab = false;
            this.txtIntegral.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtIntegral.Location = new System.Drawing.Point(115, 158);
            this.txtIntegral.Name = "txtIntegral";
            this.txtIntegral.Size = new System.Drawing.Size(84, 29);
            this.txtIntegral.TabIndex = 123;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(49, 197);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 21);
            this.label5.TabIndex = 122;
            this.label5.Text = "备注：";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(19, 158);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(90, 21);
            this.label7.TabIndex = 121;
            this.label7.Text = "加减积分：";
            // 
            // lblIntegral
            // 
            this.lblIntegral.AutoSize = true;
            this.lblIntegral.BackColor = System.Drawing.Color.Transparent;
            this.lblIntegral.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblIntegral.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblIntegral.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblIntegral.ForeColor = System.Drawing.Color.Black;
            this.lblIntegral.Location = new System.Drawing.Point(112, 107);
            this.lblIntegral.Name = "lblIntegral";
            this.lblIntegral.Size = new System.Drawing.Size(87, 21);
            this.lblIntegral.TabIndex = 120;
            this.lblIntegral.Text = "lblIntegral";
            // 
            // lblVipName
            // 
            this.lblVipName.AutoSize = true;
            this.lblVipName.BackColor = System.Drawing.Color.Transparent;
            this.lblVipName.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVipName.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVipName.ForeColor = System.Drawing.Color.Black;
            this.lblVipName.Location = new System.Drawing.Point(276, 68);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(99, 21);
            this.lblVipName.TabIndex = 119;
            this.lblVipName.Text = "lblVipName";
            // 
            // lblVipNo
            // 
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.BackColor = System.Drawing.Color.Transparent;
            this.lblVipNo.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblVipNo.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblVipNo.ForeColor = System.Drawing.Color.Black;
            this.lblVipNo.Location = new System.Drawing.Point(110, 68);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(76, 21);
            this.lblVipNo.TabIndex = 118;
            this.lblVipNo.Text = "lblVipNo";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.ForeColor = System.Drawing.Color.Black;
            this.labelEx3.Location = new System.Drawing.Point(35, 107);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(74, 21);
            this.labelEx3.TabIndex = 117;
            this.labelEx3.Text = "原积分：";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.ForeColor = System.Drawing.Color.Black;
            this.labelEx2.Location = new System.Drawing.Point(216, 66);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(58, 21);
            this.labelEx2.TabIndex = 116;
            this.labelEx2.Text = "姓名：";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.Location = new System.Drawing.Point(35, 66);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(74, 21);
            this.labelEx1.TabIndex = 115;
            this.labelEx1.Text = "会员号：";
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyboard.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard.ButtonText = "";
            this.btnKeyboard.CornerRadius = 8;
            this.btnKeyboard.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.Grp = 1;
            this.btnKeyboard.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard.Location = new System.Drawing.Point(213, 151);
            this.btnKeyboard.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Size = new System.Drawing.Size(48, 38);
            this.btnKeyboard.TabIndex = 134;
            this.btnKeyboard.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyboard.Click += new System.EventHandler(this.btnKeyboard_Click);
            // 
            // btnKeyboard1
            // 
            this.btnKeyboard1.BackImage = global::MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyboard1.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyboard1.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard1.ButtonText = "";
            this.btnKeyboard1.CornerRadius = 8;
            this.btnKeyboard1.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyboard1.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyboard1.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyboard1.Grp = 1;
            this.btnKeyboard1.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard1.Location = new System.Drawing.Point(344, 200);
            this.btnKeyboard1.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyboard1.Name = "btnKeyboard1";
            this.btnKeyboard1.Size = new System.Drawing.Size(48, 38);
            this.btnKeyboard1.TabIndex = 135;
            this.btnKeyboard1.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyboard1.Click += new System.EventHandler(this.btnKeyboard1_Click);
            // 
            // FrmVipIntegral
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(403, 367);
            this.Controls.Add(this.btnKeyboard1);
            this.Controls.Add(this.btnKeyboard);
            this.Controls.Add(this.btnSub);
            this.Controls.Add(this.btnexEse);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtRemark);
            this.Controls.Add(this.txtIntegral);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblIntegral);
            this.Controls.Add(this.lblVipName);
            this.Controls.Add(this.lblVipNo);
            this.Controls.Add(this.labelEx3);
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.labelEx1);
            this.Name = "FrmVipIntegral";
            this.Text = "加减积分";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipIntegral_FormClosing);
            this.Load += new System.EventHandler(this.FrmVipIntegral_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipIntegral_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.labelEx1, 0);
            this.Controls.SetChildIndex(this.labelEx2, 0);
            this.Controls.SetChildIndex(this.labelEx3, 0);
            this.Controls.SetChildIndex(this.lblVipNo, 0);
            this.Controls.SetChildIndex(this.lblVipName, 0);
            this.Controls.SetChildIndex(this.lblIntegral, 0);
            this.Controls.SetChildIndex(this.label7, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.txtIntegral, 0);
            this.Controls.SetChildIndex(this.txtRemark, 0);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.btnexEse, 0);
            this.Controls.SetChildIndex(this.btnSub, 0);
            this.Controls.SetChildIndex(this.btnKeyboard, 0);
            this.Controls.SetChildIndex(this.btnKeyboard1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSub)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnexEse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
