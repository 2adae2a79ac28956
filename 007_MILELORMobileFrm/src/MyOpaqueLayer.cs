using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Mobile.Frm
{
    /// <summary>
    /// 半透明遮罩层：执行耗时操作时盖住窗体
    /// </summary>
    public class MyOpaqueLayer : Control
    {
        public MyOpaqueLayer()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.Opaque, true);
            BackColor = Color.Transparent;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(125, Color.Black)))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            base.OnPaint(e);
        }
    }
}
