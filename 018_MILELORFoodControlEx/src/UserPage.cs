/*
 * Draws a paging button that shows "current/total" and steps between pages with wrap-around,
 * reporting each change through NextPage. The paging state lives in curPage and sizePage, whose
 * setters rebuild the page text and repaint. When the global NewUI setting is on and a
 * BackgroundImage is set, Load adds back and forward arrow labels and clicks on the control body
 * are ignored. Otherwise, a click anywhere on the control advances one page.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using MILELOR.Food.Model;
namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// 自定义页面按钮
    /// </summary>
    public class UserPage: UserControl
    {
        
        #region 构造函数

        /// <summary>
        /// 应用程序构造函数
        /// </summary>
        public UserPage()
        {
          // Makes the control self-painting with double buffering; ResizeRedraw is needed because
          // the text positions depend on the control size.
          InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }

        #endregion
        /// <summary>
        /// Raised with the new 1-based page. It is invoked without a null check, so a handler has
        /// to be attached before clicks on a multi-page control.
        /// </summary>
        public event Action<int> NextPage;//事件的注册过程，从事件对象的指导往事件对象中注册事件处理方法
        private System.ComponentModel.IContainer components = null;
        string buttonText = string.Empty;
        /// <summary>
        /// Holds the current page, which is 1-based; _sizePage holds the page count, where 1 means
        /// no paging.
        /// </summary>
        int _curPage = 1;
        int _sizePage = 1;
        /// <summary>
        /// Advances with wrap-around: with sizePage 3, page 3 becomes 4 and then 1, and NextPage(1)
        /// is raised. With a single page, the value cycles 1 → 2 → 1 and no event is raised.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
          if (PosConfig.PosInstance.itemSetup.NewUI && this.BackgroundImage != null) {
            return;
          }
            curPage += 1;
            if (curPage > _sizePage) curPage = 1;
            if (_sizePage == 1) return;//无分页
            NextPage(curPage);//
        }

        public int curPage
        {
            get { return _curPage; }
            set {
                // The clamp to 1 applies only under NewUI, and there is no upper clamp, so callers
                // keep the value within 1..sizePage.
                if (PosConfig.PosInstance.itemSetup.NewUI) {
                if (value <= 0) value = 1;
                }
                _curPage = value; SetBtn(); }
        }

        public int sizePage
        {
            get { return _sizePage; }
            // Shrinking the count below the current page resets the page to 1: at page 5 of 5,
            // setting sizePage to 3 gives "1/3". _curPage is written directly here, so SetBtn runs
            // once.
            set { _sizePage = value; if (_sizePage < _curPage) _curPage = 1; SetBtn(); }
        }

        /// <summary>
        /// buttonText is what OnPaint draws, so every page change passes through here.
        /// </summary>
        private void SetBtn() {
            buttonText = string.Format("{0}/{1}", curPage, _sizePage);
            this.Invalidate();
        }
      
    
        private void UserPage_Load(object sender, EventArgs e)
        {
          // Arrow labels are built only for the NewUI layout with a BackgroundImage. SetBtn at the
          // end runs in every case, so the page text is set before the first paint.
          if (PosConfig.PosInstance.itemSetup.NewUI && this.BackgroundImage != null) {
            // Chooses the side of the square arrows. For a wide control it starts at half the
            // height and is capped at a quarter of the width: a 146×85 control gives 42, then 36
            // because 146 < 168. For a tall control it is a quarter of the width, capped at a
            // quarter of the height, and a zero result falls back to 10.
            int width = this.Height / 2;
            #region 设置翻页按钮，和按钮背景大小及位置          
            if (this.Width < this.Height) {
                width = this.Width/4;
                if (this.Height < width * 4) {
                    width = this.Height / 4;
                }
            }
            else {
                if (this.Width < width * 4) {
                    width = this.Width / 4;
                }
            }
            if (width <= 0)
              width = 10;
            #region
            Label lblLeft = new Label();
            this.Controls.Add(lblLeft);
            // ReSizeImage disposes the bitmap it is given, and the label keeps the resized copy.
            lblLeft.Image = ReSizeImage(Properties.Resources.上一页,new Size(width, width));
            lblLeft.AutoSize = false;
            lblLeft.Cursor = Cursors.Hand;
            lblLeft.ImageAlign = ContentAlignment.MiddleCenter;
            lblLeft.Width = width;
            lblLeft.Height = width;
            lblLeft.BackColor = Color.Transparent;
            if (this.Width < this.Height) {
                if (this.Height < width * 4) {
                    lblLeft.Location = new Point(this.Height / 4 + width/2,  (this.Height - width) / 2);
                }
                else
                    lblLeft.Location = new Point(width/2, (this.Height - width) / 2);
            }
            else {
                if (this.Width < width * 4) {
                    lblLeft.Location = new Point(width/2, this.Width/4 + width/2);
                }
                else {
                    // In the 146×85 example, the left arrow sits at (18, 24): half a side in from
                    // the left edge and centred vertically.
                    lblLeft.Location = new Point(width/2, (this.Height - width) / 2);
                }
            }
            lblLeft.Click += new EventHandler(lblLeft_Click);
            #endregion
            #region
            Label lblRiget = new Label();
            this.Controls.Add(lblRiget);
            lblRiget.Image = ReSizeImage(Properties.Resources.下一页, new Size(width, width));
            lblRiget.AutoSize = false;
            lblRiget.Cursor = Cursors.Hand;
            lblRiget.ImageAlign = ContentAlignment.MiddleCenter;
            lblRiget.Width = width;
            lblRiget.Height = width;
            lblRiget.BackColor = Color.Transparent;
            // Places the right arrow half a side in from the right edge: 146 - 36 - 18 = 92,
            // giving (92, 24) in the example. A non-positive result falls back to 75.
            int left = this.Width - width - width / 2;
            if (left <= 0)
              left = 75;
            if (this.Width < this.Height) {
                if (this.Height < width * 4) {
                    lblRiget.Location = new Point(left, this.Width / 4 + width / 2);
                }
                else
                    lblRiget.Location = new Point(left, (this.Height - width) / 2);
            }
            else {
                if (this.Width < width * 4) {
                    lblRiget.Location = new Point(width / 2, width / 2);
                }
                else
                    lblRiget.Location = new Point(left, (this.Height - width) / 2);
            }
            lblRiget.Click += new EventHandler(lblRiget_Click);
            #endregion
#endregion
          }
            SetBtn();
        }

        /// <summary>
        /// Scales a bitmap to the given size, deriving a zero width or height from the other using
        /// the source aspect ratio and integer division. For example, a 64×32 image with size (0,
        /// 20) gives a width of 40. The source bitmap is disposed and the caller owns the returned
        /// one.
        /// </summary>
        public Bitmap ReSizeImage(Bitmap bmp, Size size)
        {
            #region  计算缩放图片的大小
            if (size.Width == 0) size.Width = size.Height * bmp.Width / bmp.Height;
            if (size.Height == 0) size.Height = size.Width * bmp.Height / bmp.Width;
            #endregion

            #region 绘制缩放图
            var image = bmp;
            var resizedImage = new Bitmap(size.Width, size.Height);
            Graphics g = Graphics.FromImage(resizedImage);
            g.Clear(Color.Transparent);
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g.DrawImage(image, new Rectangle(0, 0, size.Width, size.Height + 1),  0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            g.Dispose();
            image.Dispose(); bmp.Dispose();
            return resizedImage;
            #endregion
        }
        /// <summary>
        /// Steps back with wrap-around, so page 1 of 4 becomes 4. The page text updates even with a
        /// single page, but NextPage is raised only when there are several.
        /// </summary>
        private void lblLeft_Click(object sender, EventArgs e)
        {
            int page = curPage - 1;
            if (page <= 0) page = _sizePage;
            curPage = page;
            if (_sizePage == 1) return;//无分页
            NextPage(curPage);//
        }

        /// <summary>
        /// Performs the same forward step as a body click, but without the NewUI check, because
        /// this label exists only in that layout.
        /// </summary>
        private void lblRiget_Click(object sender, EventArgs e)
        {
            curPage += 1;
            if (curPage > _sizePage) curPage = 1;
            if (_sizePage == 1) return;//无分页
            NextPage(curPage);//
        }

        /// <summary>
        /// Without a BackgroundImage, draws a fixed caption centred in 18-point text and the page
        /// text in the lower-right corner. With one, draws only the page text, centred along the
        /// bottom edge. Both fonts are created and disposed on every paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            using (Font fNext = new Font("微软雅黑",18))
            using (Font fPage = new Font("微软雅黑", 10)) {
            SizeF PgaeSizeF = g.MeasureString(buttonText, fPage);
            if (this.BackgroundImage == null) {
                SizeF sfLeft = g.MeasureString("下一页", fNext);
                using (Pen p = new Pen(Color.Red, 2)) {
                    g.DrawString("下一页", fNext, Brushes.Black, new PointF((this.Width - sfLeft.Width) / 2, (this.Height - sfLeft.Height) / 2));
                    g.DrawString(buttonText, fPage, Brushes.Blue, new PointF(this.Width - PgaeSizeF.Width, this.Height - PgaeSizeF.Height));
                }
            }
            else {
                g.DrawString(buttonText, fPage, Brushes.Blue, new PointF((this.Width - PgaeSizeF.Width) / 2 , this.Height - PgaeSizeF.Height));
            }
            }

            base.OnPaint(e);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // UserPage
            // 
            this.BackColor = Color.Transparent;
            this.Name = "UserPage";
            this.Size = new System.Drawing.Size(146, 85);
            this.Load += new EventHandler(this.UserPage_Load);
            this.Click += new EventHandler(btnNext_Click);
            this.ResumeLayout(false);
           

        }
      

        #endregion


    }
}
