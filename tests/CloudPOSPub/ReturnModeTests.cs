using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub.Controller;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// 064's NewFrmMain (FrmMoreControll) switches the cart to return mode with SellWay.退货: the
    /// cart then counts as a return and a scanned item becomes a return line of -1.
    /// </summary>
    [Collection("PosData")]
    public class ReturnModeTests
    {
        [Fact]
        public void Cart_In退货Mode_AddsReturnLines()
        {
            StaticDelegate._GetCacheService = sysid => "";
            ShoppingCatController.GetItemControls(false).Clear();
            ShoppingCatController.SetOrderItem(null, 0);
            ShoppingCatController.SetFlowNo("T0002");
            try
            {
                ShoppingCatController.SetSellWay(SellWay.退货);
                Assert.True(ShoppingCatController.GetReturnGoods());

                new ItemController().AddCheckItem(new bi_item { item_id = 1, item_name = "A", unit_type = "A", sale_prc = 5m }, false);
                Assert.Equal(-1m, ShoppingCatController.GetOrderItem().Num);
            }
            finally
            {
                ShoppingCatController.GetItemControls(false).Clear();
                ShoppingCatController.SetSellWay(SellWay.Sale);
            }
        }
    }
}
