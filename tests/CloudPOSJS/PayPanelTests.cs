using System;
using System.IO;
using System.Linq;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.JS;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudPOSJS
{
    /// <summary>
    /// Fast-food pay panel (043 FrmPay): a shop-defined card is not paid on the panel; its code
    /// and name go back to the sale screen, which is told to switch to its other-pay window.
    /// </summary>
    [Collection("PosData")]
    public class PayPanelTests : PosDataTest
    {
        [Fact]
        public void ShopCard_IsHandedToTheSaleScreen()
        {
            using (var panel = new FrmPay(25m, "S0001", "", null, SellWay.Sale, null))
            {
                string code = null, name = null;
                ShowWindow? window = null;
                panel.ResultOtherPay += (c, n) => { code = c; name = n; };
                panel.Button_Click += (w, i, s) => window = w;

                panel.button_Click(new Bntex { ButtonText = "美团券", Tag = "C07" }, System.EventArgs.Empty);

                Assert.Equal("C07", code);
                Assert.Equal("美团券", name);
                Assert.Equal(ShowWindow.OtherPay, window);
            }
        }

        /// <summary>
        /// More shop-defined pay cards (bi_payinfo, is_system 2) than the panel's grid has cells (21 as laid out here):
        /// each card gets its button, and the panel scrolls to the last one.
        /// </summary>
        [Fact]
        public void MoreCardsThanCells_EachGetsAButton()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down, Enumerable.Range(801, 40).Select(w => "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,is_system,item_ver) values(7,'" + w + "','券" + w + "','1','2',1)").ToArray());
            SysPara.softid = 7;

            using (var panel = new FrmPay(25m, "S0001", "", null, SellWay.Sale, null))
            {
                panel.CreateControl();
                var detail = panel.Controls.Find("pnlPayDetail", true)[0];
                var buttons = detail.Controls.OfType<Bntex>().ToList();
                Assert.Equal(40, buttons.Count);
                Assert.True(((System.Windows.Forms.Panel)detail).AutoScroll || buttons.All(b => b.Bottom <= detail.ClientSize.Height));
            }
        }
    }
}
