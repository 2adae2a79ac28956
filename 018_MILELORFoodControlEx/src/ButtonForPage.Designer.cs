namespace MILELOR.Food.ControlEx
{
    partial class ButtonForPage
    {
        private LabelEx lblPerNumber;
        private ComboBoxEx cmbQueryNumber;
        private ButtonEx btnFirstPage;
        private ButtonEx btnPerPage;
        private ButtonEx btnNextPage;
        private ButtonEx btnLastPage;
        private ButtonEx btnFlushPage;
        private LabelEx lblDi;
        private TextBoxEx txtPageIndex;
        private LabelEx lblTotalPage;
        private LabelEx lblTotalDetail;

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
            this.components = new System.ComponentModel.Container();
            this.txtPageIndex = new TextBoxEx(this.components);
            this.btnFlushPage = new ButtonEx(this.components);
            this.btnLastPage = new ButtonEx(this.components);
            this.btnPerPage = new ButtonEx(this.components);
            this.btnNextPage = new ButtonEx(this.components);
            this.btnFirstPage = new ButtonEx(this.components);
            this.cmbQueryNumber = new ComboBoxEx(this.components);
            this.lblTotalPage = new LabelEx(this.components);
            this.lblTotalDetail = new LabelEx(this.components);
            this.lblDi = new LabelEx(this.components);
            this.lblPerNumber = new LabelEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.btnFlushPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLastPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPerPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFirstPage)).BeginInit();
            this.SuspendLayout();
            // 
            // txtPageIndex
            // 
            this.txtPageIndex.EnterToTab = false;
            this.txtPageIndex.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPageIndex.Location = new System.Drawing.Point(211, 11);
            this.txtPageIndex.Name = "txtPageIndex";
            this.txtPageIndex.Size = new System.Drawing.Size(44, 23);
            this.txtPageIndex.TabIndex = 10;
            this.txtPageIndex.Text = "1234";
            this.txtPageIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPageIndex.TextType = 1;
            this.txtPageIndex.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPageIndex_KeyDown);
            // 
            // btnFlushPage
            // 
            this.btnFlushPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnFlushPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFlushPage.BtnStyle = ButtonEx.ButtonStyle.Button1;
            this.btnFlushPage.ButtonGotColor = System.Drawing.Color.FromArgb(72, 133, 215);
            this.btnFlushPage.ButtonLostColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnFlushPage.ButtonText = "刷新";
            this.btnFlushPage.CornerRadius = 8;
            this.btnFlushPage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFlushPage.ForeFont = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFlushPage.Grp = 2;
            this.btnFlushPage.Location = new System.Drawing.Point(332, 6);
            this.btnFlushPage.Name = "btnFlushPage";
            this.btnFlushPage.Size = new System.Drawing.Size(64, 32);
            this.btnFlushPage.TabIndex = 9;
            this.btnFlushPage.TabStop = false;
            this.btnFlushPage.Text = "刷新";
            this.btnFlushPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFlushPage.UseVisualStyleBackColor = false;
            this.btnFlushPage.Click += new System.EventHandler(this.btnFlashPage_Click);
            // 
            // btnLastPage
            // 
            this.btnLastPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnLastPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnLastPage.BtnStyle = ButtonEx.ButtonStyle.Button1;
            this.btnLastPage.ButtonGotColor = System.Drawing.Color.FromArgb(72, 133, 215);
            this.btnLastPage.ButtonLostColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnLastPage.ButtonText = ">|";
            this.btnLastPage.CornerRadius = 8;
            this.btnLastPage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnLastPage.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnLastPage.Grp = 2;
            this.btnLastPage.Location = new System.Drawing.Point(140, 6);
            this.btnLastPage.Name = "btnLastPage";
            this.btnLastPage.Size = new System.Drawing.Size(37, 32);
            this.btnLastPage.TabIndex = 9;
            this.btnLastPage.TabStop = false;
            this.btnLastPage.Text = ">|";
            this.btnLastPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnLastPage.UseVisualStyleBackColor = false;
            this.btnLastPage.Click += new System.EventHandler(this.btnLastPage_Click);
            // 
            // btnPerPage
            // 
            this.btnPerPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnPerPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnPerPage.BtnStyle = ButtonEx.ButtonStyle.Button1;
            this.btnPerPage.ButtonGotColor = System.Drawing.Color.FromArgb(72, 133, 215);
            this.btnPerPage.ButtonLostColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnPerPage.ButtonText = "<";
            this.btnPerPage.CornerRadius = 8;
            this.btnPerPage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPerPage.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnPerPage.Grp = 2;
            this.btnPerPage.Location = new System.Drawing.Point(447, 6);
            this.btnPerPage.Name = "btnPerPage";
            this.btnPerPage.Size = new System.Drawing.Size(39, 32);
            this.btnPerPage.TabIndex = 9;
            this.btnPerPage.TabStop = false;
            this.btnPerPage.Text = "<";
            this.btnPerPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPerPage.UseVisualStyleBackColor = false;
            this.btnPerPage.Click += new System.EventHandler(this.btnPerPage_Click);
            // 
            // btnNextPage
            // 
            this.btnNextPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnNextPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnNextPage.BtnStyle = ButtonEx.ButtonStyle.Button1;
            this.btnNextPage.ButtonGotColor = System.Drawing.Color.FromArgb(72, 133, 215);
            this.btnNextPage.ButtonLostColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnNextPage.ButtonText = ">";
            this.btnNextPage.CornerRadius = 8;
            this.btnNextPage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextPage.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnNextPage.Grp = 2;
            this.btnNextPage.Location = new System.Drawing.Point(99, 6);
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Size = new System.Drawing.Size(37, 32);
            this.btnNextPage.TabIndex = 9;
            this.btnNextPage.TabStop = false;
            this.btnNextPage.Text = ">";
            this.btnNextPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnNextPage.UseVisualStyleBackColor = false;
            this.btnNextPage.Click += new System.EventHandler(this.btnNextPage_Click);
            // 
            // btnFirstPage
            // 
            this.btnFirstPage.BorderColor = System.Drawing.Color.FromArgb(254, 178, 69);
            this.btnFirstPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnFirstPage.BtnStyle = ButtonEx.ButtonStyle.Button1;
            this.btnFirstPage.ButtonGotColor = System.Drawing.Color.FromArgb(72, 133, 215);
            this.btnFirstPage.ButtonLostColor = System.Drawing.Color.FromArgb(104, 164, 245);
            this.btnFirstPage.ButtonText = "|<";
            this.btnFirstPage.CornerRadius = 8;
            this.btnFirstPage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFirstPage.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.btnFirstPage.Grp = 2;
            this.btnFirstPage.Location = new System.Drawing.Point(403, 6);
            this.btnFirstPage.Name = "btnFirstPage";
            this.btnFirstPage.Size = new System.Drawing.Size(39, 32);
            this.btnFirstPage.TabIndex = 9;
            this.btnFirstPage.TabStop = false;
            this.btnFirstPage.Text = "|<";
            this.btnFirstPage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFirstPage.UseVisualStyleBackColor = false;
            this.btnFirstPage.Click += new System.EventHandler(this.btnFirstPage_Click);
            // 
            // cmbQueryNumber
            // 
            this.cmbQueryNumber.BackColor = System.Drawing.Color.White;
            this.cmbQueryNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQueryNumber.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cmbQueryNumber.FormattingEnabled = true;
            this.cmbQueryNumber.IntegralHeight = false;
            this.cmbQueryNumber.ItemHeight = 17;
            this.cmbQueryNumber.Items.AddRange(new object[] {
            "50",
            "100"});
            this.cmbQueryNumber.Location = new System.Drawing.Point(39, 10);
            this.cmbQueryNumber.Name = "cmbQueryNumber";
            this.cmbQueryNumber.Size = new System.Drawing.Size(54, 25);
            this.cmbQueryNumber.TabIndex = 8;
            this.cmbQueryNumber.SelectedIndexChanged += new System.EventHandler(this.cmbQueryNumber_SelectedIndexChanged);
            // 
            // lblTotalPage
            // 
            this.lblTotalPage.AutoSize = true;
            this.lblTotalPage.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalPage.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblTotalPage.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblTotalPage.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalPage.Location = new System.Drawing.Point(262, 14);
            this.lblTotalPage.Name = "lblTotalPage";
            this.lblTotalPage.Size = new System.Drawing.Size(60, 17);
            this.lblTotalPage.TabIndex = 0;
            this.lblTotalPage.Text = "共5002页";
            // 
            // lblTotalDetail
            // 
            this.lblTotalDetail.AutoSize = true;
            this.lblTotalDetail.BackColor = System.Drawing.Color.Transparent;
            this.lblTotalDetail.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblTotalDetail.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblTotalDetail.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotalDetail.Location = new System.Drawing.Point(488, 14);
            this.lblTotalDetail.Name = "lblTotalDetail";
            this.lblTotalDetail.Size = new System.Drawing.Size(129, 17);
            this.lblTotalDetail.TabIndex = 0;
            this.lblTotalDetail.Text = "1到50，共1234条记录";
            // 
            // lblDi
            // 
            this.lblDi.AutoSize = true;
            this.lblDi.BackColor = System.Drawing.Color.Transparent;
            this.lblDi.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblDi.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblDi.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDi.Location = new System.Drawing.Point(187, 14);
            this.lblDi.Name = "lblDi";
            this.lblDi.Size = new System.Drawing.Size(20, 17);
            this.lblDi.TabIndex = 0;
            this.lblDi.Text = "第";
            // 
            // lblPerNumber
            // 
            this.lblPerNumber.AutoSize = true;
            this.lblPerNumber.BackColor = System.Drawing.Color.Transparent;
            this.lblPerNumber.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblPerNumber.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblPerNumber.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPerNumber.Location = new System.Drawing.Point(4, 14);
            this.lblPerNumber.Name = "lblPerNumber";
            this.lblPerNumber.Size = new System.Drawing.Size(32, 17);
            this.lblPerNumber.TabIndex = 0;
            this.lblPerNumber.Text = "每页";
            // 
            // ButtonForPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtPageIndex);
            this.Controls.Add(this.btnFlushPage);
            this.Controls.Add(this.btnLastPage);
            this.Controls.Add(this.btnPerPage);
            this.Controls.Add(this.btnNextPage);
            this.Controls.Add(this.btnFirstPage);
            this.Controls.Add(this.cmbQueryNumber);
            this.Controls.Add(this.lblTotalPage);
            this.Controls.Add(this.lblTotalDetail);
            this.Controls.Add(this.lblDi);
            this.Controls.Add(this.lblPerNumber);
            this.Name = "ButtonForPage";
            this.Size = new System.Drawing.Size(623, 40);
            this.Load += new System.EventHandler(this.DataGridPageBar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnFlushPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnLastPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPerPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNextPage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFirstPage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
