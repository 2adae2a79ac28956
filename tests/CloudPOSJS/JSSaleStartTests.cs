using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.JS;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using MILELOR.Utility;
using BackEnd.Tests.CentralService;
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
    public class JSSaleStartTests : FoodEditionSaleTests<JSTill>, IClassFixture<CentralServer>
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
        /// Online, against the central-service replacement: a hold of member V001 (储值 50), taken back (取单), shows the
        /// member's name, and 付款 offers 储值卡 (042 FrmPayScan, with the member's password), which pays the sale.
        /// </summary>
        [Fact]
        public void HeldSaleOfAMember_TakenBackOnline_IsPaidByStoredValue()
        {
            OnlineCompany();
            CentralServer.Sql("insert or replace into vip_info(softid,vip_no,vip_pass,viptype_no,vip_name,vip_mobile,vip_status,start_date,end_date,is_integral,is_spare,spare_amt) values(7,'V001','" + HashEncode.DePwd("888888") + "','01','张三','13800000001','01','2024-01-01','2099-12-31','0','1',50)");

            string name = Run(till => till.MemberHeldSalePaid(CentralServer.Url), new SetupSet { setupOpSet = new SetupOpSet { IsShowVipPayForm = true } });

            Assert.Equal("张三", name);
            Assert.Equal("200:V001:18", Column(Select(DbOperate.Up, "select pay_way || ':' || card_no || ':' || cast(cast(pay_amt as int) as text) as pay from pos_pay union all "
                + "select pay_way || ':' || card_no || ':' || cast(cast(pay_amt as int) as text) from pos_pay_bak"), "pay"));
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

        /// <summary>
        /// A scale label (22, dish code 10001, amount 01800) scanned on a till whose bar code type is not set: the amount
        /// is read with the default type 02's two decimals, so the dish (18 a portion) is sold for 18.
        /// </summary>
        [Fact]
        public void ScaleLabel_WithoutABarCodeType_IsReadWithTwoDecimals()
        {
            Assert.Equal(18m, Run(till => till.ScaleLabelAmount("2210001018000")));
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

        /// <summary>
        /// With the central service at url: the online login, member V001 put on the sale as 会员 (FrmVipInfo) hands the member
        /// it found, a dish held and taken back (取单), then 付款 of the amount due and 储值卡 (FrmPayScan) with the member's
        /// password; the member's name the sale showed after 取单.
        /// </summary>
        public string MemberHeldSalePaid(string url)
        {
            string name = null;
            Form scan = null;
            Action saveOrFetch = () => ControlClick.Click(Field<Control>(Open<FrmMainFood>(), "btnSaveSale"));
            Run(typeof(FrmMainFood).Assembly, PosTrade.js, messages, WithoutExitPrompt, Steps(
                Online(url),
                Wait(() => Open<FrmMainFood>() != null),
                Do(() => typeof(FrmMainFood).GetMethod("frmVipInfo_SelVipInfo", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Open<FrmMainFood>(), new object[] { new BizVipInfo().GetVipInfos("V001")[0] })),
                Do(() => Enter(Field<Control>(Open<FrmMainFood>(), "txtCode"), "10001")),
                Wait(() => Lines() == 1),
                Do(saveOrFetch),
                Wait(() => Lines() == 0),
                Do(saveOrFetch),
                Wait(() => Open<Form>("FrmFetchSale") != null),
                Do(() => ControlClick.Click(Field<Control>(Open<Form>("FrmFetchSale"), "btnOk"))),
                Wait(() => Open<Form>("FrmFetchSale") == null && Lines() == 1),
                Do(() => name = Field<Control>(Open<FrmMainFood>(), "lblVipName").Text),
                Do(() => Enter(Field<Control>(Open<FrmMainFood>(), "txtPay"), "18")),
                Wait(() => (scan = Open<FrmPayScan>()) != null || Lines() == 0),
                Do(() =>
                {
                    if (scan == null) return;
                    Field<Control>(scan, "txtVipPwd").Text = "888888";
                    ControlClick.Click(Field<Control>(scan, "btnPay"));
                }),
                Wait(() => Lines() == 0)));
            return name;
        }

        /// <summary>The label scanned into the code box after an offline login; the amount of the line it makes.</summary>
        public decimal ScaleLabelAmount(string label)
        {
            decimal amount = 0;
            Run(typeof(FrmMainFood).Assembly, PosTrade.js, messages, WithoutExitPrompt, Steps(
                Offline(),
                Login<FrmLogin>(),
                Wait(() => Open<FrmMainFood>() != null),
                Do(() => Enter(Field<Control>(Open<FrmMainFood>(), "txtCode"), label)),
                Wait(() => Lines() == 1),
                Do(() => amount = Field<Control>(Open<FrmMainFood>(), "pnlSaleDetail").Controls.OfType<UserItemFood>().Single().sale_amt),
                // 清空, for the sale screen to close.
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMainFood>(), "btnReset"))),
                Wait(() => Lines() == 0)));
            return amount;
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
                QueryAndReturn(() => sheetNo)));
            return sheetNo;
        }
    }
}
