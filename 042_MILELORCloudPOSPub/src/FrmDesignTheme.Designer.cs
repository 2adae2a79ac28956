namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmDesignTheme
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlTitle = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.grpNew = new System.Windows.Forms.GroupBox();
            this.panelLine2 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.panelLine1 = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.pnlName = new System.Windows.Forms.Panel();
            this.labelEx3 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.txtThemeName = new System.Windows.Forms.TextBox();
            this.pnlMode = new System.Windows.Forms.Panel();
            this.rdoNewTouch = new System.Windows.Forms.RadioButton();
            this.rdoKeyBoard = new System.Windows.Forms.RadioButton();
            this.rdoTouch = new System.Windows.Forms.RadioButton();
            this.labelEx1 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.labTitleForeColor = new System.Windows.Forms.Label();
            this.labTitleBackColor = new System.Windows.Forms.Label();
            this.labelEx2 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblToolForeColor = new System.Windows.Forms.Label();
            this.lblToolBackColor = new System.Windows.Forms.Label();
            this.labelEx4 = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.grpNew.SuspendLayout();
            this.panelLine2.SuspendLayout();
            this.panelLine1.SuspendLayout();
            this.pnlName.SuspendLayout();
            this.pnlMode.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(126, 25);
            this.lblTitle.Text = "主题样式设计";
            // 
            // pnlTitle
            // 
            this.pnlTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTitle.CornerRadius = 8;
            this.pnlTitle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTitle.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.pnlTitle.Grp = 1;
            this.pnlTitle.Location = new System.Drawing.Point(2, 522);
            this.pnlTitle.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(796, 100);
            this.pnlTitle.TabIndex = 1;
            // 
            // grpNew
            // 
            this.grpNew.Controls.Add(this.panelLine2);
            this.grpNew.Controls.Add(this.panelLine1);
            this.grpNew.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpNew.Location = new System.Drawing.Point(2, 52);
            this.grpNew.Name = "grpNew";
            this.grpNew.Size = new System.Drawing.Size(796, 196);
            this.grpNew.TabIndex = 3;
            this.grpNew.TabStop = false;
            this.grpNew.Text = "新增和题样式";
            // 
            // panelLine2
            // 
            this.panelLine2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine2.Controls.Add(this.panel2);
            this.panelLine2.Controls.Add(this.panel1);
            this.panelLine2.CornerRadius = 8;
            this.panelLine2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine2.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine2.Grp = 1;
            this.panelLine2.Location = new System.Drawing.Point(3, 69);
            this.panelLine2.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine2.Name = "panelLine2";
            this.panelLine2.Size = new System.Drawing.Size(790, 50);
            this.panelLine2.TabIndex = 4;
            // 
            // panelLine1
            // 
            this.panelLine1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelLine1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLine1.Controls.Add(this.pnlName);
            this.panelLine1.Controls.Add(this.pnlMode);
            this.panelLine1.CornerRadius = 8;
            this.panelLine1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLine1.GotColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine1.Grp = 1;
            this.panelLine1.Location = new System.Drawing.Point(3, 19);
            this.panelLine1.LostColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(254)))), ((int)(((byte)(255)))));
            this.panelLine1.Name = "panelLine1";
            this.panelLine1.Size = new System.Drawing.Size(790, 50);
            this.panelLine1.TabIndex = 3;
            // 
            // pnlName
            // 
            this.pnlName.Controls.Add(this.txtThemeName);
            this.pnlName.Controls.Add(this.labelEx3);
            this.pnlName.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlName.Location = new System.Drawing.Point(463, 0);
            this.pnlName.Name = "pnlName";
            this.pnlName.Size = new System.Drawing.Size(327, 50);
            this.pnlName.TabIndex = 5;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx3.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx3.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx3.BorderWidth = 1;
            this.labelEx3.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.labelEx3.FunckeyHeight = 15;
            this.labelEx3.FuncKeyText = "";
            this.labelEx3.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx3.Location = new System.Drawing.Point(18, 12);
            this.labelEx3.mkeyFont = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(73, 20);
            this.labelEx3.TabIndex = 1;
            this.labelEx3.Text = "样式名称:";
            // 
            // txtThemeName
            // 
            this.txtThemeName.Location = new System.Drawing.Point(97, 12);
            this.txtThemeName.Name = "txtThemeName";
            this.txtThemeName.Size = new System.Drawing.Size(182, 23);
            this.txtThemeName.TabIndex = 2;
            // 
            // pnlMode
            // 
            this.pnlMode.Controls.Add(this.rdoNewTouch);
            this.pnlMode.Controls.Add(this.rdoKeyBoard);
            this.pnlMode.Controls.Add(this.rdoTouch);
            this.pnlMode.Controls.Add(this.labelEx1);
            this.pnlMode.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlMode.Location = new System.Drawing.Point(0, 0);
            this.pnlMode.Name = "pnlMode";
            this.pnlMode.Size = new System.Drawing.Size(304, 50);
            this.pnlMode.TabIndex = 4;
            // 
            // rdoNewTouch
            // 
            this.rdoNewTouch.AutoSize = true;
            this.rdoNewTouch.Enabled = false;
            this.rdoNewTouch.Location = new System.Drawing.Point(216, 11);
            this.rdoNewTouch.Name = "rdoNewTouch";
            this.rdoNewTouch.Size = new System.Drawing.Size(74, 21);
            this.rdoNewTouch.TabIndex = 7;
            this.rdoNewTouch.Text = "触控模式";
            this.rdoNewTouch.UseVisualStyleBackColor = true;
            // 
            // rdoKeyBoard
            // 
            this.rdoKeyBoard.AutoSize = true;
            this.rdoKeyBoard.Checked = true;
            this.rdoKeyBoard.Location = new System.Drawing.Point(132, 11);
            this.rdoKeyBoard.Name = "rdoKeyBoard";
            this.rdoKeyBoard.Size = new System.Drawing.Size(74, 21);
            this.rdoKeyBoard.TabIndex = 6;
            this.rdoKeyBoard.TabStop = true;
            this.rdoKeyBoard.Text = "键盘模式";
            this.rdoKeyBoard.UseVisualStyleBackColor = true;
            // 
            // rdoTouch
            // 
            this.rdoTouch.AutoSize = true;
            this.rdoTouch.Enabled = false;
            this.rdoTouch.Location = new System.Drawing.Point(48, 11);
            this.rdoTouch.Name = "rdoTouch";
            this.rdoTouch.Size = new System.Drawing.Size(74, 21);
            this.rdoTouch.TabIndex = 5;
            this.rdoTouch.Text = "触控模式";
            this.rdoTouch.UseVisualStyleBackColor = true;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx1.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx1.BorderWidth = 1;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.labelEx1.FunckeyHeight = 15;
            this.labelEx1.FuncKeyText = "";
            this.labelEx1.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx1.Location = new System.Drawing.Point(3, 12);
            this.labelEx1.mkeyFont = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(39, 20);
            this.labelEx1.TabIndex = 4;
            this.labelEx1.Text = "模式";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labTitleForeColor);
            this.panel1.Controls.Add(this.labTitleBackColor);
            this.panel1.Controls.Add(this.labelEx2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(365, 50);
            this.panel1.TabIndex = 5;
            // 
            // labTitleForeColor
            // 
            this.labTitleForeColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(157)))), ((int)(((byte)(224)))));
            this.labTitleForeColor.Location = new System.Drawing.Point(225, 1);
            this.labTitleForeColor.Name = "labTitleForeColor";
            this.labTitleForeColor.Size = new System.Drawing.Size(125, 44);
            this.labTitleForeColor.TabIndex = 7;
            this.labTitleForeColor.Text = "点击选择字体颜色";
            this.labTitleForeColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labTitleBackColor
            // 
            this.labTitleBackColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(157)))), ((int)(((byte)(224)))));
            this.labTitleBackColor.Location = new System.Drawing.Point(92, 1);
            this.labTitleBackColor.Name = "labTitleBackColor";
            this.labTitleBackColor.Size = new System.Drawing.Size(125, 44);
            this.labTitleBackColor.TabIndex = 6;
            this.labTitleBackColor.Text = "点击选择背景颜色";
            this.labTitleBackColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx2.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx2.BorderWidth = 1;
            this.labelEx2.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.labelEx2.FunckeyHeight = 15;
            this.labelEx2.FuncKeyText = "";
            this.labelEx2.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx2.Location = new System.Drawing.Point(3, 16);
            this.labelEx2.mkeyFont = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(58, 20);
            this.labelEx2.TabIndex = 5;
            this.labelEx2.Text = "标题栏:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.lblToolForeColor);
            this.panel2.Controls.Add(this.lblToolBackColor);
            this.panel2.Controls.Add(this.labelEx4);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(392, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(398, 50);
            this.panel2.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 7F);
            this.label1.Location = new System.Drawing.Point(3, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "帮助/折扣等按钮所在的栏";
            // 
            // lblToolForeColor
            // 
            this.lblToolForeColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(157)))), ((int)(((byte)(224)))));
            this.lblToolForeColor.Location = new System.Drawing.Point(264, 3);
            this.lblToolForeColor.Name = "lblToolForeColor";
            this.lblToolForeColor.Size = new System.Drawing.Size(125, 44);
            this.lblToolForeColor.TabIndex = 7;
            this.lblToolForeColor.Text = "点击选择字体颜色";
            this.lblToolForeColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblToolBackColor
            // 
            this.lblToolBackColor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(157)))), ((int)(((byte)(224)))));
            this.lblToolBackColor.Location = new System.Drawing.Point(131, 3);
            this.lblToolBackColor.Name = "lblToolBackColor";
            this.lblToolBackColor.Size = new System.Drawing.Size(125, 44);
            this.lblToolBackColor.TabIndex = 6;
            this.lblToolBackColor.Text = "点击选择背景颜色";
            this.lblToolBackColor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.labelEx4.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx4.BorderType = System.Windows.Forms.DockStyle.None;
            this.labelEx4.BorderWidth = 1;
            this.labelEx4.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.labelEx4.FunckeyHeight = 15;
            this.labelEx4.FuncKeyText = "";
            this.labelEx4.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelEx4.Location = new System.Drawing.Point(25, 3);
            this.labelEx4.mkeyFont = new System.Drawing.Font("微软雅黑", 12F);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(69, 20);
            this.labelEx4.TabIndex = 5;
            this.labelEx4.Text = "工具栏：";
            // 
            // FrmDesignTheme
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 624);
            this.Controls.Add(this.grpNew);
            this.Controls.Add(this.pnlTitle);
            this.Name = "FrmDesignTheme";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "主题样式设计";
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.grpNew, 0);
            this.grpNew.ResumeLayout(false);
            this.panelLine2.ResumeLayout(false);
            this.panelLine1.ResumeLayout(false);
            this.pnlName.ResumeLayout(false);
            this.pnlName.PerformLayout();
            this.pnlMode.ResumeLayout(false);
            this.pnlMode.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }





        #endregion

        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlTitle;



        private System.Windows.Forms.GroupBox grpNew;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx3;
        private System.Windows.Forms.TextBox txtThemeName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labTitleForeColor;
        private System.Windows.Forms.Label labTitleBackColor;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblToolForeColor;
        private System.Windows.Forms.Label lblToolBackColor;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlMode;
        private System.Windows.Forms.RadioButton rdoNewTouch;
        private System.Windows.Forms.RadioButton rdoKeyBoard;
        private System.Windows.Forms.RadioButton rdoTouch;
        private MILELOR.Cloud.POS.ControlEx.LabelEx labelEx1;
        private System.Windows.Forms.Panel pnlName;
    }
}
