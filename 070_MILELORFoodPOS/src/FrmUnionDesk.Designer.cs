namespace MILELOR.Food.POS
{
    partial class FrmUnionDesk
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private MILELOR.Food.ControlEx.PanelEx pnlDesk;
        private MILELOR.Food.ControlEx.PanelEx pnlNav;
        private MILELOR.Food.ControlEx.PanelEx panelEx2;
        private MILELOR.Food.ControlEx.ButtonEx bntOK;
        private MILELOR.Food.ControlEx.ButtonEx btnCancel;
        private MILELOR.Food.ControlEx.ButtonEx btnUnionDesk;
        private MILELOR.Food.ControlEx.LabelEx lbldesk;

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
            this.pnlDesk = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.pnlNav = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.panelEx2 = new MILELOR.Food.ControlEx.PanelEx(this.components);
            this.bntOK = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnCancel = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.btnUnionDesk = new MILELOR.Food.ControlEx.ButtonEx(this.components);
            this.lbldesk = new MILELOR.Food.ControlEx.LabelEx(this.components);
            this.pnlTitle.SuspendLayout();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnionDesk)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(827, 47);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(791, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(50, 25);
            this.lblTitle.Text = "并桌";
            // 
            // pnlDesk
            // 
            this.pnlDesk.AutoSize = true;
            this.pnlDesk.BackColor = System.Drawing.Color.White;
            this.pnlDesk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlDesk.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDesk.Location = new System.Drawing.Point(2, 188);
            this.pnlDesk.Name = "pnlDesk";
            this.pnlDesk.Size = new System.Drawing.Size(729, 475);
            this.pnlDesk.TabIndex = 11;
            // 
            // pnlNav
            // 
            this.pnlNav.BackColor = System.Drawing.Color.White;
            this.pnlNav.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlNav.BorderType = System.Windows.Forms.DockStyle.Right;
            this.pnlNav.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlNav.Location = new System.Drawing.Point(2, 89);
            this.pnlNav.Name = "pnlNav";
            this.pnlNav.Size = new System.Drawing.Size(729, 99);
            this.pnlNav.TabIndex = 10;
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.Color.White;
            this.panelEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx2.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx2.Controls.Add(this.bntOK);
            this.panelEx2.Controls.Add(this.btnCancel);
            this.panelEx2.Controls.Add(this.btnUnionDesk);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx2.Location = new System.Drawing.Point(731, 89);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(98, 574);
            this.panelEx2.TabIndex = 12;
            // 
            // bntOK
            // 
            this.bntOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.bntOK.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntOK.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal1;
            this.bntOK.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(155)))), ((int)(((byte)(101)))));
            this.bntOK.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(248)))), ((int)(((byte)(123)))), ((int)(((byte)(54)))));
            this.bntOK.ButtonText = "合并到目标桌";
            this.bntOK.buttonValue = null;
            this.bntOK.CornerRadius = 8;
            this.bntOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.bntOK.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.bntOK.Grp = 2;
            this.bntOK.Location = new System.Drawing.Point(9, 372);
            this.bntOK.Name = "bntOK";
            this.bntOK.Size = new System.Drawing.Size(79, 84);
            this.bntOK.TabIndex = 4;
            this.bntOK.TabStop = false;
            this.bntOK.Text = "并到目标桌";
            this.bntOK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntOK.UseVisualStyleBackColor = true;
            this.bntOK.Click += new System.EventHandler(this.bntChangeDesk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnCancel.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnCancel.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal;
            this.btnCancel.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(188)))), ((int)(((byte)(121)))));
            this.btnCancel.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(162)))), ((int)(((byte)(81)))));
            this.btnCancel.ButtonText = "取消";
            this.btnCancel.buttonValue = null;
            this.btnCancel.CornerRadius = 8;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnCancel.ForeFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Grp = 2;
            this.btnCancel.Location = new System.Drawing.Point(9, 477);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 84);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnUnionDesk
            // 
            this.btnUnionDesk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(178)))), ((int)(((byte)(69)))));
            this.btnUnionDesk.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnUnionDesk.BtnStyle = MILELOR.Food.ControlEx.ButtonEx.ButtonStyle.Normal2;
            this.btnUnionDesk.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(104)))), ((int)(((byte)(164)))), ((int)(((byte)(245)))));
            this.btnUnionDesk.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(125)))), ((int)(((byte)(214)))));
            this.btnUnionDesk.ButtonText = "账单合并";
            this.btnUnionDesk.buttonValue = null;
            this.btnUnionDesk.CornerRadius = 8;
            this.btnUnionDesk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnUnionDesk.ForeFont = new System.Drawing.Font("微软雅黑", 12F);
            this.btnUnionDesk.Grp = 2;
            this.btnUnionDesk.Location = new System.Drawing.Point(9, 270);
            this.btnUnionDesk.Name = "btnUnionDesk";
            this.btnUnionDesk.Size = new System.Drawing.Size(79, 84);
            this.btnUnionDesk.TabIndex = 3;
            this.btnUnionDesk.TabStop = false;
            this.btnUnionDesk.Text = "确定";
            this.btnUnionDesk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUnionDesk.UseVisualStyleBackColor = true;
            this.btnUnionDesk.Visible = false;
            this.btnUnionDesk.Click += new System.EventHandler(this.btnUnionDesk_Click);
            // 
            // lbldesk
            // 
            this.lbldesk.BackColor = System.Drawing.Color.Transparent;
            this.lbldesk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbldesk.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.lbldesk.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbldesk.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbldesk.Location = new System.Drawing.Point(2, 49);
            this.lbldesk.Name = "lbldesk";
            this.lbldesk.Size = new System.Drawing.Size(827, 40);
            this.lbldesk.TabIndex = 13;
            this.lbldesk.Text = "当前桌台:01(桌台信息)";
            this.lbldesk.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmUnionDesk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 665);
            this.Controls.Add(this.pnlDesk);
            this.Controls.Add(this.pnlNav);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.lbldesk);
            this.Name = "FrmUnionDesk";
            this.Text = "并桌";
            this.Load += new System.EventHandler(this.FrmUnionDesk_Load);
            this.Controls.SetChildIndex(this.pnlTitle, 0);
            this.Controls.SetChildIndex(this.lbldesk, 0);
            this.Controls.SetChildIndex(this.panelEx2, 0);
            this.Controls.SetChildIndex(this.pnlNav, 0);
            this.Controls.SetChildIndex(this.pnlDesk, 0);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bntOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUnionDesk)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
