using System.Drawing;
using MILELOR.Cloud.POS.ControlEx;
using Xunit;

namespace BackEnd.Tests.CloudControlEx
{
    public class CloudControlExTests
    {
        /// <summary>
        /// A button is filled with its theme's colour; a colour written by the designer counts
        /// only for the Default theme and for the designer themes that draw as Default.
        /// </summary>
        [Theory]
        [InlineData(Bntex.ButtonStyle.Button1, 236, 162, 81)]
        [InlineData(Bntex.ButtonStyle.Button3, 60, 125, 214)]
        [InlineData(Bntex.ButtonStyle.Default, 10, 200, 30)]
        [InlineData(Bntex.ButtonStyle.Custom, 10, 200, 30)]
        public void Button_IsFilledWithItsThemeColour(Bntex.ButtonStyle style, int r, int g, int b)
        {
            using (Bntex btn = new Bntex())
            using (Bitmap bmp = new Bitmap(100, 60))
            {
                btn.Size = new Size(100, 60);
                btn.BtnStyle = style;
                btn.ButtonLostColor = Color.FromArgb(10, 200, 30);
                btn.ButtonText = "";
                btn.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 60));

                Color c = bmp.GetPixel(50, 30);
                Assert.Equal(Color.FromArgb(r, g, b).ToArgb(), c.ToArgb());
            }
        }

        /// <summary>
        /// Currency codes give their symbol; the old code RMB is read as CNY, and a blank or
        /// unknown code gives no symbol.
        /// </summary>
        [Theory]
        [InlineData("CNY", "¥")]
        [InlineData("rmb", "¥")]
        [InlineData("USD", "$")]
        [InlineData("", "")]
        [InlineData("XYZ", "")]
        public void CurrencySymbol_FollowsTheCode(string currency, string expected)
        {
            Assert.Equal(expected, CreateAmtImage.GetCurrencySymbol(currency));
        }

        /// <summary>
        /// A blank amount gives no image.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("  ")]
        public void AmountImage_NoneForABlankAmount(string amt)
        {
            Assert.Null(CreateAmtImage.Create(amt, new CreateAmtImageParam { AmtType = AmtImageType.LED_Compact }, ""));
        }

        /// <summary>
        /// LED digits light their own segments (8 and 7 have the top bar, 1 and - do not), and
        /// shifting right pads the row so a single digit lands in the last cell.
        /// </summary>
        [Theory]
        [InlineData("8", false, 7, true)]
        [InlineData("7", false, 7, true)]
        [InlineData("1", false, 7, false)]
        [InlineData("-", false, 7, false)]
        [InlineData("8", false, 37, false)]
        [InlineData("8", true, 37, true)]
        [InlineData("8", true, 7, false)]
        public void LedAmount_LightsTheTopBarOfItsCell(string amt, bool rightToLeft, int x, bool lit)
        {
            CreateAmtImageParam param = new CreateAmtImageParam
            {
                AmtType = AmtImageType.LED_Compact,
                Width = 45,
                Height = 30,
                NumWidth = 15,
                NumHeight = 30,
                LineWidth = 4,
                RightToLeft = rightToLeft,
                ForeColor = Color.Black,
                BackColor = Color.White
            };
            using (Bitmap bmp = CreateAmtImage.Create(amt, param, ""))
            {
                Assert.NotNull(bmp);
                Color c = bmp.GetPixel(x, 1);
                Assert.Equal(lit, c.R < 128);
            }
        }
    }
}
