using System.Linq;
using MILELOR.Cloud.POS.JS;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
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
        /// <summary>
        /// 取单 lists the held sales once their upload has moved them to the backup tables, and takes each back with its
        /// dish, deleting it there.
        /// </summary>
        [Fact]
        public void HeldSales_MovedToTheBackupTables_AreListedAndEachTakenBack()
        {
            string[] found = Run(till => till.HeldSales());

            Assert.Equal(new[] { "2", "米饭", "鱼香肉丝" }, found.Take(1).Concat(found.Skip(1).OrderBy(n => n)));
            Assert.Empty(Select(DbOperate.Up, "select sheet_no from pos_master_bak where sheet_type='21'").Rows);
        }
    }

    public class JSTill : FoodEditionTill<FrmLogin, FrmMainFood>
    {
        public JSTill() : base(PosTrade.js)
        {
        }
    }
}
