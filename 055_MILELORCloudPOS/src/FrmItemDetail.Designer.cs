using MILELOR.Cloud.POS.ControlEx;
using System;
using System.Windows.Forms;


namespace MILELOR.Cloud.POS
{
    partial class FrmItemDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmItemDetail));
            this.pnlStockQty = new Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.uImgItemPage = new MILELOR.Cloud.POS.ControlEx.UImgItems();
            this.lblload = new System.Windows.Forms.Label();
            this.pnlTitle = new MILELOR.Cloud.POS.ControlEx.PanelLine(this.components);
            this.rdbAmt = new System.Windows.Forms.RadioButton();
            this.rdbQty = new System.Windows.Forms.RadioButton();
            this.lblNum = new System.Windows.Forms.Label();
            this.lblStockName = new System.Windows.Forms.Label();
            this.lblStockNum = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblprice = new System.Windows.Forms.Label();
            this.lblPriceUnit = new System.Windows.Forms.Label();
            this.txtNum = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.lblunitName = new System.Windows.Forms.Label();
            this.bntunit = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.bntMaxunit = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.picItemPIC = new System.Windows.Forms.PictureBox();
            this.numerKeyBoard1 = new MILELOR.Cloud.POS.ControlEx.NumerKeyBoard();
            this.lblStock_name = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlStockQty.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntunit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntMaxunit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picItemPIC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            base.SuspendLayout();
            // 
            // pnlStockQty
            // 
            this.pnlStockQty.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlStockQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlStockQty.Controls.Add(this.panel1);
            this.pnlStockQty.Controls.Add(this.pnlTitle);
            this.pnlStockQty.Controls.Add(this.picItemPIC);
            this.pnlStockQty.Controls.Add(this.numerKeyBoard1);
            this.pnlStockQty.Controls.Add(this.lblStock_name);
            this.pnlStockQty.Location = new System.Drawing.Point(5, 7);
            this.pnlStockQty.Name = "pnlStockQty";
            this.pnlStockQty.Size = new System.Drawing.Size(719, 571);
            this.pnlStockQty.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.uImgItemPage);
            this.panel1.Controls.Add(this.lblload);
            this.panel1.Location = new System.Drawing.Point(83, 521);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 45);
            this.panel1.TabIndex = 38;
            // 
            // uImgItemPage
            // 
            this.uImgItemPage.BackColor = System.Drawing.Color.Transparent;
            this.uImgItemPage.ImgCount = 0;
            this.uImgItemPage.ImgIndex = 0;
            this.uImgItemPage.Location = new System.Drawing.Point(18, 3);
            this.uImgItemPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uImgItemPage.Name = "uImgItemPage";
            this.uImgItemPage.Size = new System.Drawing.Size(170, 38);
            this.uImgItemPage.TabIndex = 36;
            this.uImgItemPage.Visible = false;
            this.uImgItemPage.ImgPagePre += new System.Action(this.uImgItemPage_ImgPagePre);
            this.uImgItemPage.ImgPgeNext += new System.Action(this.uImgItemPage_ImgPgeNext);
            // 
            // lblload
            // 
            this.lblload.AutoSize = true;
            this.lblload.BackColor = System.Drawing.Color.Transparent;
            this.lblload.ForeColor = System.Drawing.Color.Silver;
            this.lblload.Location = new System.Drawing.Point(47, 14);
            this.lblload.Name = "lblload";
            this.lblload.Size = new System.Drawing.Size(89, 17);
            this.lblload.TabIndex = 35;
            this.lblload.Text = "正在加载图片...";
            // 
            // pnlTitle
            // 
            this.pnlTitle.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.pnlTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTitle.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTitle.Controls.Add(this.rdbAmt);
            this.pnlTitle.Controls.Add(this.rdbQty);
            this.pnlTitle.Controls.Add(this.lblNum);
            this.pnlTitle.Controls.Add(this.lblStockName);
            this.pnlTitle.Controls.Add(this.lblStockNum);
            this.pnlTitle.Controls.Add(this.label2);
            this.pnlTitle.Controls.Add(this.lblname);
            this.pnlTitle.Controls.Add(this.label3);
            this.pnlTitle.Controls.Add(this.lblprice);
            this.pnlTitle.Controls.Add(this.lblPriceUnit);
            this.pnlTitle.Controls.Add(this.txtNum);
            this.pnlTitle.Controls.Add(this.lblunitName);
            this.pnlTitle.Controls.Add(this.bntunit);
            this.pnlTitle.Controls.Add(this.bntMaxunit);
            this.pnlTitle.CornerRadius = 8;
            this.pnlTitle.GotColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlTitle.Grp = 1;
            this.pnlTitle.Location = new System.Drawing.Point(6, 3);
            this.pnlTitle.LostColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new System.Drawing.Size(706, 115);
            this.pnlTitle.TabIndex = 37;
            // 
            // rdbAmt
            // 
            this.rdbAmt.AutoSize = true;
            this.rdbAmt.BackColor = System.Drawing.Color.Transparent;
            this.rdbAmt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbAmt.ForeColor = System.Drawing.Color.White;
            this.rdbAmt.Location = new System.Drawing.Point(606, 9);
            this.rdbAmt.Name = "rdbAmt";
            this.rdbAmt.Size = new System.Drawing.Size(60, 25);
            this.rdbAmt.TabIndex = 39;
            this.rdbAmt.Text = "金额";
            this.rdbAmt.UseVisualStyleBackColor = false;
            this.rdbAmt.CheckedChanged += new System.EventHandler(this.rdbAmt_CheckedChanged);
            // 
            // rdbQty
            // 
            this.rdbQty.AutoSize = true;
            this.rdbQty.BackColor = System.Drawing.Color.Transparent;
            this.rdbQty.Checked = true;
            this.rdbQty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdbQty.ForeColor = System.Drawing.Color.White;
            this.rdbQty.Location = new System.Drawing.Point(538, 9);
            this.rdbQty.Name = "rdbQty";
            this.rdbQty.Size = new System.Drawing.Size(60, 25);
            this.rdbQty.TabIndex = 38;
            this.rdbQty.TabStop = true;
            this.rdbQty.Text = "数量";
            this.rdbQty.UseVisualStyleBackColor = false;
            this.rdbQty.CheckedChanged += new System.EventHandler(this.rdbQty_CheckedChanged);
            // 
            // lblNum
            // 
            this.lblNum.AutoSize = true;
            this.lblNum.BackColor = System.Drawing.Color.Transparent;
            this.lblNum.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNum.ForeColor = System.Drawing.Color.White;
            this.lblNum.Location = new System.Drawing.Point(470, 71);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(58, 21);
            this.lblNum.TabIndex = 7;
            this.lblNum.Text = "数量：";
            // 
            // lblStockName
            // 
            this.lblStockName.AutoSize = true;
            this.lblStockName.BackColor = System.Drawing.Color.Transparent;
            this.lblStockName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStockName.ForeColor = System.Drawing.Color.White;
            this.lblStockName.Location = new System.Drawing.Point(305, 71);
            this.lblStockName.Name = "lblStockName";
            this.lblStockName.Size = new System.Drawing.Size(58, 21);
            this.lblStockName.TabIndex = 34;
            this.lblStockName.Text = "库存：";
            this.lblStockName.Visible = false;
            // 
            // lblStockNum
            // 
            this.lblStockNum.AutoSize = true;
            this.lblStockNum.BackColor = System.Drawing.Color.Transparent;
            this.lblStockNum.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStockNum.ForeColor = System.Drawing.Color.White;
            this.lblStockNum.Location = new System.Drawing.Point(368, 71);
            this.lblStockNum.Name = "lblStockNum";
            this.lblStockNum.Size = new System.Drawing.Size(68, 21);
            this.lblStockNum.TabIndex = 35;
            this.lblStockNum.Text = "lblstock";
            this.lblStockNum.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(3, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 21);
            this.label2.TabIndex = 29;
            this.label2.Text = "名称：";
            // 
            // lblname
            // 
            this.lblname.AutoSize = true;
            this.lblname.BackColor = System.Drawing.Color.Transparent;
            this.lblname.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblname.ForeColor = System.Drawing.Color.White;
            this.lblname.Location = new System.Drawing.Point(70, 11);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(71, 21);
            this.lblname.TabIndex = 30;
            this.lblname.Text = "lblname";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(305, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 21);
            this.label3.TabIndex = 31;
            this.label3.Text = "单价：";
            // 
            // lblprice
            // 
            this.lblprice.AutoSize = true;
            this.lblprice.BackColor = System.Drawing.Color.Transparent;
            this.lblprice.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblprice.ForeColor = System.Drawing.Color.White;
            this.lblprice.Location = new System.Drawing.Point(371, 11);
            this.lblprice.Name = "lblprice";
            this.lblprice.Size = new System.Drawing.Size(65, 21);
            this.lblprice.TabIndex = 32;
            this.lblprice.Text = "lblprice";
            // 
            // lblPriceUnit
            // 
            this.lblPriceUnit.AutoSize = true;
            this.lblPriceUnit.BackColor = System.Drawing.Color.Transparent;
            this.lblPriceUnit.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPriceUnit.ForeColor = System.Drawing.Color.Silver;
            this.lblPriceUnit.Location = new System.Drawing.Point(447, 12);
            this.lblPriceUnit.Name = "lblPriceUnit";
            this.lblPriceUnit.Size = new System.Drawing.Size(23, 20);
            this.lblPriceUnit.TabIndex = 33;
            this.lblPriceUnit.Text = "元";
            // 
            // txtNum
            // 
            this.txtNum.EnterToTab = false;
            this.txtNum.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtNum.HintText = "请输入数量";
            this.txtNum.Location = new System.Drawing.Point(538, 66);
            this.txtNum.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.txtNum.MaxLength = 5;
            this.txtNum.Name = "txtNum";
            this.txtNum.Size = new System.Drawing.Size(157, 33);
            this.txtNum.TabIndex = 27;
            this.txtNum.TextHeight = 0;
            // 
            // lblunitName
            // 
            this.lblunitName.AutoSize = true;
            this.lblunitName.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblunitName.ForeColor = System.Drawing.Color.White;
            this.lblunitName.Location = new System.Drawing.Point(3, 71);
            this.lblunitName.Name = "lblunitName";
            this.lblunitName.Size = new System.Drawing.Size(58, 21);
            this.lblunitName.TabIndex = 4;
            this.lblunitName.Text = "单位：";
            // 
            // bntunit
            // 
            this.bntunit.BorderColor = System.Drawing.Color.Transparent;
            this.bntunit.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntunit.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PureText;
            this.bntunit.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
            this.bntunit.ButtonLostColor = System.Drawing.Color.FromArgb(21, 184, 199);
            this.bntunit.ButtonText = "";
            this.bntunit.CornerRadius = 8;
            this.bntunit.EnterColor = System.Drawing.Color.Green;
            this.bntunit.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntunit.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.bntunit.Grp = 2;
            this.bntunit.HotKey = "";
            this.bntunit.IsPay = "0";
            this.bntunit.Location = new System.Drawing.Point(76, 55);
            this.bntunit.Name = "bntunit";
            this.bntunit.Size = new System.Drawing.Size(81, 53);
            this.bntunit.TabIndex = 3;
            this.bntunit.TabStop = false;
            this.bntunit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntunit.Click += new System.EventHandler(this.bntunit_Click);
            // 
            // bntMaxunit
            // 
            this.bntMaxunit.BorderColor = System.Drawing.Color.Transparent;
            this.bntMaxunit.BorderType = System.Windows.Forms.DockStyle.None;
            this.bntMaxunit.BtnStyle = MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.PureText;
            this.bntMaxunit.ButtonGotColor = System.Drawing.Color.FromArgb(13, 202, 220);
            this.bntMaxunit.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bntMaxunit.ButtonText = "";
            this.bntMaxunit.CornerRadius = 8;
            this.bntMaxunit.EnterColor = System.Drawing.Color.Green;
            this.bntMaxunit.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntMaxunit.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.bntMaxunit.Grp = 2;
            this.bntMaxunit.HotKey = "";
            this.bntMaxunit.IsPay = "0";
            this.bntMaxunit.Location = new System.Drawing.Point(183, 55);
            this.bntMaxunit.Name = "bntMaxunit";
            this.bntMaxunit.Size = new System.Drawing.Size(81, 53);
            this.bntMaxunit.TabIndex = 5;
            this.bntMaxunit.TabStop = false;
            this.bntMaxunit.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntMaxunit.Click += new System.EventHandler(this.bntMaxunit_Click);
            // 
            // picItemPIC
            // 
            this.picItemPIC.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picItemPIC.BackgroundImage")));
            this.picItemPIC.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picItemPIC.Location = new System.Drawing.Point(3, 148);
            this.picItemPIC.Name = "picItemPIC";
            this.picItemPIC.Size = new System.Drawing.Size(355, 367);
            this.picItemPIC.TabIndex = 2;
            this.picItemPIC.TabStop = false;
            this.picItemPIC.Click += new System.EventHandler(this.picItemPIC_Click);
            // 
            // numerKeyBoard1
            // 
            this.numerKeyBoard1.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            this.numerKeyBoard1.Location = new System.Drawing.Point(371, 134);
            this.numerKeyBoard1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.numerKeyBoard1.Name = "numerKeyBoard1";
            this.numerKeyBoard1.Size = new System.Drawing.Size(341, 426);
            this.numerKeyBoard1.TabIndex = 28;
            // 
            // lblStock_name
            // 
            this.lblStock_name.AutoSize = true;
            this.lblStock_name.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblStock_name.ForeColor = System.Drawing.Color.Silver;
            this.lblStock_name.Location = new System.Drawing.Point(9, 121);
            this.lblStock_name.Name = "lblStock_name";
            this.lblStock_name.Size = new System.Drawing.Size(58, 21);
            this.lblStock_name.TabIndex = 0;
            this.lblStock_name.Text = "图片：";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(683, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(41, 38);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // FrmItemDetail
            // 
            base.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(50, 50, 50);
            base.ClientSize = new System.Drawing.Size(730, 586);
            base.Controls.Add(this.pnlStockQty);
            base.Controls.Add(this.pictureBox1);
            base.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            base.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            base.Name = "FrmItemDetail";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmItemDetail";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmItemDetail_FormClosing);
            this.Load += new System.EventHandler(this.FrmItemDetail_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmItemDetail_KeyDown);
            this.pnlStockQty.ResumeLayout(false);
            this.pnlStockQty.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bntunit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntMaxunit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picItemPIC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            base.ResumeLayout(false);

        }

        #endregion

        private PictureBox pictureBox1;
        private Panel pnlStockQty;
        private Label lblStock_name;
        private Bntex bntMaxunit;
        private Label lblunitName;
        private Bntex bntunit;        
        private PictureBox picItemPIC;
        private Label lblNum;
        private TextBoxEx txtNum;
        private NumerKeyBoard numerKeyBoard1;
        private Label lblname;
        private Label label2;
        private Label lblprice;
        private Label label3;
        private Label lblPriceUnit;
        private Panel panel1;
        private Label lblload;
        private UImgItems uImgItemPage;
        private PanelLine pnlTitle;
        private Label lblStockName;
        private Label lblStockNum;
        private RadioButton rdbAmt;
        private RadioButton rdbQty;
    }
}
