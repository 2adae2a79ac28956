using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// A choice button: BntexNew with a BackImage placed by ImageDock, and a Checked state
    /// shown as an outline in CheckRectColor. A click checks it and unchecks the BtnEx
    /// siblings of the same Grp, unless NoChecked is set.
    /// </summary>
    public class BtnEx : BntexNew
    {
        private bool isChecked;
        private Image backImage;
        private DockStyle imageDock = DockStyle.None;

        public Color CheckRectColor { get; set; } = Color.Red;

        public bool NoChecked { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; Invalidate(); }
        }

        public Image BackImage
        {
            get { return backImage; }
            set { backImage = value; Invalidate(); }
        }

        public DockStyle ImageDock
        {
            get { return imageDock; }
            set { imageDock = value; Invalidate(); }
        }

        protected override void OnClick(EventArgs e)
        {
            if (!NoChecked && Parent != null)
            {
                Checked = true;
                foreach (BtnEx b in Parent.Controls.OfType<BtnEx>())
                    if (b != this && b.Grp == this.Grp)
                        b.Checked = false;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (backImage != null)
            {
                float scale = Math.Min(1f, Math.Min((float)Width / backImage.Width, (float)Height / backImage.Height));
                int w = (int)(backImage.Width * scale);
                int h = (int)(backImage.Height * scale);
                Rectangle r;
                switch (imageDock)
                {
                    case DockStyle.Top: r = new Rectangle((Width - w) / 2, 0, w, h); break;
                    case DockStyle.Bottom: r = new Rectangle((Width - w) / 2, Height - h, w, h); break;
                    case DockStyle.Left: r = new Rectangle(0, (Height - h) / 2, w, h); break;
                    case DockStyle.Right: r = new Rectangle(Width - w, (Height - h) / 2, w, h); break;
                    case DockStyle.Fill: r = ClientRectangle; break;
                    default: r = new Rectangle((Width - w) / 2, (Height - h) / 2, w, h); break;
                }
                e.Graphics.DrawImage(backImage, r);
            }
            if (isChecked) DrawRect(e.Graphics, CheckRectColor);
        }
    }
}
