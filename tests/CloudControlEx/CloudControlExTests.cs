using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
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

        /// <summary>
        /// A function button with a caption and no picture (064's sale screen 更多, 赠送) shows its
        /// caption inside the button.
        /// </summary>
        [Fact]
        public void ImageButton_ShowsItsCaptionWithoutAPicture()
        {
            using (ButtonForImageEx btn = new ButtonForImageEx())
            using (Bitmap bmp = new Bitmap(90, 85))
            {
                btn.Size = new Size(90, 85);
                btn.BackColor = Color.Black;
                btn.FontColor = Color.White;
                btn.ButtonText = "MORE";
                btn.DrawToBitmap(bmp, new Rectangle(0, 0, 90, 85));

                int lit = 0;
                for (int x = 0; x < 90; x++)
                    for (int y = 0; y < 85; y++)
                        if (bmp.GetPixel(x, y).G > 128) lit++;
                Assert.True(lit > 20, "caption pixels: " + lit);
            }
        }

        /// <summary>
        /// An LED amount keeps its decimal point when the currency symbol has a point too
        /// (DKK is "kr."): 1.5 is not drawn as 15.
        /// </summary>
        [Fact]
        public void LedAmount_KeepsItsPointBesideADottedSymbol()
        {
            CreateAmtImageParam param = new CreateAmtImageParam
            {
                AmtType = AmtImageType.LED_Compact,
                Width = 200,
                LineWidth = 4
            };
            using (Bitmap withPoint = CreateAmtImage.Create("1.5", param, "DKK"))
            using (Bitmap withoutPoint = CreateAmtImage.Create("15", param, "DKK"))
            {
                Assert.True(Dark(withPoint) > Dark(withoutPoint));
            }
        }

        /// <summary>
        /// A 58 mm receipt width (20 to 29 characters is read as 32) stays 32 and is not widened
        /// to the 80 mm width of 54.
        /// </summary>
        [Fact]
        public void PageWidth_58mmStays32()
        {
            using (PanelPageSet panel = new PanelPageSet())
            {
                panel.PageWd = 25;
                Assert.Equal(32, panel.PageWd);
            }
        }

        /// <summary>
        /// With an original quantity of 0 the plus button keeps the cap at 0: no huge quantity is
        /// reported and the cap stays.
        /// </summary>
        [Fact]
        public void ReturnQuantity_PlusKeepsTheZeroCap()
        {
            using (UCNumber number = new UCNumber())
            {
                number.OrgQty = 0;
                List<decimal> seen = new List<decimal>();
                number.Changed = v => seen.Add(v);
                typeof(UCNumber).GetMethod("butAdd_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(number, new object[] { null, EventArgs.Empty });

                Assert.Equal(0m, number.OrgQty);
                Assert.Equal(0m, number.Value);
                Assert.All(seen, v => Assert.Equal(0m, v));
            }
        }

        /// <summary>
        /// An amount box with diagonal lines and a line count of 0 still paints.
        /// </summary>
        [Fact]
        public void AmountBox_DiagonalStyleWithNoLinesPaints()
        {
            using (UserAmt amt = new UserAmt())
            using (Bitmap bmp = new Bitmap(180, 80))
            {
                amt.Size = new Size(180, 80);
                amt.LineStyle = UserAmt.LineStyles.LLine;
                amt.LineQty = 0;
                amt.DrawToBitmap(bmp, new Rectangle(0, 0, 180, 80));
            }
        }

        /// <summary>
        /// A network signal control that checks on its own stops checking (no more delays are
        /// reported) once the form it is on is closed.
        /// </summary>
        [Fact]
        public void NetworkSignal_StopsCheckingWhenItsFormCloses()
        {
            int reported = 0;
            Form form = new Form();
            NetWorkPower power = new NetWorkPower { IP = "127.0.0.1", IsAutoCheck = true, IsAutoCheckTime = 1000 };
            power.OnDelayValue += d => Interlocked.Increment(ref reported);
            form.Controls.Add(power);
            form.Show();
            DateTime until = DateTime.Now.AddSeconds(20);
            while (Volatile.Read(ref reported) == 0 && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            Assert.True(Volatile.Read(ref reported) > 0, "no delay was reported while the form was open");

            form.Close();
            Thread.Sleep(4000);
            int afterClose = Volatile.Read(ref reported);
            Thread.Sleep(4000);
            Assert.Equal(afterClose, Volatile.Read(ref reported));
        }

        /// <summary>
        /// A pay card (UBankCardNew, 更多支付's cards) shows its name at the left and its key after it.
        /// </summary>
        [Fact]
        public void BankCard_ShowsTheNameLeftOfTheKey()
        {
            using (Form form = new Form())
            using (UBankCardNew card = new UBankCardNew { CardName = "银联卡", KeyCode = "F1" })
            {
                form.Controls.Add(card);
                form.Show();
                Control name = card.Controls.Find("lblCardName", true)[0], key = card.Controls.Find("lblKey", true)[0];
                Assert.Equal(0, name.Left);
                Assert.Equal(name.Right, key.Left);
            }
        }

        private static int Dark(Bitmap bmp)
        {
            int n = 0;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).R < 128) n++;
            return n;
        }
    }
}
