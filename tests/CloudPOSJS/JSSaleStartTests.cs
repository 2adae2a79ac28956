using MILELOR.Cloud.POS.JS;
using MILELOR.Cloud.POS.Model;
using BackEnd.Tests.CloudPOSFood;
using Xunit;

namespace BackEnd.Tests.CloudPOSJS
{
    /// <summary>
    /// The JS fork of the food edition (043) from its loading screen, as its Main opens it once the
    /// trust check has passed: offline login of an operator added to the local database, the
    /// fast-food trade's default style (FrmMainFood), two dishes looked up by code, paid in cash in
    /// the sale screen; the sale, its lines and its payment are then in the local database.
    /// </summary>
    [Collection("PosData")]
    public class JSSaleStartTests : FoodEditionSaleTests<JSTill>
    {
    }

    public class JSTill : FoodEditionTill<FrmLogin, FrmMainFood>
    {
        public JSTill() : base(PosTrade.js)
        {
        }
    }
}
