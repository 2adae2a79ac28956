using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// A dish's discount below the lowest rate that the operator's role allows (sys_role.pos_grant_val, one
    /// "grant:rate|...;" rule a grant) asks for a supervisor's login, as the discount screen checks it (076 AuthOper):
    /// the item discount's grant ZheKou is read from its own rule, also where the bill discount's ZhengDanZhekou,
    /// which contains it, is listed first.
    /// </summary>
    [Collection("Food POS server")]
    public class DiscountGrantTests
    {
        [Fact]
        public void A_dish_discount_below_its_own_rule_asks_for_a_supervisor()
        {
            string oldOper = SysParam.operId, oldValue = SysParam.sGrantValue;
            SysParam.operId = "7201";
            SysParam.sGrantValue = "ZhengDanZhekou:70;ZheKou:80";
            bool? allowed = null;
            string asked = null;
            try
            {
                new ScreenSteps()
                    .Do("give a dish 7.5折", () => allowed = AuthOper.Authorized("ZheKou", 75m))
                    .Wait("a supervisor asked for, or the discount let through", () => ScreenSteps.Open("FrmAuthOper") != null || allowed != null)
                    .Do("close the supervisor's login", () =>
                    {
                        Form login = ScreenSteps.Open("FrmAuthOper");
                        asked = login == null ? null : ScreenSteps.Field<Control>(login, "lblstrrole").Text;
                        login?.Close();
                    })
                    .Wait("the discount answered", () => allowed != null)
                    .Run(() => new Form());
            }
            finally
            {
                SysParam.operId = oldOper;
                SysParam.sGrantValue = oldValue;
            }
            Assert.Equal(false, allowed);
            Assert.Contains("低于8折", asked);
        }
    }
}
