using System.Drawing;
using MILELOR.Tool.UControlEx;
using MILELOR.Tools.Device;
using MILELOR.Tools.Model;
using Xunit;

namespace BackEnd.Tests.ToolsDevice
{
    public class LabelLayoutTests
    {
        /// <summary>
        /// GoDEX barcode commands by the code's content: EAN-8 "B", EAN-13 "E", Code 39 "A3" and
        /// anything else "Q2"; digits with a wrong EAN check digit are not printed as EAN.
        /// </summary>
        [Theory]
        [InlineData("96385074", "B")]
        [InlineData("4006381333931", "E")]
        [InlineData("4006381333932", "A3")]
        [InlineData("ABC-12.5", "A3")]
        [InlineData("abc123", "Q2")]
        [InlineData("", "Q2")]
        public void GoDEX_PicksTheBarcodeCommandFromTheCode(string code, string expected)
        {
            Assert.Equal(expected, PrintGoDEX.GetStrCodeType(code));
        }

        /// <summary>
        /// A designer text item shows "Title:field" and keeps its place when it has a title, and
        /// shows the field name at the stored position when it has none.
        /// </summary>
        [Theory]
        [InlineData("单价", "sale_prc", "单价:sale_prc", 0, 0)]
        [InlineData(null, "item_name", "item_name", 10, 20)]
        [InlineData(" ", "item_name", "item_name", 10, 20)]
        public void LabelItem_ShowsCaptionAndPosition(string title, string field, string text, int x, int y)
        {
            using (ULableEx label = new ULableEx())
            {
                label.ProItem = new ProItemName { Title = title, DBFiled = field, X = 10, Y = 20, font = new Font("Arial", 9f) };

                Assert.Equal(text, label.Text);
                Assert.Equal(new Point(x, y), label.Location);
            }
        }

        /// <summary>
        /// A barcode image item takes the stored bounds, and a resize is written back into the
        /// item.
        /// </summary>
        [Fact]
        public void BarcodeImage_FollowsAndRecordsItsBounds()
        {
            using (UImgEx img = new UImgEx())
            {
                ProbarImg item = new ProbarImg { X = 5, Y = 6, Width = 100, Height = 40 };
                img.ProItem = item;
                Assert.Equal(new Rectangle(5, 6, 100, 40), img.Bounds);

                img.Size = new Size(120, 50);

                Assert.Equal(120, item.Width);
                Assert.Equal(50, item.Height);
            }
        }
    }
}
