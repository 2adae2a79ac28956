namespace MILELOR.Cloud.POS.ControlEx
{
    partial class MenuItemSet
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
            this.cmbCodeValue = new System.Windows.Forms.ComboBox();
            this.lblCodeValue = new LabelEx();
            this.lblCodeName = new LabelEx();
            this.lblCodeOrder = new LabelEx();
            this.btnLast = new Bntex();
            this.btnFirst = new Bntex();
            this.btnBackward = new Bntex();
            this.btnForward = new Bntex();
            ((System.ComponentModel.ISupportInitialize)(this.btnLast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFirst)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackward)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForward)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbCodeValue
            // 
            this.cmbCodeValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCodeValue.FormattingEnabled = true;
            this.cmbCodeValue.Location = new System.Drawing.Point(229, 4);
            this.cmbCodeValue.Name = "cmbCodeValue";
            this.cmbCodeValue.Size = new System.Drawing.Size(69, 20);
            this.cmbCodeValue.TabIndex = 57;
            this.cmbCodeValue.Visible = false;
            // 
            // lblCodeValue
            // 
            this.lblCodeValue.AutoSize = true;
            this.lblCodeValue.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCodeValue.Location = new System.Drawing.Point(226, 8);
            this.lblCodeValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblCodeValue.Name = "lblCodeValue";
            this.lblCodeValue.Size = new System.Drawing.Size(72, 16);
            this.lblCodeValue.TabIndex = 3;
            this.lblCodeValue.Text = "快捷位置";
            // 
            // lblCodeName
            // 
            this.lblCodeName.AutoSize = true;
            this.lblCodeName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCodeName.Location = new System.Drawing.Point(96, 8);
            this.lblCodeName.Margin = new System.Windows.Forms.Padding(0);
            this.lblCodeName.Name = "lblCodeName";
            this.lblCodeName.Size = new System.Drawing.Size(72, 16);
            this.lblCodeName.TabIndex = 2;
            this.lblCodeName.Text = "功能名称";
            // 
            // lblCodeOrder
            // 
            this.lblCodeOrder.AutoSize = true;
            this.lblCodeOrder.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCodeOrder.Location = new System.Drawing.Point(17, 8);
            this.lblCodeOrder.Margin = new System.Windows.Forms.Padding(0);
            this.lblCodeOrder.Name = "lblCodeOrder";
            this.lblCodeOrder.Size = new System.Drawing.Size(40, 16);
            this.lblCodeOrder.TabIndex = 1;
            this.lblCodeOrder.Text = "序号";
            // 
            // btnLast
            // 
            this.btnLast.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(229)))));
            this.btnLast.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLast.BtnStyle = Bntex.ButtonStyle.Button3;
            this.btnLast.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnLast.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnLast.ButtonText = "最后";
            this.btnLast.CornerRadius = 0;
            this.btnLast.EnterColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(104)))), ((int)(((byte)(90)))));
            this.btnLast.ForeColor = System.Drawing.Color.Black;
            this.btnLast.ForeFont = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLast.Grp = 0;
            this.btnLast.Location = new System.Drawing.Point(495, 0);
            this.btnLast.Margin = new System.Windows.Forms.Padding(0);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(53, 35);
            this.btnLast.TabIndex = 56;
            this.btnLast.TabStop = false;
            this.btnLast.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLast.Visible = false;
            // 
            // btnFirst
            // 
            this.btnFirst.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(229)))));
            this.btnFirst.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFirst.BtnStyle = Bntex.ButtonStyle.Button3;
            this.btnFirst.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnFirst.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnFirst.ButtonText = "最前";
            this.btnFirst.CornerRadius = 0;
            this.btnFirst.EnterColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(104)))), ((int)(((byte)(90)))));
            this.btnFirst.ForeColor = System.Drawing.Color.Black;
            this.btnFirst.ForeFont = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFirst.Grp = 0;
            this.btnFirst.Location = new System.Drawing.Point(435, 0);
            this.btnFirst.Margin = new System.Windows.Forms.Padding(0);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(54, 35);
            this.btnFirst.TabIndex = 56;
            this.btnFirst.TabStop = false;
            this.btnFirst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFirst.Visible = false;
            // 
            // btnBackward
            // 
            this.btnBackward.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(229)))));
            this.btnBackward.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnBackward.BtnStyle = Bntex.ButtonStyle.Button3;
            this.btnBackward.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnBackward.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnBackward.ButtonText = "下移";
            this.btnBackward.CornerRadius = 0;
            this.btnBackward.EnterColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(104)))), ((int)(((byte)(90)))));
            this.btnBackward.ForeColor = System.Drawing.Color.Black;
            this.btnBackward.ForeFont = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBackward.Grp = 0;
            this.btnBackward.Location = new System.Drawing.Point(375, 0);
            this.btnBackward.Margin = new System.Windows.Forms.Padding(0);
            this.btnBackward.Name = "btnBackward";
            this.btnBackward.Size = new System.Drawing.Size(54, 35);
            this.btnBackward.TabIndex = 56;
            this.btnBackward.TabStop = false;
            this.btnBackward.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnBackward.Visible = false;
            // 
            // btnForward
            // 
            this.btnForward.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(229)))));
            this.btnForward.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnForward.BtnStyle = Bntex.ButtonStyle.Button3;
            this.btnForward.ButtonGotColor = System.Drawing.Color.Empty;
            this.btnForward.ButtonLostColor = System.Drawing.Color.Empty;
            this.btnForward.ButtonText = "上移";
            this.btnForward.CornerRadius = 0;
            this.btnForward.EnterColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(104)))), ((int)(((byte)(90)))));
            this.btnForward.ForeColor = System.Drawing.Color.Black;
            this.btnForward.ForeFont = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnForward.Grp = 0;
            this.btnForward.Location = new System.Drawing.Point(315, 0);
            this.btnForward.Margin = new System.Windows.Forms.Padding(0);
            this.btnForward.Name = "btnForward";
            this.btnForward.Size = new System.Drawing.Size(54, 35);
            this.btnForward.TabIndex = 56;
            this.btnForward.TabStop = false;
            this.btnForward.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnForward.Visible = false;
            // 
            // MenuItemSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbCodeValue);
            this.Controls.Add(this.lblCodeValue);
            this.Controls.Add(this.lblCodeName);
            this.Controls.Add(this.lblCodeOrder);
            this.Controls.Add(this.btnLast);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.btnBackward);
            this.Controls.Add(this.btnForward);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.Name = "MenuItemSet";
            this.Size = new System.Drawing.Size(613, 32);
            ((System.ComponentModel.ISupportInitialize)(this.btnLast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFirst)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBackward)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnForward)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private LabelEx lblCodeValue;
        private LabelEx lblCodeName;
        private LabelEx lblCodeOrder;
        private System.Windows.Forms.ComboBox cmbCodeValue;
        private Bntex btnForward;
        private Bntex btnBackward;
        private Bntex btnFirst;
        private Bntex btnLast;
    }
}
