using System;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.JS;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using BackEnd.Tests.CloudPOSFood;
using Xunit;
using static BackEnd.Tests.CloudPOS.LoadingScreen;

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

        /// <summary>A sale held without a member and taken back (取单) is paid in cash in the sale screen and saved.</summary>
        [Fact]
        public void HeldSale_WithoutAMember_TakenBack_IsPaidAndSaved()
        {
            Run(till => till.HeldSalePaid());

            Assert.Equal("18", Column(Select(DbOperate.Up, "select cast(real_amt as int) as amt from pos_master where sheet_type='11'"), "amt"));
        }

        /// <summary>
        /// 销售查询 (042 FrmSaleQuery, from the more-functions panel) on a paid sale: its 退货 saves the return of the sheet
        /// (036 BizRetGoods), which the sale is marked with.
        /// </summary>
        [Fact]
        public void SaleQuery_Return_SavesTheReturnOfTheSheet()
        {
            string sheetNo = Run(till => till.SaleQueryReturn());

            Assert.Equal("1", Column(Select(DbOperate.Up, "select ret_flag from pos_master where sheet_no='" + sheetNo + "'"), "ret_flag"));
            Assert.Equal("-18", Column(Select(DbOperate.Up, "select cast(real_amt as int) as amt from pos_master where sheet_type='31' and org_sheet='" + sheetNo + "'"), "amt"));
        }
    }

    public class JSTill : FoodEditionTill<FrmLogin, FrmMainFood>
    {
        public JSTill() : base(PosTrade.js)
        {
        }

        /// <summary>A dish held (挂单), taken back (取单) and paid with 50 in cash.</summary>
        public bool HeldSalePaid()
        {
            Action saveOrFetch = () => ControlClick.Click(Field<Control>(Open<FrmMainFood>(), "btnSaveSale"));
            Run(typeof(FrmMainFood).Assembly, PosTrade.js, messages, WithoutExitPrompt, Steps(
                FirstDish(),
                Do(saveOrFetch),
                Wait(() => Lines() == 0),
                Do(saveOrFetch),
                Wait(() => Open<Form>("FrmFetchSale") != null),
                Do(() => ControlClick.Click(Field<Control>(Open<Form>("FrmFetchSale"), "btnOk"))),
                Wait(() => Open<Form>("FrmFetchSale") == null && Lines() == 1),
                Do(() => Enter(Field<Control>(Open<FrmMainFood>(), "txtPay"), "50")),
                Wait(() => Lines() == 0)));
            return true;
        }

        /// <summary>A dish sold for cash, then 销售查询 on its sheet and 退货 there; the sale's sheet number.</summary>
        public string SaleQueryReturn()
        {
            string sheetNo = null;
            Run(typeof(FrmMainFood).Assembly, PosTrade.js, messages, WithoutExitPrompt, Steps(
                FirstDish(),
                Do(() => sheetNo = Field<string>(Open<FrmMainFood>(), "sheetNo")),
                Do(() => Enter(Field<Control>(Open<FrmMainFood>(), "txtPay"), "50")),
                Wait(() => Lines() == 0),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMainFood>(), "btnMore"))),
                Wait(() => Functions().Any()),
                Do(() => ControlClick.Click(Functions().Single(b => b.Name == "saleQuery"))),
                Wait(() => Open<Form>("FrmSaleQuery") != null),
                Do(() =>
                {
                    Form query = Open<Form>("FrmSaleQuery");
                    Field<Control>(query, "txtQuery").Text = sheetNo;
                    ControlClick.Click(Field<Control>(query, "btnQuery"));
                    ControlClick.Click(Field<Control>(query, "btnReturn"));
                }),
                Wait(() => Open<Form>("FrmSaleQuery") == null)));
            return sheetNo;
        }
    }
}
