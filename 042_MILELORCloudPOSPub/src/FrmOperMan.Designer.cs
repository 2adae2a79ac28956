using MILELOR.Cloud.POS.ControlEx;
namespace MILELOR.Cloud.POS.Pub
{
    partial class FrmSaleMan
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtSaleMan;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnEsc;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox grpLst;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private UImgItemsNew uImgItemPage;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lbltips;
        private PanelEx panelEx1;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblLastSaleMan;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSaleMan));
            this.grpLst = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelEx1 = new MILELOR.Cloud.POS.ControlEx.PanelEx(this.components);
            this.lbltips = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.txtSaleMan = new MILELOR.Cloud.POS.ControlEx.TextBoxEx(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.uImgItemPage = new MILELOR.Cloud.POS.ControlEx.UImgItemsNew();
            this.btnEsc = new MILELOR.Cloud.POS.ControlEx.Bntex();
            this.lblLastSaleMan = new MILELOR.Cloud.POS.ControlEx.LabelEx(this.components);
            this.panel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Size = new System.Drawing.Size(0, 25);
            this.lblTitle.Text = "";
            // 
            // grpLst
            // 
            this.grpLst.Location = new System.Drawing.Point(8, 112);
            this.grpLst.Name = "grpLst";
            this.grpLst.Size = new System.Drawing.Size(784, 425);
            this.grpLst.TabIndex = 8;
            this.grpLst.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelEx1);
            this.panel1.Controls.Add(this.txtSaleMan);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(2, 52);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(796, 54);
            this.panel1.TabIndex = 7;
            // 
            // panelEx1
            // 
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.lblLastSaleMan);
            this.panelEx1.Controls.Add(this.lbltips);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx1.Location = new System.Drawing.Point(360, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(436, 54);
            this.panelEx1.TabIndex = 8;
            // 
            // lbltips
            // 
            this.lbltips.AutoSize = true;
            this.lbltips.BackColor = System.Drawing.Color.Transparent;
            this.lbltips.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbltips.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lbltips.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbltips.BorderType = System.Windows.Forms.DockStyle.None;
            this.lbltips.BorderWidth = 1;
            this.lbltips.ForeColor = System.Drawing.Color.Red;
            this.lbltips.FunckeyHeight = 15;
            this.lbltips.FuncKeyText = "";
            this.lbltips.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbltips.Location = new System.Drawing.Point(194, 33);
            this.lbltips.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lbltips.Name = "lbltips";
            this.lbltips.Size = new System.Drawing.Size(234, 17);
            this.lbltips.TabIndex = 7;
            this.lbltips.Text = "(注意：当前按ESC 默认上个商品的营业员)";
            this.lbltips.Visible = false;
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.BackColor = System.Drawing.SystemColors.Window;
            this.txtSaleMan.EnterToTab = false;
            this.txtSaleMan.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.txtSaleMan.HintText = "请输入营业员编号";
            this.txtSaleMan.Location = new System.Drawing.Point(13, 10);
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.Size = new System.Drawing.Size(250, 30);
            this.txtSaleMan.TabIndex = 1;
            this.txtSaleMan.TextHeight = 30;
            this.txtSaleMan.TextChanged += new System.EventHandler(this.txtSaleMan_TextChanged);
            this.txtSaleMan.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSaleMan_KeyDown);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(273, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(66, 30);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.btnEsc);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(2, 543);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(796, 65);
            this.panel2.TabIndex = 9;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.uImgItemPage);
            this.panel3.Location = new System.Drawing.Point(315, 10);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(200, 45);
            this.panel3.TabIndex = 39;
            // 
            // uImgItemPage
            // 
            this.uImgItemPage.BackColor = System.Drawing.Color.Transparent;
            this.uImgItemPage.ImgCount = 0;
            this.uImgItemPage.ImgIndex = 0;
            this.uImgItemPage.Location = new System.Drawing.Point(15, 3);
            this.uImgItemPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.uImgItemPage.Name = "uImgItemPage";
            this.uImgItemPage.Size = new System.Drawing.Size(170, 38);
            this.uImgItemPage.TabIndex = 36;
            this.uImgItemPage.Visible = false;
            this.uImgItemPage.ImgPagePre += new System.Action(this.uImgItemPage_ImgPagePre);
            this.uImgItemPage.ImgPgeNext += new System.Action(this.uImgItemPage_ImgPgeNext);
            // 
            // btnEsc
            // 
            this.btnEsc.BorderColor = System.Drawing.Color.Transparent;
            this.btnEsc.BorderType = System.Windows.Forms.DockStyle.None;
            this.btnEsc.BtnStyle = ((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle)((MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.CancelBtn | MILELOR.Cloud.POS.ControlEx.Bntex.ButtonStyle.NoKbdKeyPressBtn)));
            this.btnEsc.ButtonGotColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnEsc.ButtonLostColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(148)))), ((int)(((byte)(255)))));
            this.btnEsc.ButtonText = "取消(Esc)";
            this.btnEsc.CornerRadius = 8;
            this.btnEsc.EnterColor = System.Drawing.Color.Green;
            this.btnEsc.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEsc.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.btnEsc.ForeFont = new System.Drawing.Font("微软雅黑", 9F);
            this.btnEsc.Grp = 2;
            this.btnEsc.HotKey = "";
            this.btnEsc.IsPay = "0";
            this.btnEsc.Location = new System.Drawing.Point(657, 8);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(120, 50);
            this.btnEsc.TabIndex = 4;
            this.btnEsc.TabStop = false;
            this.btnEsc.Text = "取消(Esc)";
            this.btnEsc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // lblLastSaleMan
            // 
            this.lblLastSaleMan.AutoSize = true;
            this.lblLastSaleMan.BackColor = System.Drawing.Color.Transparent;
            this.lblLastSaleMan.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLastSaleMan.BorderSides = MILELOR.Cloud.POS.ControlEx.LabelEx.EBorderSides.None;
            this.lblLastSaleMan.BorderSidesColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lblLastSaleMan.BorderType = System.Windows.Forms.DockStyle.None;
            this.lblLastSaleMan.BorderWidth = 1;
            this.lblLastSaleMan.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLastSaleMan.FunckeyHeight = 15;
            this.lblLastSaleMan.FuncKeyText = "";
            this.lblLastSaleMan.FuncKeyTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLastSaleMan.Location = new System.Drawing.Point(13, 5);
            this.lblLastSaleMan.mkeyFont = new System.Drawing.Font("微软雅黑", 10F);
            this.lblLastSaleMan.Name = "lblLastSaleMan";
            this.lblLastSaleMan.Size = new System.Drawing.Size(0, 27);
            this.lblLastSaleMan.TabIndex = 8;
            // 
            // FrmOperMan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 610);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.grpLst);
            this.Text = "FrmOperMan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "A8";
            this.Text = "选择经手人";
            this.Load += new System.EventHandler(this.FrmOperMan_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmOperMan_KeyDown);
            this.Controls.SetChildIndex(this.grpLst, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnEsc)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
