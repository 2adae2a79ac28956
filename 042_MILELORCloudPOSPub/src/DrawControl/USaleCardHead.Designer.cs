namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    partial class USaleCardHead
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USaleCardHead));
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMianSheetno = new System.Windows.Forms.Label();
            this.lblSheetNo = new System.Windows.Forms.Label();
            this.picReMark = new System.Windows.Forms.PictureBox();
            this.panelLineEx1 = new MILELOR.Cloud.POS.ControlEx.PanelLineEx(this.components);
            this.lblOperIdtitle = new System.Windows.Forms.Label();
            this.lblSaleMan = new System.Windows.Forms.Label();
            this.lblVipName = new System.Windows.Forms.Label();
            this.lblvipMoeny = new System.Windows.Forms.Label();
            this.lblvipIntegral = new System.Windows.Forms.Label();
            this.lblVipNo = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblOper = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReMark)).BeginInit();
            this.panelLineEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblMianSheetno);
            this.panel1.Controls.Add(this.lblSheetNo);
            this.panel1.Controls.Add(this.picReMark);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 123);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(464, 60);
            this.panel1.TabIndex = 29;
            // 
            // lblMianSheetno
            // 
            this.lblMianSheetno.AutoSize = true;
            this.lblMianSheetno.BackColor = System.Drawing.Color.Transparent;
            this.lblMianSheetno.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMianSheetno.ForeColor = System.Drawing.Color.FromArgb(249, 143, 18);
            this.lblMianSheetno.Location = new System.Drawing.Point(38, 21);
            this.lblMianSheetno.Name = "lblMianSheetno";
            this.lblMianSheetno.Size = new System.Drawing.Size(62, 21);
            this.lblMianSheetno.TabIndex = 34;
            this.lblMianSheetno.Text = "销售单:";
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.AutoSize = true;
            this.lblSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lblSheetNo.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblSheetNo.ForeColor = System.Drawing.Color.FromArgb(249, 143, 18);
            this.lblSheetNo.Location = new System.Drawing.Point(107, 21);
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.Size = new System.Drawing.Size(177, 21);
            this.lblSheetNo.TabIndex = 33;
            this.lblSheetNo.Text = "991001-141209-00001";
            this.lblSheetNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // picReMark
            // 
            this.picReMark.BackColor = System.Drawing.Color.Transparent;
            this.picReMark.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picReMark.BackgroundImage")));
            this.picReMark.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.picReMark.Dock = System.Windows.Forms.DockStyle.Left;
            this.picReMark.Location = new System.Drawing.Point(0, 0);
            this.picReMark.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.picReMark.Name = "picReMark";
            this.picReMark.Size = new System.Drawing.Size(31, 60);
            this.picReMark.TabIndex = 31;
            this.picReMark.TabStop = false;
            this.picReMark.Click += new System.EventHandler(this.picReMark_Click);
            // 
            // panelLineEx1
            // 
            this.panelLineEx1.BackColor = System.Drawing.Color.Transparent;
            this.panelLineEx1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLineEx1.BackgroundImage")));
            this.panelLineEx1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelLineEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelLineEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelLineEx1.Controls.Add(this.lblOperIdtitle);
            this.panelLineEx1.Controls.Add(this.lblSaleMan);
            this.panelLineEx1.Controls.Add(this.lblVipName);
            this.panelLineEx1.Controls.Add(this.lblvipMoeny);
            this.panelLineEx1.Controls.Add(this.lblvipIntegral);
            this.panelLineEx1.Controls.Add(this.lblVipNo);
            this.panelLineEx1.Controls.Add(this.label5);
            this.panelLineEx1.Controls.Add(this.label3);
            this.panelLineEx1.Controls.Add(this.lblOper);
            this.panelLineEx1.Controls.Add(this.label4);
            this.panelLineEx1.Controls.Add(this.label2);
            this.panelLineEx1.Controls.Add(this.label1);
            this.panelLineEx1.CornerRadius = 8;
            this.panelLineEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLineEx1.DockStyleBottom = false;
            this.panelLineEx1.DockStyleLeft = false;
            this.panelLineEx1.DockStyleRight = false;
            this.panelLineEx1.DockStyleTop = false;
            this.panelLineEx1.GotColor = System.Drawing.Color.Transparent;
            this.panelLineEx1.Grp = 1;
            this.panelLineEx1.Location = new System.Drawing.Point(0, 0);
            this.panelLineEx1.LostColor = System.Drawing.Color.Transparent;
            this.panelLineEx1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelLineEx1.Name = "panelLineEx1";
            this.panelLineEx1.Size = new System.Drawing.Size(464, 123);
            this.panelLineEx1.TabIndex = 30;
            this.panelLineEx1.Paint += new System.Windows.Forms.PaintEventHandler(this.panelLineEx1_Paint);
            // 
            // lblOperIdtitle
            // 
            this.lblOperIdtitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOperIdtitle.AutoSize = true;
            this.lblOperIdtitle.BackColor = System.Drawing.Color.Transparent;
            this.lblOperIdtitle.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOperIdtitle.ForeColor = System.Drawing.Color.White;
            this.lblOperIdtitle.Location = new System.Drawing.Point(295, 84);
            this.lblOperIdtitle.Name = "lblOperIdtitle";
            this.lblOperIdtitle.Size = new System.Drawing.Size(65, 20);
            this.lblOperIdtitle.TabIndex = 50;
            this.lblOperIdtitle.Text = "操作员：";
            // 
            // lblSaleMan
            // 
            this.lblSaleMan.AutoSize = true;
            this.lblSaleMan.BackColor = System.Drawing.Color.Transparent;
            this.lblSaleMan.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSaleMan.ForeColor = System.Drawing.Color.White;
            this.lblSaleMan.Location = new System.Drawing.Point(77, 84);
            this.lblSaleMan.Name = "lblSaleMan";
            this.lblSaleMan.Size = new System.Drawing.Size(51, 20);
            this.lblSaleMan.TabIndex = 52;
            this.lblSaleMan.Text = "示例姓名";
            // 
            // lblVipName
            // 
            this.lblVipName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblVipName.AutoSize = true;
            this.lblVipName.BackColor = System.Drawing.Color.Transparent;
            this.lblVipName.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipName.ForeColor = System.Drawing.Color.White;
            this.lblVipName.Location = new System.Drawing.Point(358, 20);
            this.lblVipName.Name = "lblVipName";
            this.lblVipName.Size = new System.Drawing.Size(51, 20);
            this.lblVipName.TabIndex = 51;
            this.lblVipName.Text = "示例姓名";
            // 
            // lblvipMoeny
            // 
            this.lblvipMoeny.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblvipMoeny.AutoSize = true;
            this.lblvipMoeny.BackColor = System.Drawing.Color.Transparent;
            this.lblvipMoeny.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblvipMoeny.ForeColor = System.Drawing.Color.White;
            this.lblvipMoeny.Location = new System.Drawing.Point(358, 53);
            this.lblvipMoeny.Name = "lblvipMoeny";
            this.lblvipMoeny.Size = new System.Drawing.Size(52, 20);
            this.lblvipMoeny.TabIndex = 49;
            this.lblvipMoeny.Text = "888.88";
            // 
            // lblvipIntegral
            // 
            this.lblvipIntegral.AutoSize = true;
            this.lblvipIntegral.BackColor = System.Drawing.Color.Transparent;
            this.lblvipIntegral.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblvipIntegral.ForeColor = System.Drawing.Color.White;
            this.lblvipIntegral.Location = new System.Drawing.Point(77, 53);
            this.lblvipIntegral.Name = "lblvipIntegral";
            this.lblvipIntegral.Size = new System.Drawing.Size(52, 20);
            this.lblvipIntegral.TabIndex = 48;
            this.lblvipIntegral.Text = "999.99";
            // 
            // lblVipNo
            // 
            this.lblVipNo.AutoSize = true;
            this.lblVipNo.BackColor = System.Drawing.Color.Transparent;
            this.lblVipNo.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVipNo.ForeColor = System.Drawing.Color.White;
            this.lblVipNo.Location = new System.Drawing.Point(77, 20);
            this.lblVipNo.Name = "lblVipNo";
            this.lblVipNo.Size = new System.Drawing.Size(73, 20);
            this.lblVipNo.TabIndex = 47;
            this.lblVipNo.Text = "88888888";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(16, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 20);
            this.label5.TabIndex = 46;
            this.label5.Text = "营业员：";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(297, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 20);
            this.label3.TabIndex = 45;
            this.label3.Text = "余   额：";
            // 
            // lblOper
            // 
            this.lblOper.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOper.AutoSize = true;
            this.lblOper.BackColor = System.Drawing.Color.Transparent;
            this.lblOper.Font = new System.Drawing.Font("微软雅黑", 10F);
            this.lblOper.ForeColor = System.Drawing.Color.White;
            this.lblOper.Location = new System.Drawing.Point(356, 84);
            this.lblOper.Name = "lblOper";
            this.lblOper.Size = new System.Drawing.Size(79, 20);
            this.lblOper.TabIndex = 41;
            this.lblOper.Text = "系统管理员";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(297, 20);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 20);
            this.label4.TabIndex = 44;
            this.label4.Text = "姓   名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(16, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 20);
            this.label2.TabIndex = 43;
            this.label2.Text = "积   分：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(16, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 20);
            this.label1.TabIndex = 42;
            this.label1.Text = "会员号：";
            // 
            // USaleCardHead
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(215, 222, 233);
            this.Controls.Add(this.panelLineEx1);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "USaleCardHead";
            this.Size = new System.Drawing.Size(464, 183);
            this.Load += new System.EventHandler(this.USaleCardHead_Load);
            this.Resize += new System.EventHandler(this.USaleCardHead_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picReMark)).EndInit();
            this.panelLineEx1.ResumeLayout(false);
            this.panelLineEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.PictureBox picReMark;
        public System.Windows.Forms.Label lblSheetNo;
        private MILELOR.Cloud.POS.ControlEx.PanelLineEx panelLineEx1;
        private System.Windows.Forms.Label lblOperIdtitle;
        private System.Windows.Forms.Label lblSaleMan;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblvipMoeny;
        private System.Windows.Forms.Label lblvipIntegral;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblOper;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lblMianSheetno;
    }
}
