/*
 * Writes a member number onto a physical card through a CardOpt device. The constructor used picks
 * the mode: with a card number the form reissues that number and locks the box; without one it
 * makes a new card, but only after a background existence check through BizVipCard. Input checks
 * run on the UI thread. The lookup and write are started on a Task, and MakeCard is marshalled
 * back with Invoke on both paths. On success card_no holds the entered number and DialogResult is
 * OK.
 */
using System;
using System.Windows.Forms;
using MILELOR.Food.POS.Base;
using MILELOR.Food.Model;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using System.Threading.Tasks;
using MILELOR.Utility;

namespace MILELOR.Food.POS
{
    public class FrmVipInputCard : FormBase
    {
        /// <summary>
        /// Static, so each constructor call replaces the device seen by every instance; CardFlag
        /// picks the prompt wording and WriteData performs the write.
        /// </summary>
        private static MILELOR.Food.POS.Device.CardOpt cardop;
        private FrmWait frmwait;
        private System.Windows.Forms.Panel panel1;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx btnMake;
        private System.Windows.Forms.TextBox txtCardNo;
        private System.Windows.Forms.Label lbltip;
        private System.Windows.Forms.Label label1;
        private MILELOR.Food.ControlEx.ButtonForImage btnKeyboard;
        /// <summary>
        /// Assigned only after a successful write, so it stays empty when the dialog is cancelled
        /// or the write fails.
        /// </summary>
        public string card_no = string.Empty;
        /// <summary>
        /// Non-empty means reissue mode; it drives both the Load layout and which branch
        /// btnMake_Click takes.
        /// </summary>
        private string cardno = string.Empty;
        private string tipWz = string.Empty; 
        private BizVipCard biz = new BizVipCard();
        private System.ComponentModel.IContainer components = null;

        public FrmVipInputCard(MILELOR.Food.POS.Device.CardOpt _cardop)
        { 
            cardop = _cardop;
            InitializeComponent();
        }

        public FrmVipInputCard(MILELOR.Food.POS.Device.CardOpt _cardop, string _cardno)
        {
            cardop = _cardop;
            cardno = _cardno;
            InitializeComponent();
        }

        private void FrmVipInputCard_Load(object sender, EventArgs e)
        {
            // RD cards get the insert wording and RF cards the place wording; any other flag
            // leaves tipWz empty inside the prompt.
            if (cardop.CardFlag == MILELOR.Food.POS.Device.CardFlags.RD)
            {
                tipWz = "插入";
            }
            else if (cardop.CardFlag == MILELOR.Food.POS.Device.CardFlags.RF)
            {
                tipWz = "放置";
            }

            this.lbltip.Text = string.Format("请{0}好卡后，输入卡号，点击'制作卡'", tipWz);

            // In reissue mode the number is fixed, so the box is filled and disabled before the
            // user can edit it.
            if (!String.IsNullOrWhiteSpace(cardno))
            {
                this.txtCardNo.Text = cardno;
                this.txtCardNo.Enabled = false;
                this.lblTitle.Text = "补发卡片";
            }
            else
            {
                this.txtCardNo.Enabled = true;
                this.lblTitle.Text = "制作新卡";
            }
        }

        private void btnMake_Click(object sender, EventArgs e)
        {
            // The trimmed value is what gets checked, written and returned in card_no.
            string newcardno = this.txtCardNo.Text.Trim();
            //先做判断
            string password = MILELOR.Food.POS.BLL.BizSystem.GetValue("CardCheckPwd", false);
            // Only checks that the CardCheckPwd setting is non-empty; its value is not passed on
            // to the write here.
            if (string.IsNullOrEmpty(password))
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "您的写卡密码没有设置，请到后台设置卡密码！");
                return;
            }

