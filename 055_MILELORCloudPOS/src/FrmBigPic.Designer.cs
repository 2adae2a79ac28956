using System.Windows.Forms;
namespace MILELOR.Cloud.POS
{
    partial class FrmBigPic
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.picItemImg = new System.Windows.Forms.PictureBox();
            this.uImgItemPage = new MILELOR.Cloud.POS.ControlEx.UImgItems();
            ((System.ComponentModel.ISupportInitialize)(this.picItemImg)).BeginInit();
            this.SuspendLayout();
            // 
            // picItemImg
            // 
            this.picItemImg.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picItemImg.Location = new System.Drawing.Point(43, 25);
            this.picItemImg.Name = "picItemImg";
            this.picItemImg.Size = new System.Drawing.Size(669, 621);
            this.picItemImg.TabIndex = 0;
            this.picItemImg.TabStop = false;
            this.picItemImg.Click += new System.EventHandler(this.picItemImg_Click);
            // 
            // uImgItemPage
            // 
            this.uImgItemPage.BackColor = System.Drawing.Color.Transparent;
            this.uImgItemPage.ImgCount = 0;
            this.uImgItemPage.ImgIndex = 0;
            this.uImgItemPage.Location = new System.Drawing.Point(314, 622);
            this.uImgItemPage.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.uImgItemPage.Name = "uImgItemPage";
            this.uImgItemPage.Size = new System.Drawing.Size(226, 72);
            this.uImgItemPage.TabIndex = 37;
            this.uImgItemPage.Visible = false;
            this.uImgItemPage.ImgPagePre += new System.Action(this.uImgItemPage_ImgPagePre);
            this.uImgItemPage.ImgPgeNext += new System.Action(this.uImgItemPage_ImgPgeNext);
            // 
            // FrmBigPic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(761, 709);
            this.Controls.Add(this.uImgItemPage);
            this.Controls.Add(this.picItemImg);
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.Name = "FrmBigPic";
            this.Text = "FrmBigPic";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmBigPic_Load);
            this.Click += new System.EventHandler(this.FrmBigPic_Click);
            this.KeyDown += new KeyEventHandler(this.FrmBigPic_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picItemImg)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picItemImg;
        private ControlEx.UImgItems uImgItemPage;
    }
}
