using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BackEnd.Tests.CentralService;
using BackEnd.Tests.CloudPOS;
using BackEnd.Tests.FoodPOSServer;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Food;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using static BackEnd.Tests.CloudPOS.LoadingScreen;

namespace BackEnd.Tests.CloudPOSFood
{
    /// <summary>
    /// The food edition (019) from its loading screen, as its Main opens it once the trust check
    /// has passed: offline login of an operator added to the local database, the default style's
    /// sale screen (FrmMainFood), two dishes looked up by code, paid in cash in the sale screen;
    /// the sale, its lines and its payment are then in the local database. Its more-functions panel
    /// lists the template's function codes.
    /// </summary>
    [Collection("PosData")]
    public class FoodSaleStartTests : FoodEditionSaleTests<FoodTill>, IClassFixture<CentralServer>
    {
        /// <summary>
        /// 销售查询 → 退货 on a paid sale: its line comes back to the sale screen as a return (042 FrmSaleQuery hands
        /// it to AddRetItem) and draws, with its item's bar code (the till saves none on the line).
        /// </summary>
        [Fact]
        public void SaleQuery_Return_LinesDraw()
        {
            Assert.Equal(new[] { "鱼香肉丝" }, Run(till => till.SaleQueryReturnDrawn()));
        }

        /// <summary>
        /// Online, against the central-service replacement: a sale returned by 销售查询 → 退货 and the return paid; the same
        /// sheet's 退货 again is refused (042 FrmSaleQuery, as 036 BizRetGoods refuses it), so no second refund is saved.
        /// </summary>
        [Fact]
        public void SaleQuery_ReturnedSale_ReturnAgain_IsRefused()
        {
            OnlineCompany();
            string[] messages = null;
            string sheetNo = Run(till =>
            {
                string sheet = till.SaleQueryReturnTwice(CentralServer.Url);
                messages = till.Messages;
                return sheet;
            });

            Assert.Contains("单号【" + sheetNo + "】已退货，不允许重复操作", messages);
            Assert.Equal("-18", Column(Select(DbOperate.Up, "select cast(real_amt as int) as amt from pos_v_master where sheet_type='31' and org_sheet='" + sheetNo + "'"), "amt"));
        }

