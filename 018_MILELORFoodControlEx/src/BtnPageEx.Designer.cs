namespace MILELOR.Food.ControlEx
{
    partial class BtnPageEx
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelEx2 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.txtPageSize = new MILELOR.Food.ControlEx.TextBoxEx(this.components);
            this.labelEx1 = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnLast = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnNext = new MILELOR.Food.ControlEx.ButtonForImage();
            this.lblCurr = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.btnUp = new MILELOR.Food.ControlEx.ButtonForImage();
            this.btnFirst = new MILELOR.Food.ControlEx.ButtonForImage();
            this.SuspendLayout();
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.ForeColor = System.Drawing.Color.Black;
            this.labelEx2.Location = new System.Drawing.Point(360, 5);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(26, 21);
            this.labelEx2.TabIndex = 7;
            this.labelEx2.Text = "行";
            // 
            // txtPageSize
            // 
            this.txtPageSize.EnterToTab = false;
            this.txtPageSize.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPageSize.Location = new System.Drawing.Point(299, 0);
            this.txtPageSize.Name = "txtPageSize";
            this.txtPageSize.Size = new System.Drawing.Size(55, 29);
            this.txtPageSize.TabIndex = 6;
            this.txtPageSize.Text = "25";
            this.txtPageSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtPageSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPageSize_KeyDown);
            this.txtPageSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPageSize_KeyPress);
            this.txtPageSize.MouseLeave += new System.EventHandler(this.txtPageSize_MouseLeave);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.Location = new System.Drawing.Point(250, 5);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(42, 21);
            this.labelEx1.TabIndex = 5;
            this.labelEx1.Text = "每页";
            // 
            // btnLast
            // 
            this.btnLast.BackColor = System.Drawing.Color.Transparent;
            this.btnLast.BackgroundImage = global::MILELOR.Food.ControlEx.Properties.Resources.末页;
            this.btnLast.BackImage = global::MILELOR.Food.ControlEx.Properties.Resources.末页;
            this.btnLast.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnLast.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLast.ButtonText = "";
            this.btnLast.CornerRadius = 8;
            this.btnLast.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnLast.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnLast.Grp = 1;
            this.btnLast.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnLast.Location = new System.Drawing.Point(201, 0);
            this.btnLast.LostColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(30, 30);
            this.btnLast.TabIndex = 4;
            this.btnLast.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = System.Drawing.Color.Transparent;
            this.btnNext.BackgroundImage = global::MILELOR.Food.ControlEx.Properties.Resources.下页;
            this.btnNext.BackImage = global::MILELOR.Food.ControlEx.Properties.Resources.下页;
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnNext.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNext.ButtonText = "";
            this.btnNext.CornerRadius = 8;
            this.btnNext.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnNext.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnNext.Grp = 1;
            this.btnNext.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnNext.Location = new System.Drawing.Point(165, 0);
            this.btnNext.LostColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(30, 30);
            this.btnNext.TabIndex = 3;
            this.btnNext.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // lblCurr
            // 
            this.lblCurr.AutoSize = true;
            this.lblCurr.BackColor = System.Drawing.Color.Transparent;
            this.lblCurr.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblCurr.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblCurr.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblCurr.ForeColor = System.Drawing.Color.Black;
            this.lblCurr.Location = new System.Drawing.Point(89, 5);
            this.lblCurr.Name = "lblCurr";
            this.lblCurr.Size = new System.Drawing.Size(53, 21);
            this.lblCurr.TabIndex = 2;
            this.lblCurr.Text = "1/100";
            // 
            // btnUp
            // 
            this.btnUp.BackColor = System.Drawing.Color.Transparent;
            this.btnUp.BackgroundImage = global::MILELOR.Food.ControlEx.Properties.Resources.上页;
            this.btnUp.BackImage = global::MILELOR.Food.ControlEx.Properties.Resources.上页;
            this.btnUp.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnUp.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUp.ButtonText = "";
            this.btnUp.CornerRadius = 8;
            this.btnUp.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnUp.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnUp.Grp = 1;
            this.btnUp.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnUp.Location = new System.Drawing.Point(38, 0);
            this.btnUp.LostColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(30, 30);
            this.btnUp.TabIndex = 1;
            this.btnUp.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.BackColor = System.Drawing.Color.Transparent;
            this.btnFirst.BackgroundImage = global::MILELOR.Food.ControlEx.Properties.Resources.第一页;
            this.btnFirst.BackImage = global::MILELOR.Food.ControlEx.Properties.Resources.第一页;
            this.btnFirst.BorderColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnFirst.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFirst.ButtonText = "";
            this.btnFirst.CornerRadius = 8;
            this.btnFirst.FontColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnFirst.GotColor = System.Drawing.Color.FromArgb(251, 187, 146);
            this.btnFirst.Grp = 1;
            this.btnFirst.ImageDock = System.Windows.Forms.DockStyle.None;
            this.btnFirst.Location = new System.Drawing.Point(2, 0);
            this.btnFirst.LostColor = System.Drawing.Color.FromArgb(204, 196, 194);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(30, 30);
            this.btnFirst.TabIndex = 0;
            this.btnFirst.TextFont = new System.Drawing.Font("黑体", 11F);
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // BtnPageEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.labelEx2);
            this.Controls.Add(this.txtPageSize);
            this.Controls.Add(this.labelEx1);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.lblCurr);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnFirst);
            this.Name = "BtnPageEx";
            this.Size = new System.Drawing.Size(416, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ButtonForImage btnFirst;
        private ButtonForImage btnUp;
        private LabelEx lblCurr;
        private ButtonForImage btnNext;
        private ButtonForImage btnLast;
        private LabelEx labelEx1;
        private TextBoxEx txtPageSize;
        private LabelEx labelEx2;
    }
}
