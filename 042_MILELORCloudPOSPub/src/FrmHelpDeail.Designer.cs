using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmHelpDeail
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.bntok = new MILELOR.Cloud.POS.ControlEx.Bntex();
            ((System.ComponentModel.ISupportInitialize)(this.bntok)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.richTextBox1.Location = new System.Drawing.Point(5, 68);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(790, 334);
            this.richTextBox1.TabIndex = 1;
            this.richTextBox1.Text = "";
            // 
            // bntok
            // 
            this.bntok.BorderColor = System.Drawing.Color.Transparent;
            this.bntok.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntok.BtnStyle = default(Bntex.ButtonStyle);
            this.bntok.ButtonGotColor = System.Drawing.Color.Empty;
            this.bntok.ButtonLostColor = System.Drawing.Color.Empty;
            this.bntok.ButtonText = "确定";
            this.bntok.CardNo = null;
            this.bntok.CornerRadius = 8;
            this.bntok.EnterColor = System.Drawing.Color.Green;
            this.bntok.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntok.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.bntok.Grp = 2;
            this.bntok.HotKey = "";
            this.bntok.IsPay = "0";
            this.bntok.Location = new System.Drawing.Point(606, 431);
            this.bntok.Name = "bntok";
            this.bntok.Size = new System.Drawing.Size(100, 50);
            this.bntok.TabIndex = 2;
            this.bntok.TabStop = false;
            this.bntok.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntok.Click += new System.EventHandler(this.bntok_Click);
            // 
            // FrmHelpDeail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 511);
            this.Controls.Add(this.bntok);
            this.Controls.Add(this.richTextBox1);
            this.Name = "FrmHelpDeail";
            this.Text = "FrmHelpDeail";
            this.Shown += new System.EventHandler(this.FrmHelpDeail_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmHelpDeail_KeyDown);
            this.Controls.SetChildIndex(this.richTextBox1, 0);
            this.Controls.SetChildIndex(this.bntok, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bntok)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.RichTextBox richTextBox1;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntok;
    }
}
