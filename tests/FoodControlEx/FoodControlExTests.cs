using System.Collections.Generic;
using System.Drawing;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using Xunit;

namespace BackEnd.Tests.FoodControlEx
{
    public class FoodControlExTests
    {
        /// <summary>
        /// A button is filled with its preset's colour, or under Default with the colour it was
        /// given; with a background image it draws no fill of its own.
        /// </summary>
        [Theory]
        [InlineData(ButtonEx.ButtonStyle.Default, false, 10, 200, 30)]
        [InlineData(ButtonEx.ButtonStyle.Button1, false, 236, 162, 81)]
        [InlineData(ButtonEx.ButtonStyle.Button3, false, 60, 125, 214)]
        [InlineData(ButtonEx.ButtonStyle.Default, true, 0, 0, 255)]
        public void Button_IsFilledWithItsColourUnlessItHasAnImage(ButtonEx.ButtonStyle style, bool withImage, int r, int g, int b)
        {
            using (ButtonEx btn = new ButtonEx())
            using (Bitmap image = new Bitmap(10, 10))
            using (Bitmap bmp = new Bitmap(100, 60))
            {
                btn.Size = new Size(100, 60);
                btn.ButtonLostColor = Color.FromArgb(10, 200, 30);
                btn.BtnStyle = style;
                btn.ButtonText = "";
                if (withImage)
                {
                    using (Graphics gi = Graphics.FromImage(image))
                    {
                        gi.Clear(Color.FromArgb(0, 0, 255));
                    }
                    btn.BackgroundImage = image;
                    btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                }
                btn.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 60));

                Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), bmp.GetPixel(50, 30).ToArgb());
            }
        }

        /// <summary>
        /// Tiles are fitted into the container: as many 180 x 80 tiles as fit (5 px kept on the
        /// right), widened to share the rest, one column more when they come out wider than 250,
        /// and none when not one fits.
        /// </summary>
        [Theory]
        [InlineData(1000, 600, 35, 204, 90)]
        [InlineData(905, 640, 40, 185, 85)]
        [InlineData(300, 600, 14, 152, 90)]
        [InlineData(100, 600, 0, 0, 0)]
        public void TilePoints_FitTheContainer(int width, int height, int count, int secondX, int secondRowY)
        {
            List<PointEx> points = new BizControlEx().GetCtrlPoint(width, height);

            Assert.Equal(count, points.Count);
            if (count > 0)
            {
                int cols = 0;
                while (cols < points.Count && points[cols].y == points[0].y) cols++;
                Assert.Equal(5, points[0].x);
                Assert.Equal(5, points[0].y);
                Assert.Equal(secondX, points[1].x);
                Assert.Equal(secondRowY, points[cols].y);
            }
        }
    }
}
