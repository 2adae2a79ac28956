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
        /// 取单 lists the held sales once their upload has moved them to the backup tables, and takes one back with its
        /// dish; the other stays held there.
        /// </summary>
        [Fact]
        public void HeldSales_MovedToTheBackupTables_AreListedAndTakenBack()
        {
            string[] found = Run(till => till.HeldSales());

            Assert.Equal("2", found[0]);
            string left = Column(Select(DbOperate.Up, "select d.item_name from pos_detail_bak d join pos_master_bak m on m.sheet_no=d.sheet_no where m.sheet_type='21'"), "item_name");
            Assert.Equal(new[] { "米饭", "鱼香肉丝" }, new[] { found[1], left }.OrderBy(n => n));
        }
    }

    public class JSTill : FoodEditionTill<FrmLogin, FrmMainFood>
    {
        public JSTill() : base(PosTrade.js)
        {
        }
    }
}
