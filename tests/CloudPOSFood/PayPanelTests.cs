using System;
using System.IO;
using System.Linq;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Food;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CloudPOSFood
{
    /// <summary>
    /// Restaurant pay panel (019 FrmPay): a shop-defined pay card is not paid on the panel; its
    /// code and name go back to the sale screen, which is told to close the pay-type list.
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
                Assert.Equal(ShowWindow.FrmPayTypeClose, window);
            }
        }

        /// <summary>
        /// A fresh till: the pay ways its download brings (bi_payinfo) take the panel's keys in turn, with no visit to
        /// 参数设置's 支付方式 first.
        /// </summary>
        [Fact]
        public void DownloadedPayWays_TakeTheKeys()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down, "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'100','人民币','1',1),(7,'101','礼券','1',1),(7,'104','支票','1',1)");
            SysPara.softid = 7;

            using (var panel = new FrmPay(25m, "S0001", "", null, SellWay.Sale, null))
            {
                var keys = panel.Controls.Find("panel1", true)[0].Controls.OfType<Bntex>().Where(b => b.Tag.ToIntEx() > 0).OrderBy(b => b.Tag.ToIntEx()).Take(3);
                Assert.Equal("100:人民币,101:礼券,104:支票", string.Join(",", keys.Select(b => b.Name + ":" + b.ButtonText)));
            }
        }

        /// <summary>
        /// More shop-defined pay cards (bi_payinfo, is_system 2) than the panel's grid has cells (18 as laid out here):
        /// each card still gets its button.
        /// </summary>
        [Fact]
        public void MoreCardsThanCells_EachGetsAButton()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down, Enumerable.Range(801, 20).Select(w => "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,is_system,item_ver) values(7,'" + w + "','券" + w + "','1','2',1)").ToArray());
            SysPara.softid = 7;

            using (var panel = new FrmPay(25m, "S0001", "", null, SellWay.Sale, null))
            {
                panel.CreateControl();
                Assert.Equal(20, panel.Controls.Find("pnlPayDetail", true)[0].Controls.OfType<Bntex>().Count());
            }
        }
    }
}
