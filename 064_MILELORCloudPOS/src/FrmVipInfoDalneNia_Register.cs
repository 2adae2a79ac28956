/*
 * A cashier dialog that registers a member by mobile number and SMS code. The number can be passed
 * in and prefilled at Load; F2 or its button asks bizDalneNiaApi to text a code. F1, its button or
 * Enter in the code box checks that both fields are filled, then calls Register. If the cashier
 * confirms, it looks up the member into the public vipInfoDalneNia field and closes with OK. Two
 * small buttons open an on-screen number pad for the boxes, and every close runs the keyboard
 * cleanup in FormClosing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;

namespace MILELOR.Cloud.POS
{
    public class FrmVipInfoDalneNia_Register : MILELOR.Cloud.POS.Pub.FrmBase
    {
        private Form keyFrom = null;
        private System.Windows.Forms.Label lblTitle;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtMobileCode;
        private System.Windows.Forms.Label label3;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnmobilecode;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtRecMoblieCode;
        private System.Windows.Forms.Label label10;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntClose;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnNew;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex1;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex2;
        private string UserMobile = string.Empty;
        /// <summary>
        /// One API instance serves the SMS, register and member lookup calls for the whole life of
        /// the form.
        /// </summary>
        private BizDalneNiaApi bizDalneNiaApi = new BizDalneNiaApi();

        /// <summary>
        /// Callers read this once the dialog returns; a successful lookup replaces the instance
        /// outright rather than filling it in.
        /// </summary>
        public MILELOR.Cloud.POS.Model.DalneNiaApiModel.VipInfoDalneNia vipInfoDalneNia = new Model.DalneNiaApiModel.VipInfoDalneNia();

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmVipInfoDalneNia_Register(string _userPhone = "")
        {
            InitializeComponent();
            // Stored only; the number reaches the textbox in the Load handler, so a caller's value
            // shows once the form opens.
            this.UserMobile = _userPhone;
        }

        private void FrmVipInfoDalneNia_Register_Load(object sender, EventArgs e)
        {
            this.txtMobileCode.Text = UserMobile;

            // With a prefilled number, focus jumps to the code box so only the code needs typing;
            // otherwise the number box gets focus first.
            if (!string.IsNullOrWhiteSpace(this.txtMobileCode.Text))
            {
                this.txtRecMoblieCode.Focus();
                this.txtRecMoblieCode.SelectAll();
            }
            else
            {
                this.txtMobileCode.Focus();
                this.txtMobileCode.SelectAll();
            }


        }



        private void btnmobilecode_Click(object sender, EventArgs e)
        {
            // The trimmed text overwrites UserMobile, so the field holds the number the last code
            // request used.
            this.UserMobile = this.txtMobileCode.Text.Trim();
            if (string.IsNullOrWhiteSpace(this.UserMobile))
            {
                MessageBoxEx.Show(this, "请先输入手机号。");
                return;
            }

            var resModel = bizDalneNiaApi.SendRegisterCodeSms(this.UserMobile);
            if (resModel.success)
            {
                MessageBoxEx.Show(this, "验证码发送成功。");
            }
            else
            {
                MessageBoxEx.Show(this, "发送验证码失败：" + resModel.msg);
            }
            return;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Registration reads the textbox again rather than UserMobile, so it submits
                // whatever number the box holds now.
                string MobileCode = this.txtMobileCode.Text.Trim();
                if (string.IsNullOrWhiteSpace(MobileCode))
                {
                    MessageBoxEx.Show(this, "手机号不得为空。");
                    return;
                }
                string recMoblieCode = this.txtRecMoblieCode.Text.Trim();
                if (string.IsNullOrWhiteSpace(recMoblieCode))
                {
                    MessageBoxEx.Show(this, "手机验证码不得为空。");
                    return;
                }

                var postDataModel = new MILELOR.Cloud.POS.Model.DalneNiaApiModel.RegisterVipRequest();
                postDataModel.userMobile = MobileCode;
                postDataModel.registerSmsCode = recMoblieCode;

                // The request carries only the number and the code; the API result's success flag
                // and msg drive the branches below.
                var resModel = bizDalneNiaApi.Register(postDataModel);

                if (resModel.success)
                {
                    if (MessageBoxEx.Show(this, "注册成功，是否直接使用？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Yes)
                    {
                        //获取会员信息
                        var resVipInfoModel = bizDalneNiaApi.GetVipMemo(postDataModel.userMobile);
                        // If the member lookup fails, vipInfoDalneNia keeps the empty instance created
                        // with the form, yet the dialog still closes with OK. Callers must not
                        // take OK as proof that member data arrived.
                        if (resVipInfoModel.success)
                        {
                            vipInfoDalneNia = resVipInfoModel.data;

                            DialogResult = System.Windows.Forms.DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            DialogResult = System.Windows.Forms.DialogResult.OK;
                            this.Close();
                        }
                    }
                }
                else
                {
                    // The form stays open on failure, so the cashier can fix the code or request a
                    // new one and retry.
                    MessageBoxEx.Show("注册失败：" + resModel.msg);
                    return;
                }


            }
            catch (Exception ex)
            {
                // Exceptions from any of the API calls land here: they are logged against this
                // form type and shown, and the dialog stays open.
                MILELOR.Utility.Log.WriteLog(typeof(FrmVipInfoDalneNia_Register), ex);
                MessageBox.Show("注册会员失败：" + ex.Message);
            }
        }


        private void bntex1_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(this.txtRecMoblieCode);
        }

        private void bntex2_Click(object sender, EventArgs e)
        {
            ShowNumKeyBorard(this.txtMobileCode);
        }

        private void bntClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        private void ShowNumKeyBorard(TextBox txtbox)
        {
            // The lookup by form name opens a pad only when none is open. A second tap, even for
            // the other box, does nothing until the open pad closes.
            if (Application.OpenForms["FrmNumKeyBoard"] == null)
            {
                MILELOR.Cloud.POS.ControlEx.FrmNumKeyBoard frmNumKeyBord = new MILELOR.Cloud.POS.ControlEx.FrmNumKeyBoard(txtbox);
                frmNumKeyBord.Show(this);
            }
        }

        /// <summary>
        /// 窗体关闭事件
        /// </summary>
        private void FrmVipInfoDalneNia_Register_FormClosing(object sender, FormClosingEventArgs e)
        {
            ControlEx.ShowKeyBorard.CloseKeyBorad(keyFrom);
            // Running here covers every way out: Esc, the cancel button and the close after a
            // successful registration.
            MILELOR.Cloud.POS.ControlEx.ShowKeyBorard.KillHandInput();
        }

        /// <summary>
        /// 键盘按下事件(绑定Esc键事件)
        /// </summary>  
        private void FrmVipInfoDalneNia_Register_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Escape))
            {
                MILELOR.Cloud.POS.ControlEx.ShowKeyBorard.KillHandInput();
                this.Close();
            }
            else if (e.KeyCode.Equals(Keys.F1))
            {
                // The KeyEventArgs is passed through as the click's EventArgs; the click handlers
                // don't read their arguments.
                btnNew_Click(sender, e);
            }
            else if (e.KeyCode.Equals(Keys.F2))
            {
                btnmobilecode_Click(sender, e);
            }

        }

        private void txtMobileCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                // Enter on a blank number does nothing, which keeps focus on the number box.
                if (!string.IsNullOrWhiteSpace(this.txtMobileCode.Text.Trim()))
                    this.txtRecMoblieCode.Focus();
            }
        }

        private void txtRecMoblieCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                // Both fields must be non-blank before Enter submits; btnNew_Click repeats the
                // same checks with messages when it runs from a click or F1.
                if (!string.IsNullOrWhiteSpace(this.txtMobileCode.Text.Trim())
                    && !string.IsNullOrWhiteSpace(this.txtRecMoblieCode.Text.Trim()))
                    btnNew_Click(sender, e);
            }
        }

        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Every mouse press on the title strip passes the form's window handle to
            // WindowsAPI.MoveForm.
            MILELOR.Utility.WindowsAPI.MoveForm(this.Handle);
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
        /// Designer-style setup; besides layout it wires the Load, KeyDown and FormClosing handlers
        /// and each button's Click, which the handlers above depend on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipInfoDalneNia_Register));
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtMobileCode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.btnmobilecode = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.txtRecMoblieCode = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.bntClose = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.btnNew = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex1 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntex2 = new MILELOR.Cloud.POS.ControlEx.Bntex();
            ((System.ComponentModel.ISupportInitialize)(this.btnmobilecode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(0, 154, 229);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(645, 41);
            this.lblTitle.TabIndex = 4;
            this.lblTitle.Text = "注册会员";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
            // 
            // txtMobileCode
            // 
            this.txtMobileCode.EnterToTab = false;
            this.txtMobileCode.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtMobileCode.ForeColor = System.Drawing.Color.FromArgb(106, 107, 107);
            this.txtMobileCode.HintText = "请输入手机号(必填)";
            this.txtMobileCode.Location = new System.Drawing.Point(147, 66);
            this.txtMobileCode.Name = "txtMobileCode";
            this.txtMobileCode.Size = new System.Drawing.Size(309, 34);
            this.txtMobileCode.TabIndex = 42;
            this.txtMobileCode.TextHeight = 0;
            this.txtMobileCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtMobileCode_KeyDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(106, 107, 107);
            this.label3.Location = new System.Drawing.Point(51, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 27);
            this.label3.TabIndex = 43;
            this.label3.Text = "手机号：";
            // 
            // btnmobilecode
            // 
            this.btnmobilecode.BorderColor = System.Drawing.Color.Transparent;
            this.btnmobilecode.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnmobilecode.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnmobilecode.ButtonGotColor = System.Drawing.Color.FromArgb(0, 154, 229);
            this.btnmobilecode.ButtonLostColor = System.Drawing.Color.FromArgb(0, 154, 229);
            this.btnmobilecode.ButtonText = "获取验证码(F2)";
            this.btnmobilecode.CardNo = null;
            this.btnmobilecode.CornerRadius = 8;
            this.btnmobilecode.EnterColor = System.Drawing.Color.Green;
            this.btnmobilecode.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnmobilecode.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnmobilecode.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnmobilecode.Grp = 2;
            this.btnmobilecode.HotKey = "";
            this.btnmobilecode.IsPay = "0";
            this.btnmobilecode.Location = new System.Drawing.Point(520, 62);
            this.btnmobilecode.Name = "btnmobilecode";
            this.btnmobilecode.Size = new System.Drawing.Size(108, 40);
            this.btnmobilecode.TabIndex = 56;
            this.btnmobilecode.TabStop = false;
            this.btnmobilecode.Text = "取消(Esc)";
            this.btnmobilecode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnmobilecode.Click += new System.EventHandler(this.btnmobilecode_Click);
            // 
            // txtRecMoblieCode
            // 
            this.txtRecMoblieCode.EnterToTab = false;
            this.txtRecMoblieCode.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRecMoblieCode.ForeColor = System.Drawing.Color.FromArgb(106, 107, 107);
            this.txtRecMoblieCode.HintText = "请输入验证码(必填)";
            this.txtRecMoblieCode.Location = new System.Drawing.Point(147, 118);
            this.txtRecMoblieCode.Name = "txtRecMoblieCode";
            this.txtRecMoblieCode.Size = new System.Drawing.Size(309, 34);
            this.txtRecMoblieCode.TabIndex = 54;
            this.txtRecMoblieCode.TextHeight = 0;
            this.txtRecMoblieCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRecMoblieCode_KeyDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 15F);
            this.label10.ForeColor = System.Drawing.Color.FromArgb(106, 107, 107);
            this.label10.Location = new System.Drawing.Point(11, 124);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(132, 27);
            this.label10.TabIndex = 55;
            this.label10.Text = "手机验证码：";
            // 
            // bntClose
            // 
            this.bntClose.BorderColor = System.Drawing.Color.Transparent;
            this.bntClose.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntClose.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bntClose.ButtonGotColor = System.Drawing.Color.FromArgb(235, 151, 68);
            this.bntClose.ButtonLostColor = System.Drawing.Color.FromArgb(235, 151, 68);
            this.bntClose.ButtonText = "取消(Esc)";
            this.bntClose.CardNo = null;
            this.bntClose.CornerRadius = 8;
            this.bntClose.EnterColor = System.Drawing.Color.Green;
            this.bntClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntClose.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntClose.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntClose.Grp = 2;
            this.bntClose.HotKey = "";
            this.bntClose.IsPay = "0";
            this.bntClose.Location = new System.Drawing.Point(529, 207);
            this.bntClose.Name = "bntClose";
            this.bntClose.Size = new System.Drawing.Size(100, 50);
            this.bntClose.TabIndex = 58;
            this.bntClose.TabStop = false;
            this.bntClose.Text = "取消(Esc)";
            this.bntClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntClose.Click += new System.EventHandler(this.bntClose_Click);
            // 
            // btnNew
            // 
            this.btnNew.BorderColor = System.Drawing.Color.Transparent;
            this.btnNew.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNew.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.btnNew.ButtonGotColor = System.Drawing.Color.FromArgb(51, 153, 255);
            this.btnNew.ButtonLostColor = System.Drawing.Color.FromArgb(0, 154, 229);
            this.btnNew.ButtonText = "注册(F1)";
            this.btnNew.CardNo = null;
            this.btnNew.CornerRadius = 8;
            this.btnNew.EnterColor = System.Drawing.Color.Green;
            this.btnNew.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNew.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNew.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNew.Grp = 2;
            this.btnNew.HotKey = "";
            this.btnNew.IsPay = "0";
            this.btnNew.Location = new System.Drawing.Point(404, 207);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(100, 50);
            this.btnNew.TabIndex = 57;
            this.btnNew.TabStop = false;
            this.btnNew.Text = "取消(Esc)";
            this.btnNew.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // bntex1
            // 
            this.bntex1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bntex1.BackgroundImage")));
            this.bntex1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bntex1.BorderColor = System.Drawing.Color.Transparent;
            this.bntex1.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex1.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bntex1.ButtonGotColor = System.Drawing.Color.Transparent;
            this.bntex1.ButtonLostColor = System.Drawing.Color.Transparent;
            this.bntex1.ButtonText = "";
            this.bntex1.CardNo = null;
            this.bntex1.CornerRadius = 8;
            this.bntex1.EnterColor = System.Drawing.Color.Green;
            this.bntex1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex1.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex1.Grp = 2;
            this.bntex1.HotKey = "";
            this.bntex1.IsPay = "0";
            this.bntex1.Location = new System.Drawing.Point(462, 116);
            this.bntex1.Name = "bntex1";
            this.bntex1.Size = new System.Drawing.Size(52, 39);
            this.bntex1.TabIndex = 59;
            this.bntex1.TabStop = false;
            this.bntex1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex1.Click += new System.EventHandler(this.bntex1_Click);
            // 
            // bntex2
            // 
            this.bntex2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bntex2.BackgroundImage")));
            this.bntex2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.bntex2.BorderColor = System.Drawing.Color.Transparent;
            this.bntex2.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntex2.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.RoundRect;
            this.bntex2.ButtonGotColor = System.Drawing.Color.Transparent;
            this.bntex2.ButtonLostColor = System.Drawing.Color.Transparent;
            this.bntex2.ButtonText = "";
            this.bntex2.CardNo = null;
            this.bntex2.CornerRadius = 8;
            this.bntex2.EnterColor = System.Drawing.Color.Green;
            this.bntex2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntex2.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntex2.Grp = 2;
            this.bntex2.HotKey = "";
            this.bntex2.IsPay = "0";
            this.bntex2.Location = new System.Drawing.Point(462, 62);
            this.bntex2.Name = "bntex2";
            this.bntex2.Size = new System.Drawing.Size(52, 39);
            this.bntex2.TabIndex = 60;
            this.bntex2.TabStop = false;
            this.bntex2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntex2.Click += new System.EventHandler(this.bntex2_Click);
            // 
            // FrmVipInfoDalneNia_Register
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(645, 312);
            this.Controls.Add(this.bntex2);
            this.Controls.Add(this.bntex1);
            this.Controls.Add(this.bntClose);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnmobilecode);
            this.Controls.Add(this.txtRecMoblieCode);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtMobileCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblTitle);
            this.Name = "FrmVipInfoDalneNia_Register";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVipInfoDalneNia_Register";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipInfoDalneNia_Register_FormClosing);
            this.Load += new System.EventHandler(this.FrmVipInfoDalneNia_Register_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipInfoDalneNia_Register_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.btnmobilecode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNew)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntex2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
