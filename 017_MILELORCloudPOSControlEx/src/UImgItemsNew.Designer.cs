namespace MILELOR.Cloud.POS.ControlEx
{
    partial class UImgItemsNew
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
            this.lblImgIndex = new System.Windows.Forms.Label();
            this.bntpre = new Bntex();
            this.bntNext = new Bntex();
            ((System.ComponentModel.ISupportInitialize)(this.bntpre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNext)).BeginInit();
            this.SuspendLayout();
            // 
            // lblImgIndex
            // 
            this.lblImgIndex.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblImgIndex.ForeColor = System.Drawing.Color.Black;
            this.lblImgIndex.Location = new System.Drawing.Point(50, 6);
            this.lblImgIndex.Name = "lblImgIndex";
            this.lblImgIndex.Size = new System.Drawing.Size(32, 16);
            this.lblImgIndex.TabIndex = 2;
            this.lblImgIndex.Text = "0/0";
            this.lblImgIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bntpre
            // 
            this.bntpre.BorderColor = System.Drawing.Color.Transparent;
            this.bntpre.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntpre.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntpre.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.bntpre.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.bntpre.ButtonText = "<";
            this.bntpre.CornerRadius = 8;
            this.bntpre.EnterColor = System.Drawing.Color.Green;
            this.bntpre.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(157)))), ((int)(((byte)(254)))));
            this.bntpre.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.bntpre.Grp = 2;
            this.bntpre.HotKey = "";
            this.bntpre.IsPay = "0";
            this.bntpre.Location = new System.Drawing.Point(4, 0);
            this.bntpre.Name = "bntpre";
            this.bntpre.Size = new System.Drawing.Size(40, 26);
            this.bntpre.TabIndex = 1;
            this.bntpre.TabStop = false;
            this.bntpre.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntpre.Click += new System.EventHandler(this.bntpre_Click);
            // 
            // bntNext
            // 
            this.bntNext.BorderColor = System.Drawing.Color.Transparent;
            this.bntNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntNext.BtnStyle = Bntex.ButtonStyle.Default;
            this.bntNext.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.bntNext.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.bntNext.ButtonText = ">";
            this.bntNext.CornerRadius = 8;
            this.bntNext.EnterColor = System.Drawing.Color.Green;
            this.bntNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(157)))), ((int)(((byte)(254)))));
            this.bntNext.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.bntNext.Grp = 2;
            this.bntNext.HotKey = "";
            this.bntNext.IsPay = "0";
            this.bntNext.Location = new System.Drawing.Point(86, 0);
            this.bntNext.Name = "bntNext";
            this.bntNext.Size = new System.Drawing.Size(40, 26);
            this.bntNext.TabIndex = 0;
            this.bntNext.TabStop = false;
            this.bntNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntNext.Click += new System.EventHandler(this.bntNext_Click);
            // 
            // UImgItemsNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblImgIndex);
            this.Controls.Add(this.bntpre);
            this.Controls.Add(this.bntNext);
            this.Name = "UImgItemsNew";
            this.Size = new System.Drawing.Size(130, 27);
            this.Load += new System.EventHandler(this.UImgItems_Load);
            this.Resize += new System.EventHandler(this.UImgItems_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.bntpre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNext)).EndInit();
            this.ResumeLayout(false);
        }

        private Bntex bntNext;
        private Bntex bntpre;
        private System.Windows.Forms.Label lblImgIndex;
    }
}
