using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.JS;
using MILELOR.Cloud.POS.Model;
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
    }
}
