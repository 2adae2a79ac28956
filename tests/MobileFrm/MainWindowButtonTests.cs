using System.Drawing;
using MILELOR.Food.ControlEx;
using MILELOR.Mobile.Frm;
using Xunit;

namespace BackEnd.Tests.MobileFrm
{
    public class MainWindowButtonTests
    {
        /// <summary>
        /// The main window's designer gives its buttons their captions through Text; the button
        /// draws the caption over its fill.
        /// </summary>
        [Fact]
        public void MainWindowButton_DrawsItsCaption()
        {
            using (FrmMain main = new FrmMain())
            using (Bitmap bmp = new Bitmap(110, 34))
            {
                ButtonEx button = (ButtonEx)main.Controls.Find("btnZhanDian", true)[0];
                Assert.Equal("站点配置", button.Text);
                button.DrawToBitmap(bmp, new Rectangle(0, 0, 110, 34));

                int caption = 0;
                for (int x = 8; x < 110 - 9; x++)
                    for (int y = 8; y < 34 - 9; y++)
                        if (bmp.GetPixel(x, y).ToArgb() != button.ButtonLostColor.ToArgb())
                            caption++;
                Assert.True(caption > 20, caption + " caption pixels");
            }
        }
    }
}
