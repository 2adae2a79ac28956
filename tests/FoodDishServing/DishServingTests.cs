using System.Collections.Generic;
using System.Linq;
using BackEnd.Tests.FoodKitchenPrint;
using MILELOR.Food.DesignatedDishes;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodDishServing
{
    /// <summary>
    /// The dish-serving station (038 with its 066 BLL) against the local Food POS server: a
    /// dish of a table is marked served (划菜).
    /// Shares the local server's port with the other station tests.
    /// </summary>
    [Collection("Printer port 9100")]
    public class DishServingTests : System.IDisposable
    {
        private readonly LocalPosSrv server = new LocalPosSrv();

        public DishServingTests()
        {
            SysParam.IsCloudModel = false;
        }

        public void Dispose()
        {
            server.Dispose();
        }

        /// <summary>
        /// The calls the serve column makes: whether the sheet is paid (a held-back dish waits for
        /// it), then the served quantity sent as an update of the dish.
        /// </summary>
        [Fact]
        public void ADishOfTheTableIsServed()
        {
            server.Answer = (action, criteria) =>
                action == pubQueryModel.HCModel_pos_hcflow && JsonHelp.ToObject<pos_hcflow>(criteria).bizType == BizType.WIsPayUp
                    ? JsonHelp.ToString(new BizResult { bResult = true, oResult = true })
                    : null;
            DeskManager desk = new DeskManager();

            Assert.True(desk.IsPayUp("S0001"));
            BizResult result = desk.HC_Update(new pos_hcflow { hc_no = "H1", flow_id = -1, sheet_no = "S0001", bc_qty = 1m, hc_status = "1", hc_oper = "1001" });

            Assert.True(result.bResult);
            pos_hcflow sent = server.Sent(pubQueryModel.HCModel_pos_hcflow).Select(c => JsonHelp.ToObject<pos_hcflow>(c)).Single(c => c.bizType == BizType.WUpdate);
            Assert.Equal(new object[] { "H1", "S0001", 1m, "1", "1001" }, new object[] { sent.hc_no, sent.sheet_no, sent.bc_qty, sent.hc_status, sent.hc_oper });
        }
    }
}
