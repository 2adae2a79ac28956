// Stands in for the BarcodeLib library: encodes a CODE128 barcode (bar pattern from ZXing.Net's Code128 encoder),
// draws it Width by Height pixels with the encoded text under the bars, and hands the image back as PNG bytes.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BarcodeLib
{
    public class Barcode
    {
        private Image encodedImage;

        public Color BackColor { get; set; } = Color.White;
        public Color ForeColor { get; set; } = Color.Black;
        public bool IncludeLabel { get; set; }
        public AlignmentPositions Alignment { get; set; } = AlignmentPositions.CENTER;
        public LabelPositions LabelPosition { get; set; } = LabelPositions.BOTTOMCENTER;
        public ImageFormat ImageFormat { get; set; } = ImageFormat.Png;
        public Font LabelFont { get; set; } = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
        public int Width { get; set; } = 300;
        public int Height { get; set; } = 150;

        public Image Encode(TYPE iType, string StringToEncode)
        {
            bool[] modules = new ZXing.OneD.Code128Writer().encode(StringToEncode);
            int moduleWidth = Math.Max(1, Width / modules.Length);
            int barsWidth = moduleWidth * modules.Length;
            int width = Math.Max(Width, barsWidth);
            Bitmap bitmap = new Bitmap(width, Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush bars = new SolidBrush(ForeColor))
            {
                g.Clear(BackColor);
                int barHeight = Height;
                if (IncludeLabel)
                {
                    SizeF size = g.MeasureString(StringToEncode, LabelFont);
                    barHeight = Math.Max(1, Height - (int)Math.Ceiling(size.Height));
                    using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
                    {
                        g.DrawString(StringToEncode, LabelFont, bars, new RectangleF(0, barHeight, width, Height - barHeight), format);
                    }
                }
                int left = (width - barsWidth) / 2;
                for (int i = 0; i < modules.Length; i++)
                {
                    if (modules[i]) g.FillRectangle(bars, left + i * moduleWidth, 0, moduleWidth, barHeight);
                }
            }
            encodedImage = bitmap;
            return encodedImage;
        }

        public byte[] GetImageData(SaveTypes savetype)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                encodedImage.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }
    }
}
