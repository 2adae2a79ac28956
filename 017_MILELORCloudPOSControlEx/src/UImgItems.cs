/*
 * Shows a pager strip with a back button, a forward button and an "index/count" label between
 * them, so a host can step through numbered images. Each button changes ImgIndex through its
 * property, which rewrites the label, and then raises ImgPagePre or ImgPgeNext so the host can
 * show the new image. Layout is recomputed on Load and on every Resize.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
	public class UImgItems:UserControl
	{
        private Bntex bntNext;
        private Bntex bntpre;
        private Label lblImgIndex;
        private IContainer components = null;

        public UImgItems() {
            InitializeComponent();
            // Runs after InitializeComponent because it writes to the label created there,
            // replacing the designer text "0/0" with "1/1".
            SetImgPage();
        }

        public event Action ImgPagePre;
        public event Action ImgPgeNext;

        private void UImgItems_Resize(object sender, EventArgs e) {
            iniControl();
        }

        private void UImgItems_Load(object sender, EventArgs e) {
            iniControl();
        }
        /// <summary>
        /// 初始化控件坐标和位置
        /// </summary>
        private void iniControl() {
            // Each button takes a quarter of the width and the label takes the rest. Width 130
            // gives buttons of 32, a label of 66 and the next button at x 98.
            bntpre.Height = this.Height;
            bntNext.Height = this.Height;
            bntNext.Width = this.Width/4;
            bntpre.Width = this.Width/4;
            lblImgIndex.Width = this.Width - bntNext.Width - bntpre.Width;

            bntpre.Location = new Point(0,0);
            // The next button keeps its own Y, while the label is centred vertically against the
            // control height.
            bntNext.Location = new Point(bntpre.Width+lblImgIndex.Width,bntNext.Location.Y);
            lblImgIndex.Location = new Point(bntpre.Width,this.Height/2 - lblImgIndex.Height/2);
        }


        private int _ImgCount = 1;
        [Description("图片张数"), DefaultValue(1)]
        public int ImgCount {
            get { return _ImgCount;}
            set {_ImgCount = value;SetImgPage();}
        }
        private int _ImgIndex = 1;
        /// <summary>
        /// 当前选中项
        /// </summary>
        [Description("当前选中图片"), DefaultValue(1)]
        public int ImgIndex {
            get { return _ImgIndex;}
            set {_ImgIndex = value;SetImgPage();}
        }





        /// <summary>
        /// 设定图片当前页
        /// </summary>
        private void SetImgPage() {
            lblImgIndex.Text = string.Format("{0}/{1}",_ImgIndex,_ImgCount);
        }


        private void bntNext_Click(object sender, EventArgs e) {
            //下一页
            if(ImgIndex < ImgCount) {
                // Going through the property updates the label before the handler runs, so a
                // handler that reads ImgIndex sees the new page.
                ImgIndex += 1;
                Action handler = ImgPgeNext;
                if(handler != null) handler();
            }
        }

        private void bntpre_Click(object sender, EventArgs e) {
            //上一页
            if(ImgIndex > 1) {
                ImgIndex -= 1;
                Action handler = ImgPagePre;
                if(handler != null) handler();
            }
        }

        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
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
            this.lblImgIndex.ForeColor = System.Drawing.Color.FromArgb(224, 224, 224);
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
            this.bntpre.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntpre.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bntpre.ButtonText = "<";
            this.bntpre.CornerRadius = 8;
            this.bntpre.EnterColor = System.Drawing.Color.Green;
            this.bntpre.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntpre.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.bntpre.Grp = 2;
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
            this.bntNext.ButtonGotColor = System.Drawing.Color.FromArgb(153, 147, 145);
            this.bntNext.ButtonLostColor = System.Drawing.Color.FromArgb(128, 128, 128);
            this.bntNext.ButtonText = ">";
            this.bntNext.CornerRadius = 8;
            this.bntNext.EnterColor = System.Drawing.Color.Green;
            this.bntNext.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bntNext.ForeFont = new System.Drawing.Font("宋体", 12F);
            this.bntNext.Grp = 2;
            this.bntNext.Location = new System.Drawing.Point(86, 0);
            this.bntNext.Name = "bntNext";
            this.bntNext.Size = new System.Drawing.Size(40, 26);
            this.bntNext.TabIndex = 0;
            this.bntNext.TabStop = false;
            this.bntNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bntNext.Click += new System.EventHandler(this.bntNext_Click);
            //
            // UImgItems
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblImgIndex);
            this.Controls.Add(this.bntpre);
            this.Controls.Add(this.bntNext);
            this.Name = "UImgItems";
            this.Size = new System.Drawing.Size(130, 27);
            this.Load += new System.EventHandler(this.UImgItems_Load);
            this.Resize += new System.EventHandler(this.UImgItems_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.bntpre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bntNext)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
