using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// Category button: BtnStateNew with edge lines chosen as flags, a thin divider line, and its
    /// own text colour and font while checked.
    /// </summary>
    public class BtnStateCls : BtnStateNew
    {
        [Flags]
        public enum BtnDockStyle
        {
            Normal = 0,
            Top = 1,
            Bottom = 2
        }

        public enum BtnBorderSides
        {
            None = 0,
            BottomThin = 1
        }

        private BtnDockStyle _borderType = BtnDockStyle.Normal;//显示边框
        private BtnBorderSides _borderSides = BtnBorderSides.None;//分割线
        private Color _borderSidesColor = Color.Gray;//分割线颜色
        private Color mCheckedForeColor = Color.Empty;
        private Font mCheckedFontItem = null;

        [Browsable(true)]
        [Description("显示边框")]
        public new BtnDockStyle BorderType
        {
            get { return _borderType; }
            set
            {
                _borderType = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Description("边框分割线")]
        public BtnBorderSides BorderSides
        {
            get { return _borderSides; }
            set
            {
                _borderSides = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [Description("边框分割线颜色")]
        public Color BorderSidesColor
        {
            get { return _borderSidesColor; }
            set
            {
                _borderSidesColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Text colour while checked; Empty keeps ForeColor.
        /// </summary>
        [Category("Text")]
        [Description("选中文本颜色")]
        public Color CheckedForeColor
        {
            get { return mCheckedForeColor; }
            set
            {
                mCheckedForeColor = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Font while checked; null keeps FontItem.
        /// </summary>
        [Category("Text")]
        [Description("选中文字字体")]
        public Font CheckedFontItem
        {
            get { return mCheckedFontItem; }
            set
            {
                mCheckedFontItem = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

            using (SolidBrush back = new SolidBrush(Checked ? ButtonGotColor : ButtonLostColor))
                g.FillRectangle(back, this.ClientRectangle);

            Font font = Checked && mCheckedFontItem != null ? mCheckedFontItem : FontItem;
            Color foreColor = Checked && mCheckedForeColor != Color.Empty ? mCheckedForeColor : ForeColor;
            Rectangle rect = new Rectangle(8, 8, this.Width - 17, this.Height - 17);
            using (SolidBrush text = new SolidBrush(foreColor))
                g.DrawString(ButtonText, font, text, rect, StringFormatAlignment(TextAlign));

            using (Pen p = new Pen(BorderColor, 1))
            {
                if ((_borderType & BtnDockStyle.Top) == BtnDockStyle.Top)
                    g.DrawLine(p, 0, 0, this.Width - 1, 0);
                if ((_borderType & BtnDockStyle.Bottom) == BtnDockStyle.Bottom)
                    g.DrawLine(p, 0, this.Height - 1, this.Width - 1, this.Height - 1);
            }

            if (_borderSides == BtnBorderSides.BottomThin)
            {
                using (Pen p = new Pen(_borderSidesColor, 1))
                    g.DrawLine(p, 0, this.Height - 1, this.Width - 1, this.Height - 1);
            }
        }
    }
}
