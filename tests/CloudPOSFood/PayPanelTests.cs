using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Food;
using MILELOR.Cloud.POS.Model;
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
    }
}
