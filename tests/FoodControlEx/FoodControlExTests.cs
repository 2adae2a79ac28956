using System.Collections.Generic;
using System.Data;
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

        /// <summary>
        /// A tree filled again without its root shows the new rows once, not beside the old ones.
        /// </summary>
        [Fact]
        public void TreeFilledTwiceWithoutRoot_ShowsEachRowOnce()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("cls_no");
            dt.Columns.Add("cls_name");
            dt.Rows.Add("01", "Drinks");
            dt.Rows.Add("02", "Food");
            using (TreeViewEx tree = new TreeViewEx())
            {
                tree.newRoot();
                tree.ShowRoot = false;
                tree.TreeNodeFill(dt, "All", "cls_no", "cls_name");
                tree.TreeNodeFill(dt, "All", "cls_no", "cls_name");

                Assert.Equal(2, tree.Nodes.Count);
            }
        }

        /// <summary>
        /// A total of zero pages, as after a query with no rows, leaves Next and Last disabled.
        /// </summary>
        [Fact]
        public void Pager_WithNoPages_DisablesNextAndLast()
        {
            using (BtnPageEx pager = new BtnPageEx())
            {
                pager.pageCount = 0;

                Assert.False(pager.Controls.Find("btnNext", true)[0].Enabled);
                Assert.False(pager.Controls.Find("btnLast", true)[0].Enabled);
            }
        }

        /// <summary>
        /// A second-level header that overlaps an existing one is refused, even when it does not
        /// overlap another existing header.
        /// </summary>
        [Fact]
        public void HeaderOverlappingAnExistingOne_IsRefused()
        {
            using (DataGridViewEx grid = new DataGridViewEx())
            {
                grid.ColumnCount = 8;
                Assert.True(grid.AddHeaderEx("A", 0, 2));
                Assert.True(grid.AddHeaderEx("B", 5, 2));

                Assert.False(grid.AddHeaderEx("C", 1, 2));
            }
        }
    }
}