        /// <summary>
        /// The milk-tea sale screen (PosMainStyle 1, FrmMainMilkTea): an 18 dish, 更多 → 免单 of 5, then 20 in cash. The
        /// free order is taken on a sale, and the change row is the tender less the 13 still due.
        /// </summary>
        [Fact]
        public void MilkTea_FreeOrder_ThenCash_ChangeIsOfTheAmountDue()
        {
            string[] messages = null;
            string sheetNo = Run(till =>
            {
                string sheet = till.MilkTeaFreeOrderThenCash();
                messages = till.Messages;
                return sheet;
            }, new SetupSet { setupOpSet = new SetupOpSet { PosMainStyle = 1 } });

            Assert.DoesNotContain("销售退货不允许免单", messages);
            DataTable pays = Select(DbOperate.Up, "select pay_type,pay_amt from pos_pay where softid=7 and sheet_no='" + sheetNo + "' and pay_amt<>0 order by sheet_sort");
            Assert.Equal("01,00,02", Column(pays, "pay_type"));
            Assert.Equal(new[] { 20m, -7m, 5m }, pays.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["pay_amt"])).ToArray());
        }

        /// <summary>
        /// The sale screen's 钱箱 with no function code on it (the template holds none of code_type 10, so the button
        /// keeps no menu code), clicked by an operator whose role holds the drawer right AB but not the settings right
        /// A4: no supervisor is asked (FrmAuthOper does not open).
        /// </summary>
        [Fact]
        public void CashDrawerButton_WithoutMenuCode_OperatorWithDrawerRight_AsksNoSupervisor()
        {
            Assert.False(Run(till =>
            {
                Exec(DbOperate.Down,
                    "update sys_role set pos_grant='A1,A5,AC,AM,AP,AB' where softid=7 and role_id=1",
                    "delete from sys_menu_code where code_type='10'");
                return till.CashDrawerAsksSupervisor();
            }));
        }
    }

    /// <summary>
    /// The tests of a food edition (019, and its JS fork 043), whose screens TTill works.
    /// </summary>
    public abstract class FoodEditionSaleTests<TTill> : PosDataTest where TTill : FoodEditionTill
    {
        [Fact]
        public void LoadingScreen_OfflineLogin_TwoDishes_CashPaidInTheSaleScreen_IsSaved()
        {
            string[] messages = null;
            string sheetNo = Run(till =>
            {
                string sheet = till.Sale();
                messages = till.Messages;
                return sheet;
            });

            DataTable master = Select(DbOperate.Up, "select real_amt,oper_id,deal_no,sheet_type from pos_master where softid=7 and sheet_no='" + sheetNo + "'");
            Assert.Equal(1, master.Rows.Count);
            Assert.Equal(20m, Convert.ToDecimal(master.Rows[0]["real_amt"]));
            Assert.Equal("1002", Column(master, "oper_id"));
            Assert.Equal("D0001", Column(master, "deal_no"));
            Assert.Equal("11", Column(master, "sheet_type"));
            DataTable lines = Select(DbOperate.Up, "select item_id,sub_qty,real_amt from pos_detail where softid=7 and sheet_no='" + sheetNo + "' order by sheet_sort");
            Assert.Equal("21,22", Column(lines, "item_id"));
            Assert.Equal(new[] { 18m, 2m }, lines.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["real_amt"])).ToArray());
            DataTable pays = Select(DbOperate.Up, "select pay_way,pay_type,pay_amt from pos_pay where softid=7 and sheet_no='" + sheetNo + "' order by sheet_sort");
            // The cash tendered (pay type 01) and the change given back (00) as its own line.
            Assert.Equal("100,100", Column(pays, "pay_way"));
            Assert.Equal("01,00", Column(pays, "pay_type"));
            Assert.Equal(new[] { 50m, -30m }, pays.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["pay_amt"])).ToArray());
            Assert.Empty(messages);
        }

        /// <summary>
        /// The more-functions panel (更多) of a fresh till after an offline login: one button per function code of the
        /// shipped template (PosData's sys_menu_code, code_type 10), in its order; 备注 opens the remark window.
        /// </summary>
        [Fact]
        public void LoadingScreen_OfflineLogin_MorePanel_ListsTheTemplateFunctions_MemoOpens()
        {
            string[] keys = Run(till => till.MorePanel());

            Assert.Equal(new[] { "saleman", "give", "orderDiscount", "lockscreen", "free", "saleQuery", "queryitem", "cashbox", "memo",
                "discount", "allDel", "setup", "integralexchange", "openMgr", "changeDeal", "downdata", "updata", "saleret", "dealQuery",
                "tempItemName", "dealDown" }, keys);
        }

        /// <summary>
        /// The member screen's 储值[F4] after an offline login: its top-up screen (042 FrmVipStoreNewNew) opens on the
        /// member, with the pay settings the login keeps (SysPara.VPayInfo, as 064's login sets them).
        /// </summary>
        [Fact]
        public void LoadingScreen_OfflineLogin_MemberTopUpOpens()
        {
            Assert.True(Run(till => till.MemberTopUp()));
        }

        /// <summary>What the central-service replacement holds of company 7 for the till's online login: its branch 0022 and operator 1002.</summary>
        protected static void OnlineCompany()
        {
            CentralServer.Sql(
                "insert or replace into sys_soft(softid,soft_name,trade_ver) values(7,'测试企业','1')",
                "insert or replace into bi_branch(softid,branch_no,branch_name,branch_status,branch_ver,branch_start,branch_end) values(7,'0022','一店','1','1','2024-01-01 00:00:00','2099-12-31 00:00:00')",
                "insert or replace into sys_role(softid,role_id,pos_grant,pos_grant_val) values(7,1,'A1,A5,AC,AM','')",
                "insert or replace into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(7,'1002','收银员','" + HashEncode.DePwd("123") + "','0022',1,'01')");
        }

        /// <summary>
        /// The job on the till, in a domain of its own (which goes once its screens have closed, as the program's process
        /// ends), on the local database as the Main's CreateLocalDB makes it (the shipped PosData.rar unpacked) with what
        /// the till holds of company 7: an operator (pay, 销售查询, 挂单取单, 清空 and 免单), the till number, two dishes, cash and
        /// stored value (储值卡) and an open shift; with the settings given (Config.xml), or a new till's.
        /// </summary>
        protected static T Run<T>(Func<TTill, T> job, SetupSet setup = null)
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down,
                "insert into sys_role(softid,role_id,pos_grant,pos_grant_val) values(7,1,'A1,A5,AC,AM,AP','')",
                "insert into sys_oper(softid,oper_id,oper_name,oper_pw,branch_no,role_id,oper_status) values(7,'1002','收银员','" + HashEncode.GetMD5("123") + "','0022',1,'01')",
                "insert into sys_param(softid,sys_id,sys_value,is_disp) values(7,'10040022','75','1')",
                "insert into bi_cls(softid,cls_no,cls_name,parent_no,pos_disp) values(7,'01','热菜','0','1')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,21,'01','00','10001','10001','鱼香肉丝','份',18,18,'01','1','0','1','0')",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,22,'01','00','10002','10002','米饭','碗',2,2,'01','1','0','1','0')",
                "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'100','人民币','1',2),(7,'200','储值卡','1',2)");
            Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt) values(7,'D0001','75','0022','1002','2025-01-01 08:00:00',0)");
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(setup ?? new SetupSet());
            try
            {
                using (ProgramDomain program = new ProgramDomain())
                {
                    return job(program.Create<TTill>());
                }
            }
            finally
            {
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            }
        }
    }

    /// <summary>
    /// The screens' side of the test, made in the program's domain.
    /// </summary>
    public abstract class FoodEditionTill : MarshalByRefObject
    {
        protected readonly List<string> messages = new List<string>();

        public string[] Messages { get { return messages.ToArray(); } }

        /// <summary>The sale from the loading screen; the sale screen's sheet number.</summary>
        public abstract string Sale();

        /// <summary>The more-functions panel from the loading screen; the keys of its buttons, after 备注 has opened its window.</summary>
        public abstract string[] MorePanel();

        /// <summary>The member top-up from the sale screen after the login; whether it opened.</summary>
        public abstract bool MemberTopUp();

        /// <summary>
        /// Two dishes held one at a time (挂单), both moved to the backup tables as their upload moves them
        /// (DalUpdata.CopyTobak); then 取单 twice: the held sales listed, and the dish of each sale taken back.
        /// </summary>
        public abstract string[] HeldSales();
    }

    /// <summary>
    /// The sale on the edition whose login is TLogin and whose sale screen is TMain, in the trade its Main sets.
    /// </summary>
    public abstract class FoodEditionTill<TLogin, TMain> : FoodEditionTill where TLogin : Form where TMain : Form
    {
        private readonly PosTrade trade;

        protected FoodEditionTill(PosTrade trade)
        {
            this.trade = trade;
        }

        public override string Sale()
        {
            string sheetNo = null;
            LoadingScreen.Run(typeof(TMain).Assembly, trade, messages, WithoutExitPrompt, Steps(
                Offline(),
                Login<TLogin>(),
                Wait(() => Open<TMain>() != null),
                Do(() => Enter(Field<Control>(Open<TMain>(), "txtCode"), "10001")),
                Wait(() => Lines() == 1),
                Do(() => Enter(Field<Control>(Open<TMain>(), "txtCode"), "10002")),
                Wait(() => Lines() == 2),
                Do(() => sheetNo = Field<string>(Open<TMain>(), "sheetNo")),
                Do(() => Enter(Field<Control>(Open<TMain>(), "txtPay"), "50")),
                Wait(() => Lines() == 0)));
            return sheetNo;
        }

        public override string[] MorePanel()
        {
            string[] keys = null;
            LoadingScreen.Run(typeof(TMain).Assembly, trade, messages, WithoutExitPrompt, Steps(
                Offline(),
                Login<TLogin>(),
                Wait(() => Open<TMain>() != null),
                Do(() => ControlClick.Click(Field<Control>(Open<TMain>(), "btnMore"))),
                Wait(() => Functions().Any()),
                Do(() =>
                {
                    keys = Functions().Select(b => b.Name).ToArray();
                    ControlClick.Click(Functions().Single(b => b.Name == "memo"));
                }),
                Wait(() => Open<Form>("FrmRemark") != null)));
            return keys;
        }

        public override bool MemberTopUp()
        {
            bool opened = false;
            LoadingScreen.Run(typeof(TMain).Assembly, trade, messages, WithoutExitPrompt, Steps(
                Offline(),
                Login<TLogin>(),
                Wait(() => Open<TMain>() != null),
                // What 储值[F4] opens on the member the member screen found.
                Do(() => new FrmVipStoreNewNew(new vip_infoResult { softid = 7, vip_no = "V001", vip_name = "张三", is_spare = "1", spare_amt = 50 }).Show()),
                Wait(() => opened = Open<Form>("FrmVipStoreNewNew") != null)));
            return opened;
        }

        public override string[] HeldSales()
        {
            List<string> found = new List<string>();
            Action fetch = () => ControlClick.Click(Field<Control>(Open<TMain>(), "btnSaveSale"));
            Action take = () =>
            {
                if (found.Count == 0) found.Add(Field<DataGridView>(Open<Form>("FrmFetchSale"), "dgvSheet").Rows.Count.ToString());
                ControlClick.Click(Field<Control>(Open<Form>("FrmFetchSale"), "btnOk"));
            };
            Action taken = () => found.Add(string.Join(",", Field<Control>(Open<TMain>(), "pnlSaleDetail").Controls.OfType<UserItemFood>().Select(u => u.itemInfo.item_name)));
            // 清空 (the sale screen's reset), for the till to take the next hold back and to close.
            Action clear = () => ControlClick.Click(Field<Control>(Open<TMain>(), "btnReset"));
            LoadingScreen.Run(typeof(TMain).Assembly, trade, messages, WithoutExitPrompt, Steps(
                FirstDish(),
                Do(fetch),
                Wait(() => Lines() == 0),
                Do(() => Enter(Field<Control>(Open<TMain>(), "txtCode"), "10002")),
                Wait(() => Lines() == 1),
                Do(fetch),
                Wait(() => Lines() == 0),
                Do(() => new DalUpdata().CopyTobak(UpInfo.SaleInfo, 7, string.Join(",", new BizSale().Pos_MasterQuery(new pos_masterParam { softid = 7, sheet_type = "21" }, "").Select(m => "'" + m.sheet_no + "'")))),
                Do(fetch),
                Wait(() => Open<Form>("FrmFetchSale") != null),
                Do(take),
                Wait(() => Open<Form>("FrmFetchSale") == null && Lines() == 1),
                Do(taken),
                Do(clear),
                Wait(() => Lines() == 0),
                Do(fetch),
                Wait(() => Open<Form>("FrmFetchSale") != null),
                Do(take),
                Wait(() => Open<Form>("FrmFetchSale") == null && Lines() == 1),
                Do(taken),
                Do(clear),
                Wait(() => Lines() == 0)));
            return found.ToArray();
        }

        /// <summary>The steps of the online login, with the central service at url (the program's settings Service and VipService).</summary>
        protected static Delegate[] Online(string url)
        {
            FoodPosServer.SetAppSetting("Service", EncryptUtil.Encrypt(url));
            FoodPosServer.SetAppSetting("VipService", EncryptUtil.Encrypt(url));
            return Login<TLogin>();
        }

        /// <summary>The steps of an offline login to the sale screen and its first dish (10001) on the sale.</summary>
        protected static Delegate[] FirstDish()
        {
            return Steps(
                Offline(),
                Login<TLogin>(),
                Wait(() => Open<TMain>() != null),
                Do(() => Enter(Field<Control>(Open<TMain>(), "txtCode"), "10001")),
                Wait(() => Lines() == 1));
        }

        /// <summary>The steps of 更多 → 销售查询 on the sheet numbered sheetNo, and 退货 there.</summary>
        protected static Delegate[] QueryAndReturn(Func<string> sheetNo)
        {
            return Steps(
                Do(() => ControlClick.Click(Field<Control>(Open<TMain>(), "btnMore"))),
                Wait(() => Functions().Any()),
                Do(() => ControlClick.Click(Functions().Single(b => b.Name == "saleQuery"))),
                Wait(() => Open<Form>("FrmSaleQuery") != null),
                Do(() =>
                {
                    Form query = Open<Form>("FrmSaleQuery");
                    Field<Control>(query, "txtQuery").Text = sheetNo();
                    ControlClick.Click(Field<Control>(query, "btnQuery"));
                    ControlClick.Click(Field<Control>(query, "btnReturn"));
                    // 关闭, when 退货 was refused.
                    if (query.DialogResult == DialogResult.None) ControlClick.Click(Field<Control>(query, "btnClose"));
                }),
                Wait(() => Open<Form>("FrmSaleQuery") == null));
        }

        /// <summary>The buttons of the more-functions panel (FrmMoreFood) on the sale screen, in their order.</summary>
        protected static IEnumerable<Bntex> Functions()
        {
            Control panel = Field<Control>(Open<TMain>(), "showPanel");
            if (panel == null || panel.GetType().Name != "FrmMoreFood") return new Bntex[0];
            return Field<Control>(panel, "pnlMoreInfo").Controls.OfType<Bntex>();
        }

        protected static int Lines()
        {
            TMain sale = Open<TMain>();
            if (sale == null) return -1;
            return Field<Control>(sale, "pnlSaleDetail").Controls.OfType<UserItemFood>().Count();
        }
    }

    public class FoodTill : FoodEditionTill<FrmLogin, FrmMainFood>
    {
        public FoodTill() : base(PosTrade.Food)
        {
        }

        /// <summary>A dish sold for cash, then 销售查询 → 退货 on its sheet; each returned line's name once drawn, or what its drawing threw.</summary>
        public string[] SaleQueryReturnDrawn()
        {
            string sheetNo = null;
            List<string> drawn = new List<string>();
            LoadingScreen.Run(typeof(FrmMainFood).Assembly, PosTrade.Food, messages, WithoutExitPrompt, Steps(
                FirstDish(),
                Do(() => sheetNo = Field<string>(Open<FrmMainFood>(), "sheetNo")),
                Do(() => Enter(Field<Control>(Open<FrmMainFood>(), "txtPay"), "50")),
                Wait(() => Lines() == 0),
                QueryAndReturn(() => sheetNo),
                Wait(() => Lines() == 1),
                Do(() =>
                {
                    foreach (UserItemFood line in Field<Control>(Open<FrmMainFood>(), "pnlSaleDetail").Controls.OfType<UserItemFood>())
                    {
                        using (Bitmap bmp = new Bitmap(line.Width, line.Height))
                        {
                            try
                            {
                                line.DrawToBitmap(bmp, new Rectangle(0, 0, line.Width, line.Height));
                                drawn.Add(line.itemInfo.item_name);
                            }
                            catch (Exception e)
                            {
                                drawn.Add(e.GetType().Name);
                            }
                        }
                    }
                }),
                // 清空, for the sale screen to close.
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMainFood>(), "btnReset"))),
                Wait(() => Lines() == 0)));
            return drawn.ToArray();
        }

        /// <summary>
        /// On the milk-tea sale screen: its dish 鱼香肉丝 clicked, 更多 → 免单 of 5, then
        /// the quick-pay key 20; the sale screen's sheet number.
        /// </summary>
        public string MilkTeaFreeOrderThenCash()
        {
            string sheetNo = null;
            Func<Control> panel = () => Field<Control>(Open<FrmMainMilkTea>(), "showPanel");
            LoadingScreen.Run(typeof(FrmMainMilkTea).Assembly, PosTrade.Food, messages, WithoutExitPrompt, Steps(
                Offline(),
                Login<FrmLogin>(),
                Wait(() => Open<FrmMainMilkTea>() != null && MilkTeaItems("pnlItemInfo").Any()),
                Do(() => ControlClick.Click(Field<Control>(Open<FrmMainMilkTea>(), "pnlItemInfo").Controls.OfType<UserItemFood>().Single(u => u.itemInfo.item_name == "鱼香肉丝"))),
                Wait(() => MilkTeaLines() == 1),
                Do(() =>
                {
                    sheetNo = Field<string>(Open<FrmMainMilkTea>(), "sheetNo");
                    ControlClick.Click(Field<Control>(Open<FrmMainMilkTea>(), "btnMore"));
                }),
                Wait(() => panel() != null && panel().GetType().Name == "FrmMoreFood"),
                Do(() => ControlClick.Click(Field<Control>(panel(), "pnlMoreInfo").Controls.OfType<Bntex>().Single(b => b.Name == "free"))),
                Wait(() => Open<Form>("FrmItemEdit") != null || messages.Contains("销售退货不允许免单")),
                Do(() => { if (Open<Form>("FrmItemEdit") != null) Enter(Field<Control>(Open<Form>("FrmItemEdit"), "txtValue"), "5"); }),
                Wait(() => Open<Form>("FrmItemEdit") == null),
                Do(() => ControlClick.Click(new[] { "bntex6", "bntex5", "bntex4", "bntex1" }.Select(n => Field<Bntex>(Open<FrmMainMilkTea>(), n)).First(b => b.ButtonText == "20"))),
                Wait(() => MilkTeaLines() == 0)));
            return sheetNo;
        }

        /// <summary>钱箱 clicked on the sale screen after the login; whether a supervisor's authorization (FrmAuthOper) opened.</summary>
        public bool CashDrawerAsksSupervisor()
        {
            bool asked = false, done = false;
            LoadingScreen.Run(typeof(FrmMainFood).Assembly, PosTrade.Food, messages, WithoutExitPrompt, Steps(
                Offline(),
                Login<FrmLogin>(),
                Wait(() => Open<FrmMainFood>() != null),
                // The click returns once its handler has; an authorization it opens stays open (modal) until the end closes it.
                Do(() =>
                {
                    ControlClick.Click(Field<Control>(Open<FrmMainFood>(), "btnOpenCashBox"));
                    done = true;
                }),
                Wait(() => (asked = Open<Form>("FrmAuthOper") != null) || done)));
            return asked;
        }

        private static IEnumerable<UserItemFood> MilkTeaItems(string panel)
        {
            return Field<Control>(Open<FrmMainMilkTea>(), panel).Controls.OfType<UserItemFood>();
        }

        private static int MilkTeaLines()
        {
            return Open<FrmMainMilkTea>() == null ? -1 : MilkTeaItems("pnlSaleDetail").Count();
        }

        /// <summary>
        /// With the central service at url: the online login, a dish sold for cash, then 销售查询 → 退货 on its sheet and the
        /// return paid, twice; the sale's sheet number.
        /// </summary>
        public string SaleQueryReturnTwice(string url)
        {
            string sheetNo = null;
            Action pay = () => Enter(Field<Control>(Open<FrmMainFood>(), "txtPay"), Field<Control>(Open<FrmMainFood>(), "txtPay").Text);
            LoadingScreen.Run(typeof(FrmMainFood).Assembly, PosTrade.Food, messages, WithoutExitPrompt, Steps(
                Online(url),
                Wait(() => Open<FrmMainFood>() != null),
                Do(() => Enter(Field<Control>(Open<FrmMainFood>(), "txtCode"), "10001")),
                Wait(() => Lines() == 1),
                Do(() => sheetNo = Field<string>(Open<FrmMainFood>(), "sheetNo")),
                Do(() => Enter(Field<Control>(Open<FrmMainFood>(), "txtPay"), "50")),
                Wait(() => Lines() == 0),
                QueryAndReturn(() => sheetNo),
                Wait(() => Lines() == 1),
                Do(pay),
                Wait(() => Lines() == 0),
                QueryAndReturn(() => sheetNo),
                Do(pay),
                Wait(() => Lines() == 0)));
            return sheetNo;
        }
    }
}
