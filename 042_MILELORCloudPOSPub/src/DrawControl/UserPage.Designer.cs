using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Utility;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public class UserPage: Label
    {
        public UserPage()
        {
            InitializeComponent();
        }

        public UserPage(IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();
        }

        public List<ItemInfo> itemInfos { get; set; }


        [Browsable(true)]
        [Description("按钮幅度")]
        public int CornerRadius
        {
            get { return mCornerRadius; }
            set
            {
                mCornerRadius = value;
                Invalidate();
            }
        }
        int mCornerRadius = 8;


        public Color butColor { get; set; }

        /// <summary>
        /// 当前页
        /// </summary>
        public int curPage { get { return _curPage; } set { _curPage = value; } }
        private int _curPage = 1;
        /// <summary>
        /// 总页数，注意 最小为1
        /// </summary>
        public int sizePage { get { return _sizePage; } 
            set { _sizePage = value; if (_sizePage < _curPage) _curPage = 1; }
        }
        private int _sizePage = 1;

        public event Action<int> NextPage;

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                var g = e.Graphics;
                //抗锯齿
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                //高质量的插值法
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                bool isdrwImage = true;
                DrawBackground(g);
                if (itemInfos!=null)
                    foreach (ItemInfo info in itemInfos)
                    {
                        if (info.itemType == ItemType.Pager)
                        {
                            isdrwImage = false;
                            using (Font myFont = new Font(info.FamilyName, info.EmSize))
                            using (SolidBrush fontBrush = new SolidBrush(Color.FromArgb(info.red, info.green, info.blue)))
                            {
                            SizeF drawFontHeight = e.Graphics.MeasureString("下", myFont);//记录页 字体 
                            using (Pen drawPen = new Pen(Color.Red, 2))
                            {
                                e.Graphics.DrawString("上", myFont, fontBrush, new PointF(((Width / 2 - drawFontHeight.Width) / 2), (Height - drawFontHeight.Height) / 6) );
                                e.Graphics.DrawString("页", myFont, fontBrush, new PointF(((Width / 2 - drawFontHeight.Width) / 2), (Height - drawFontHeight.Height) / 6*5 ));
                                g.DrawLine(drawPen , new Point(Width / 2, 0), new Point(Width / 2, Height));
                                e.Graphics.DrawString("下", myFont, fontBrush, new PointF((Width / 2 - drawFontHeight.Width) / 2+Width/2, (Height - drawFontHeight.Height) / 6 ));
                                e.Graphics.DrawString("页", myFont, fontBrush, new PointF((Width / 2 - drawFontHeight.Width) / 2 + Width / 2, (Height - drawFontHeight.Height) / 6 * 5 ));
                            }
                            }
                            break;
                        }
                    }
                if (isdrwImage)
                {
                    var downImage = Resources.翻页上New;
                    var upImage = Resources.翻页下New;
                    if (downImage != null && upImage != null)
                    {
                        var rect1 = new Rectangle(0, 0, (Width - 5) / 2, this.Height);
                        rect1.Width--;
                        rect1.Height--;
                        using (var path1 = RoundRect(rect1, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius))
                        {
                            using (var sb = new SolidBrush(Color.FromArgb(245, 246, 250)))
                            {
                                g.FillPath(sb, path1);
                            }
                        }

                        var rect2 = new Rectangle((Width - 5) / 2 + 5, 0, (Width - 5) / 2, Height);
                        using (var path1 = RoundRect(rect2, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius))
                        {
                            using (var sb = new SolidBrush(Color.FromArgb(245, 246, 250)))
                            {
                                g.FillPath(sb, path1);
                            }
                        }
                        var point1 = new Rectangle(((Width - 5) / 2 - downImage.Width) / 2, (Height - downImage.Height) / 2, downImage.Width, downImage.Height);
                        g.DrawImage(downImage, point1);

                        var point2 = new Rectangle((Width - 5) / 2 + 5 + ((Width - 5) / 2 - upImage.Width) / 2, (Height - upImage.Height) / 2, upImage.Width, upImage.Height);
                        g.DrawImage(upImage, point2);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex.ToString());
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.X <= Width / 2)
            {
                curPage--;
                if (curPage <= 0) curPage = _sizePage;
                if (_sizePage == 1) return;
                if (NextPage != null) NextPage(curPage);
            }
            else
            {
                curPage++;
                if (curPage > _sizePage) curPage = 1;
                if (_sizePage == 1) return;
                if (NextPage != null) NextPage(curPage);
            }
        }
        void DrawBackground(System.Drawing.Graphics g)
        {
            //设置矩形区域  
            var rect = this.ClientRectangle;
            //调用方法生成圆角矩形路径  
            rect.Width--;
            rect.Height--;
            using (var path = RoundRect(rect, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius))
            {
                using (var sb = new SolidBrush(butColor))
                {
                    g.FillPath(sb, path);
                }
            }
        }
        /// <summary>
        /// 生成封闭的圆角矩形路径
        /// </summary>
        /// <param name="r">矩形区域</param>
        /// <param name="r1">左上角圆弧的半径</param>
        /// <param name="r2">右上角圆弧的半径</param>
        /// <param name="r3">右下角圆弧的半径</param>
        /// <param name="r4">左下角圆弧的半径</param>
        /// <returns></returns>
        GraphicsPath RoundRect(RectangleF r, float r1, float r2, float r3, float r4)
        {
            //左上角的X坐标  
            float x = r.X;
            //左上角的Y坐标  
            float y = r.Y;
            //矩形的宽度  
            float w = r.Width;
            //矩形的高度  
            float h = r.Height;
            var path = new GraphicsPath();
            // 添加左上角圆弧  
            path.AddBezier(x, y + r1, x, y, x + r1, y, x + r1, y);
            // 添加顶部连接直线  
            path.AddLine(x + r1, y, x + w - r2, y);
            // 添加右上角圆弧  
            path.AddBezier(x + w - r2, y, x + w, y, x + w, y + r2, x + w, y + r2);
            // 添加右侧连接直线  
            path.AddLine(x + w, y + r2, x + w, y + h - r3);
            // 添加右下角圆弧  
            path.AddBezier(x + w, y + h - r3, x + w, y + h, x + w - r3, y + h, x + w - r3, y + h);
            //添加底部连接直线  
            path.AddLine(x + w - r3, y + h, x + r4, y + h);
            // 添加左下角圆弧  
            path.AddBezier(x + r4, y + h, x, y + h, x, y + h - r4, x, y + h - r4);
            //添加左侧连接直线  
            path.AddLine(x, y + h - r4, x, y + r1);
            return path;
        }

        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