            if (string.IsNullOrEmpty(newcardno))
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "卡号没有输入");
                this.txtCardNo.Focus();
                return;
            }

            if (RegexUtilities.IsHasCHZN(txtCardNo.Text))
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "卡号不能包含中文");
                this.txtCardNo.Focus();
                return;
            }

            //开启线程
            if (!string.IsNullOrWhiteSpace(cardno))
            {
                // Reissue goes straight to the write without asking BizVipCard whether the number
                // exists.
                Task task = new Task(() =>
                {
                    // MakeCard is marshalled back with Invoke, as on the new-card path; it shows
                    // dialogs and closes the form, which WinForms expects on the UI thread.
                    this.Invoke(new System.Threading.ThreadStart(delegate
                    {
                        MakeCard(newcardno);
                    }));
                });
                task.Start();
            }
            else
            {
                // New cards run the Exists lookup on a Task so the query does not block the form.
                Task task = new Task(() =>
                {
                    VipExistCardNo(newcardno);
                });
                task.Start();
            }
        }

        private void VipExistCardNo(string newcardno)
        {
            try
            {
                BizResult result = new BizResult();
                vip_cardParam param = new vip_cardParam();
                param.card_no = newcardno;
                result = biz.Exists(param);
                // bResult false means no card with this number was found, so the write proceeds;
                // true shows a message and leaves the form open for another number.
                if (result.bResult == false)
                {
                    this.Invoke(new System.Threading.ThreadStart(delegate
                    {
                        MakeCard(newcardno);
                    }));
                }
                else
                {
                    this.Invoke(new System.Threading.ThreadStart(delegate
                    {
                        MessageBoxEx.Show("此卡号已经存在!");
                        
                    }));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmVipInfo), ex);
                MessageBoxEx.Show("异常错误:" + ex.Message);
            }
        }

        private void MakeCard(string newcardno)
        {
            // Pads to at least nine characters, then cuts to exactly nine: "12345" becomes "12345"
            // plus four spaces, "1234567890" becomes "123456789".
            string paycardno = newcardno + "            ";
            paycardno = paycardno.Substring(0, 9);

            // The card payload is the software id and the padded number joined by a comma.
            string sss = string.Format("{0},{1}", SysParam.softId, paycardno);
            BizResult result = cardop.WriteData(sss);
            
            if (frmwait != null) frmwait.Close();

            if (result.bResult == true)
            {
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "会员卡制作成功！");
                // The untruncated number is returned, not the nine-character form written to the
                // card.
                card_no = newcardno;
                this.DialogResult = DialogResult.OK;
                this.Close();

            }
            else
            {
                // On failure the form stays open so the user can retry with the same or another
                // number.
                MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "会员卡制作失败，错误原因：" + result.errMsg);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter in the card box acts as pressing the make button, including all its
                // checks.
                this.btnMake_Click(sender, e);

            }
        }

        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            ShowKeyBorard.ShowNum(this, txtCardNo);
        }

        private void FrmVipInputCard_KeyDown(object sender, KeyEventArgs e)
        {
            // F10 and Esc match the shortcuts shown in the button captions.
            switch (e.KeyCode)
            {
                case Keys.F10:
                    btnMake_Click(sender, e);
                    break;

                case Keys.Escape:
                    btnCancel_Click(sender, e);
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
        /// Builds the panel controls and resizes the title controls inherited from FormBase;
        /// lbltip's text here is replaced during Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnKeyboard = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnMake = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.txtCardNo = new System.Windows.Forms.TextBox();
            this.lbltip = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlTitle.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMake)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(357, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(321, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(88, 25);
            this.lblTitle.Text = "卡片输入";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnKeyboard);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnMake);
            this.panel1.Controls.Add(this.txtCardNo);
            this.panel1.Controls.Add(this.lbltip);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 49);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(357, 179);
            this.panel1.TabIndex = 53;
            // 
            // btnKeyboard
            // 
            this.btnKeyboard.BackImage = MILELOR.Food.POS.ResourcesEx.Properties.Resources.keyword;
            this.btnKeyboard.BorderColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard.ButtonText = "";
            this.btnKeyboard.CornerRadius = 8;
            this.btnKeyboard.FontColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.GotColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.Grp = 1;
            this.btnKeyboard.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnKeyboard.Location = new System.Drawing.Point(265, 46);
            this.btnKeyboard.LostColor = System.Drawing.Color.Transparent;
            this.btnKeyboard.Name = "btnKeyboard";
            this.btnKeyboard.Size = new System.Drawing.Size(57, 43);
            this.btnKeyboard.TabIndex = 135;
            this.btnKeyboard.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnKeyboard.Click += new System.EventHandler(this.btnKeyboard_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = default(MILELOR.Food.ControlEx.ButtonEx.ButtonStyle);
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(246, 188, 121);
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(236, 162, 81);
            this.btnCancel.ButtonText = "取消[Esc]";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(195, 109);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(117, 46);
            this.btnCancel.TabIndex = 53;
            this.btnCancel.TabStop = false;
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnMake
            // 
            this.btnMake.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnMake.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnMake.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Blue;
            this.btnMake.ButtonGotColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnMake.ButtonLostColor = System.Drawing.Color.FromArgb(60, 125, 214);
            this.btnMake.ButtonText = "制作卡[F10]";
            this.btnMake.buttonValue = null;
            this.btnMake.CornerRadius = 8;
            this.btnMake.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnMake.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMake.Grp = 2;
            this.btnMake.Location = new System.Drawing.Point(46, 109);
            this.btnMake.Name = "btnMake";
            this.btnMake.Size = new System.Drawing.Size(116, 46);
            this.btnMake.TabIndex = 52;
            this.btnMake.TabStop = false;
            this.btnMake.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMake.UseVisualStyleBackColor = false;
            this.btnMake.Click += new System.EventHandler(this.btnMake_Click);
            // 
            // txtCardNo
            // 
            this.txtCardNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtCardNo.Location = new System.Drawing.Point(109, 54);
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Size = new System.Drawing.Size(160, 29);
            this.txtCardNo.TabIndex = 51;
            this.txtCardNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNo_KeyDown);
            // 
            // lbltip
            // 
            this.lbltip.AutoSize = true;
            this.lbltip.BackColor = System.Drawing.Color.Transparent;
            this.lbltip.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbltip.ForeColor = System.Drawing.Color.Gray;
            this.lbltip.Location = new System.Drawing.Point(7, 11);
            this.lbltip.Name = "lbltip";
            this.lbltip.Size = new System.Drawing.Size(233, 20);
            this.lbltip.TabIndex = 50;
            this.lbltip.Text = "请插好卡后，输入卡号，点击制作卡";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(45, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 21);
            this.label1.TabIndex = 46;
            this.label1.Text = "卡号：";
            // 
            // FrmVipInputCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 230);
            this.Controls.Add(this.panel1);
            this.Name = "FrmVipInputCard";
            this.Text = "卡片输入";
            this.Load += new System.EventHandler(this.FrmVipInputCard_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipInputCard_KeyDown);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnMake)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
