using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    public class CloudPOSPubTests
    {
        /// <summary>
        /// The shopping-cart head shows the member's points and balance with two decimals (no
        /// points read as 0.00), and draws the invoice-QR note in its frame when that is asked for.
        /// </summary>
        [Fact]
        public void SaleCardHead_ShowsTheMemberAndDrawsTheInvoiceNote()
        {
            using (Form host = new Form())
            using (USaleCardHead head = new USaleCardHead())
            {
                host.ClientSize = new Size(460, 150);
                head.Dock = DockStyle.Fill;
                host.Controls.Add(head);
                host.Show();
                head.vipIntegral = null;
                head.vipMoeny = 12.5m;
                head.OperId = "1001";

                Assert.Equal("0.00", head.Controls.Find("lblvipIntegral", true)[0].Text);
                Assert.Equal("12.50", head.Controls.Find("lblvipMoeny", true)[0].Text);
                Assert.Equal("1001", head.OperId);

                Control panel = head.Controls.Find("panelLineEx1", true)[0];
                int without = CountNoteInk(panel);
                head.isPrintInvoinceQrCode = true;
                int with = CountNoteInk(panel);
                Assert.True(with > without, "no invoice note drawn: " + without + " / " + with);
            }
        }

        /// <summary>
        /// A ButtonEx draws its ButtonText: the hand-over screen's designer sets an older Text after
        /// it ("查询(F5)" on both hand-over buttons), which is drawn only on a button that has no
        /// ButtonText.
        /// </summary>
        [Fact]
        public void HandOverButtons_DrawTheirButtonText()
        {
            using (FrmDealOffNew frm = new FrmDealOffNew())
            {
                AssertDrawn("交班并登出(F2)", (ButtonEx)frm.Controls.Find("btnDealOff", true)[0]);
                AssertDrawn("预打印(F1)", (ButtonEx)frm.Controls.Find("btnYuPrint", true)[0]);
            }
            using (Bntex textOnly = new Bntex { Size = new Size(100, 40), Text = "取单" })
            {
                AssertDrawn("取单", textOnly);
            }
        }

        /// <summary>The button is drawn as it is drawn with caption its only text.</summary>
        private static void AssertDrawn(string caption, ButtonEx button)
        {
            string drawn = Drawn(button);
            button.ButtonText = button.Text = caption;
            Assert.True(Drawn(button) == drawn, button.Name + " does not read " + caption);
        }

        private static string Drawn(Control c)
        {
            using (Bitmap bmp = new Bitmap(c.Width, c.Height))
            using (MemoryStream png = new MemoryStream())
            {
                c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
                bmp.Save(png, ImageFormat.Png);
                return Convert.ToBase64String(png.ToArray());
            }
        }

        private static int CountNoteInk(Control c)
        {
            using (Bitmap bmp = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
                int n = 0;
                int ink = Color.FromArgb(50, 50, 50).ToArgb();
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y).ToArgb() == ink) n++;
                return n;
            }
        }

        private class Dialog : FrmBaseNew
        {
            public int F2Count;

            public void Press(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
            }

            protected override void KeyF2()
            {
                F2Count++;
            }
        }

        /// <summary>
        /// Every dialog built on FrmBaseNew closes on Escape, and hands a function key to its own
        /// handler while it stays open.
        /// </summary>
        [Fact]
        public void Dialog_EscapeClosesAndFunctionKeysReachTheForm()
        {
            using (Dialog dlg = new Dialog())
            {
                dlg.Show();
                dlg.Press(Keys.F2);
                Assert.Equal(1, dlg.F2Count);
                Assert.True(dlg.Visible);

                dlg.Press(Keys.Escape);
                Assert.False(dlg.Visible);
            }
        }

        /// <summary>
        /// 多商品改价 (AuthOper's batch check) by a cashier whose limits name no A9 entry passes, as
        /// the single-item check does, instead of failing on the missing entry; and an approver
        /// whose 抹零 (AW) limit equals the amount may approve it.
        /// </summary>
        [Fact]
        public void AuthOper_LimitsWithoutTheTagPassAndAnAmountAtTheRoundingLimitIsApproved()
        {
            string operId = MILELOR.Cloud.POS.Model.SysPara.operId, grantValue = MILELOR.Cloud.POS.Model.SysPara.sGrantValue;
            try
            {
                MILELOR.Cloud.POS.Model.SysPara.operId = "1002";
                MILELOR.Cloud.POS.Model.SysPara.sGrantValue = "A7:85|;";
                AuthOper.AuthOperId = string.Empty;
                Assert.True(AuthOper.Authorized(new System.Collections.Generic.List<MILELOR.Cloud.POS.Model.MoreItemChgPri>
                {
                    new MILELOR.Cloud.POS.Model.MoreItemChgPri { roleTag = "A9", disRate = 80, sheet_no = "S1", item_id = "11" }
                }));
                Assert.True(AuthOper.CheckAuthorized("AW:5|;", "AW", 5));
            }
            finally
            {
                MILELOR.Cloud.POS.Model.SysPara.operId = operId;
                MILELOR.Cloud.POS.Model.SysPara.sGrantValue = grantValue;
            }
        }

        /// <summary>
        /// The custom-discount dialog (FrmDiscountCustom) opens with the discounts saved before
        /// (DiscountSet.cfg), not its defaults.
        /// </summary>
        [Fact]
        public void DiscountCustom_OpensWithTheSavedDiscounts()
        {
            string cfg = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DiscountSet.cfg");
            try
            {
                MILELOR.Utility.Xml.SaveConfig(new MILELOR.Cloud.POS.Model.DiscountSetInfo
                {
                    DiscountSetExList = new System.Collections.Generic.List<MILELOR.Cloud.POS.Model.DiscountSetEx>
                    {
                        new MILELOR.Cloud.POS.Model.DiscountSetEx { Sort = 1, DiscountName = "95折", RebateRate = "95" }
                    }
                }, string.Empty, "DiscountSet.cfg");
                using (MILELOR.Cloud.POS.Pub.Common.FrmDiscountCustom frm = new MILELOR.Cloud.POS.Pub.Common.FrmDiscountCustom())
                {
                    frm.Show();
                    Assert.Equal("95折", frm.Controls.Find("txtDisName", true)[0].Text);
                    Assert.Equal("95", frm.Controls.Find("txtDisCount", true)[0].Text);
                }
            }
            finally
            {
                File.Delete(cfg);
            }
        }

        /// <summary>
        /// 积分抵现 (FrmVIpIntegralAmtBL): points typed within the member's balance but worth more
        /// than the unpaid amount are cut to the whole pieces the unpaid amount covers, as points
        /// above the balance are: 500 points at 100 a yuan on 3.00 unpaid give 300 points for 3.
        /// </summary>
        [Fact]
        public void IntegralAmt_PointsWorthMoreThanTheUnpaidAmount_AreCutToIt()
        {
            MILELOR.Cloud.POS.Model.vip_integralamt rule = new MILELOR.Cloud.POS.Model.vip_integralamt { set_integral = 100, set_amt = 1 };
            using (FrmVIpIntegralAmtBL frm = new FrmVIpIntegralAmtBL(rule, 1000, 3))
            {
                TextBox points = (TextBox)frm.Controls.Find("txtKCIntegral", true)[0];
                points.Text = "500";
                typeof(FrmVIpIntegralAmtBL).GetMethod("txtKCIntegral_KeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(frm, new object[] { points, new KeyEventArgs(Keys.Enter) });

                Assert.Equal(3m, decimal.Parse(frm.Controls.Find("txtKCAmt", true)[0].Text));
                Assert.Equal(300m, decimal.Parse(points.Text));
            }
        }
    }
}
