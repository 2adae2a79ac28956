using System;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// 翻页按钮 of the item and taste panels: the left half raises PrePage, the right half
    /// NextPage; the owner keeps the page index (curPage of sizePage is only shown).
    /// </summary>
    public class UserPage : Label
    {
        /// <summary>
        /// 当前页
        /// </summary>
        public int curPage { get; set; } = 1;

        /// <summary>
        /// 总页数
        /// </summary>
        public int sizePage { get; set; } = 1;

        public event Action<object, EventArgs> NextPage;

        public event Action<object, EventArgs> PrePage;

        public UserPage()
        {
            this.BackColor = Color.FromArgb(245, 246, 250);
            this.Font = new Font("微软雅黑", 10F);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                var g = e.Graphics;
                g.Clear(this.BackColor);
                int half = Width / 2;
                using (var brush = new SolidBrush(this.ForeColor))
                using (var pen = new Pen(Color.FromArgb(220, 220, 220)))
                {
                    StringFormat sf = new StringFormat() { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                    g.DrawString("上页", this.Font, brush, new RectangleF(0, 0, half, Height), sf);
                    g.DrawString("下页", this.Font, brush, new RectangleF(half, 0, Width - half, Height), sf);
                    g.DrawString(string.Format("{0}/{1}", curPage, sizePage), this.Font, brush, new RectangleF(0, Height * 2 / 3, Width, Height / 3), sf);
                    g.DrawLine(pen, half, 0, half, Height * 2 / 3);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex.ToString());
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.X <= Width / 2)
            {
                PrePage?.Invoke(this, e);
            }
            else
            {
                NextPage?.Invoke(this, e);
            }
        }
    }
}
