using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub.Controller;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// The sale screen's cart (ShoppingCatController with ItemController): an item is added as a
    /// line of one, the +/- keys step the selected line's quantity and the total follows, a step
    /// that would leave nothing is refused, and an item priced below its lowest sale price is not
    /// added.
    /// </summary>
    [Collection("PosData")]
    public class ShoppingCartTests
    {
        [Fact]
        public void Cart_AddsLine_StepsQuantity_AndRefusesBelowLowestPrice()
        {
            StaticDelegate._GetCacheService = sysid => "";
            ShoppingCatController.GetItemControls(false).Clear();
            ShoppingCatController.SetOrderItem(null, 0);
            ShoppingCatController.SetSellWay(SellWay.Sale);
            ShoppingCatController.SetFlowNo("T0001");
            ItemController itemController = new ItemController();

            itemController.AddCheckItem(new bi_item { item_id = 1, item_name = "A", unit_type = "A", sale_prc = 5m }, false);
            Assert.Equal(1, ShoppingCatController.GetItemControlsCount);
            Assert.Equal(1m, ShoppingCatController.GetOrderItem().Num);

            ShoppingCatController.SaleQtyNum(true, "+");
            Assert.Equal(10m, ShoppingCatController.GetOrderPriceTotal());

            ShoppingCatController.SaleQtyNum(true, "-");
            ShoppingCatController.SaleQtyNum(true, "-");
            Assert.Equal(1m, ShoppingCatController.GetOrderItem().Num);

            itemController.AddCheckItem(new bi_item { item_id = 2, item_name = "B", unit_type = "A", sale_prc = 5m, lowsale_prc = 6m }, false);
            Assert.Equal(1, ShoppingCatController.GetItemControlsCount);
            Assert.Equal("T0001", ShoppingCatController.GetItemControls()[0].FlowNo);
        }
    }
}
