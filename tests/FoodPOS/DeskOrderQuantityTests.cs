using System;
using System.Collections.Generic;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility.BWSimpleCache;
using BackEnd.Tests.FoodPOSServer;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The "+" key of the Food POS desk order (FrmMainOpt.btnAdd_Click): a dish not yet sent to the
    /// kitchen goes up by one and its amount is repriced at its sale price. The settings it reads come
    /// from the Food POS server.
    /// </summary>
    [Collection("Food POS server")]
    public class DeskOrderQuantityTests : IDisposable
    {
        private readonly string oldOper = SysParam.operId;
        private readonly StaticDelegate.StaCheckItemNothing oldCheck = StaticDelegate._StaCheckItemNothing;

        public void Dispose()
        {
            SysParam.operId = oldOper;
            StaticDelegate._StaCheckItemNothing = oldCheck;
        }

        [Fact]
        public void Plus_adds_one_to_a_new_dish_and_reprices_it()
        {
            SysParam.operId = "1001"; // the supervisor needs no grant
            // the sold-out check the main screen registers at start-up: this dish has no limit
            StaticDelegate._StaCheckItemNothing = (item, num) => true;
            UserItemFood dish = new UserItemFood(UserItemFood.Style.POS, new bi_itemParam { item_id = 7, item_name = "鱼香肉丝" });
            dish.isNew = true;
            dish.item_qty = 2;
            dish.sale_prc = 10;
            dish.sale_amt = 20;

            new FrmMainOpt().btnAdd_Click(new List<UserItemFood> { dish }, "");

            Assert.Equal(3m, dish.item_qty);
            Assert.Equal(30m, dish.sale_amt);
        }
    }

    /// <summary>
    /// A new price typed for a dish (BizPrice.ChangePrice, as 改价 and the open-price dialog call it): under the
    /// rounding modes IsMoneyRudPriceAmt 1 (price) and 2 (line amount) the amount leaves the returned quantity out,
    /// as it does with no rounding. The settings come from the Food POS server.
    /// </summary>
    [Collection("Food POS server")]
    public class PriceChangeRoundingTests : IDisposable
    {
        private readonly int oldSoftId = SysParam.softId;

        public void Dispose()
        {
            FoodPosServer.Sql("delete from sys_system where softid=1 and sys_id='IsMoneyRudPriceAmt'");
            DataCache.DelCache("BizSystem.GetValueIsMoneyRudPriceAmt");
            SysParam.softId = oldSoftId;
        }

        [Theory]
        [InlineData("1")]
        [InlineData("2")]
        public void Changed_price_leaves_the_returned_quantity_out_of_the_amount(string mode)
        {
            SysParam.softId = 1;
            FoodPosServer.Sql("replace into sys_system(softid,sys_id,sys_value) values(1,'IsMoneyRudPriceAmt','" + mode + "')");
            DataCache.DelCache("BizSystem.GetValueIsMoneyRudPriceAmt");
            UserItemFood dish = new UserItemFood(UserItemFood.Style.POS, new bi_itemParam { item_id = 7, item_name = "鱼香肉丝" });
            dish.item_qty = 3;
            dish.ret_totalqty = 1; // one of the three returned

            BizPrice.ChangePrice(dish, 10m, true);

            Assert.Equal(10m, dish.sale_prc);
            Assert.Equal(20m, dish.sale_amt);
        }
    }
}
