using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The main screen as the login opens it on a fresh install, with the till's default settings. The menu bar: the
    /// login copies the menu template that mysqlfood.sql ships to the till (InsertMenu), the bar shows the tables panel's
    /// functions and its own 更多, 更多 lists the rest, and its "＋" opens the function list (FrmSysMenu) with the
    /// template's table functions. The order screen's dish tiles (the new layout, 7 rows of 12): the tile in the first
    /// cell draws its dish (the name across the tile, number and price below) and a click on that cell orders it, with the
    /// ordering functions on the bar.
    /// </summary>
    [Collection("Food POS server")]
    public class MainScreenDefaultsTests : IDisposable
    {
        private readonly PosConfig settings = PosConfig.PosInstance;
        private readonly PosTrade trade = SysParam.Trade;
        private readonly StaticDelegate.StaCheckItemNothing oldCheck = StaticDelegate._StaCheckItemNothing;
        private readonly StaticDelegate.StaTCCheckItemNothing oldTCCheck = StaticDelegate._StaTCCheckItemNothing;
        private readonly StaticDelegate.InitPortMachine oldInitPort = StaticDelegate._InitPortMachine;
        private readonly StaticDelegate.AutomaticOrderDelegate oldAutoOrder = StaticDelegate._AutomaticOrderDlg;

        public void Dispose()
        {
            PosConfig.PosInstance = settings;
            SysParam.Trade = trade;
            StaticDelegate._StaCheckItemNothing = oldCheck;
            StaticDelegate._StaTCCheckItemNothing = oldTCCheck;
            StaticDelegate._InitPortMachine = oldInitPort;
            StaticDelegate._AutomaticOrderDlg = oldAutoOrder;
        }

        /// <summary>The till as the login leaves it, with the till's default settings.</summary>
        private static void Till(string jh)
        {
            PosConfig config = new PosConfig();
            PosConfig.Check(ref config);
            PosConfig.PosInstance = config;
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            SysParam.BranchNo = "0001";
            SysParam.operId = "1001";
            SysParam.Jh = jh;
            SysParam.Trade = config.deskSetup.posTrade;
        }

        private static string[] Shown(Control panel)
        {
            return ScreenSteps.All(panel).OfType<UserMenu>().Where(m => m.Visible).Select(m => m.menuName).ToArray();
        }

        [Fact]
        public void The_bar_shows_the_template_and_its_plus_lists_the_functions()
        {
            Till("71");
            Assert.True(new BizSysOper().InsertMenu(SysParam.softId, SysParam.BranchNo, SysParam.Jh).bResult);

            FrmMain main = null;
            Func<UserMenu[]> barMenus = () => ScreenSteps.All(ScreenSteps.Field<Control>(main, "pnlMenu")).OfType<UserMenu>().ToArray();
            string[] bar = null, more = null, functions = null;
            int buttonHeight = 0;
            ScreenSteps steps = new ScreenSteps()
                .Wait("the bar", () => (bar = Shown(ScreenSteps.Field<Control>(main, "pnlMenu"))).Length > 1)
                .Do("更多", () =>
                {
                    buttonHeight = barMenus().First().Height;
                    ControlClick.Click(barMenus().Single(m => m.menuKey == "More"));
                })
                .Wait("the 更多 panel", () => ScreenSteps.Open("FrmMoreMenu") != null && (more = Shown(ScreenSteps.Open("FrmMoreMenu"))).Length > 1)
                .Do("＋", () => ControlClick.Click(ScreenSteps.All(ScreenSteps.Open("FrmMoreMenu")).OfType<UserMenu>().Single(m => m.menuKey == "AddMenu")))
                .Wait("the function list", () => ScreenSteps.Open("FrmSysMenu") != null)
                .Do("read it", () => functions = ScreenSteps.Field<Control>(ScreenSteps.Open("FrmSysMenu"), "peDesk").Controls.OfType<BtnStateEx>().Select(b => b.ButtonText).ToArray());
            steps.Run(() => main = new FrmMain(), 60);

            Assert.Empty(steps.Messages);
            Assert.Equal(new[] { "开台", "并桌", "拆桌", "变更桌台", "转菜", "解锁台", "预定台", "沽清", "开钱箱", "更多" }, bar);
            Assert.Equal(new[] { "点菜宝自动并桌", "开台防伪码", "设置", "厨显", "处理订单", "宅配-管理", "＋" }, more);
            Assert.Equal(bar.Take(9).Concat(more.Take(6)), functions);
            Assert.True(buttonHeight >= 40, "the bar's buttons are " + buttonHeight + " pixels high");
        }

        /// <summary>How far the ink of the tile's first text line spreads across the tile (the dish's name).</summary>
        private static int NameWidth(UserItem tile)
        {
            using (Bitmap drawn = new Bitmap(tile.Width, tile.Height))
            {
                tile.DrawToBitmap(drawn, new Rectangle(Point.Empty, tile.Size));
                int[] inked = Enumerable.Range(0, tile.Width).Where(x => Enumerable.Range(0, 18).Any(y => drawn.GetPixel(x, y).R < 180)).ToArray();
                return inked.Length == 0 ? 0 : inked.Last() - inked.First();
            }
        }

        [Fact]
        public void The_first_tile_draws_its_dish_and_a_click_on_it_orders_the_dish()
        {
            ScreenSteps.Sql("insert ignore into bi_branch(softid,branch_no,branch_name,branch_status) values(1,'0001',@p0,'01')", "总店");
            ScreenSteps.Sql("insert into bi_salearea(softid,branch_jg,salearea_no,salearea_name) values(1,'0001','A2',@p0)", "包间");
            ScreenSteps.Sql("insert into bi_deskroom_type(softid,branch_jg,drtype_no,drtype_name,minman_nums,maxman_nums,use_flag) values(1,'0001','T2',@p0,0,0,'1')", "小桌");
            ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001','A721','A721','A2','T2',1,'01')");
            ScreenSteps.Sql("insert into bi_cls(softid,cls_no,cls_name,parent_no,pos_disp,cls_sort,cb_no,output_flag) values(1,'72',@p0,'0','1',9,'07','1')", "主食");
            ScreenSteps.Sql("insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,print_flag) " +
                "values(1,7721,'72','00','7721','DISH7721','PC',12,12,'01','1','0','1','1')");
            Till("72");
            Assert.True(new BizSysOper().InsertMenu(SysParam.softId, SysParam.BranchNo, SysParam.Jh).bResult);
            DateTimeEx.SetDateTimeFormat();

            FrmMain main = null;
            Func<string, Control> Main = name => ScreenSteps.Field<Control>(main, name);
            Control dishes = null;
            UserItem first = null;
            int nameWidth = 0;
            string[] bar = null;
            ScreenSteps steps = new ScreenSteps()
                .Wait("the table", () => ScreenSteps.All(Main("uCtrlDesk")).OfType<UserItem>().Any(t => t.DeskInfo != null && t.DeskInfo.dr_no == "A721"))
                .Do("click the table", () => ControlClick.Click(ScreenSteps.All(Main("uCtrlDesk")).OfType<UserItem>().First(t => t.DeskInfo != null && t.DeskInfo.dr_no == "A721")))
                .Wait("the open-table dialog", () => ScreenSteps.Open("FrmDeskOpen") != null)
                .Do("open the table", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmDeskOpen"), "btnSale")))
                .Wait("the dish classes", () => Main("uCtrlSale").Visible && ScreenSteps.All(Main("uCtrlSale")).OfType<BtnState>().Any(b => "72".Equals(b.Tag)))
                .Do("the class", () => ControlClick.Click(ScreenSteps.All(Main("uCtrlSale")).OfType<BtnState>().First(b => "72".Equals(b.Tag))))
                .Wait("the dish", () =>
                {
                    dishes = ScreenSteps.Field<Control>(Main("uCtrlSale"), "pnlItemLst");
                    // the middle of the grid's first cell (7 rows of 12)
                    first = dishes.GetChildAtPoint(new Point(dishes.Width / 12 / 2, dishes.Height / 7 / 2)) as UserItem;
                    return first != null && first.Visible && first.itemInfo != null;
                })
                .Do("click it", () =>
                {
                    bar = Shown(Main("pnlMenu"));
                    nameWidth = NameWidth(first);
                    ControlClick.Click(first);
                })
                .Wait("the dish ordered", () => ScreenSteps.All(main).OfType<UserItemFood>().Any(d => d.Visible && d.itemInfo.item_id == 7721));
            steps.Run(() => main = new FrmMain(), 60);

            Assert.Empty(steps.Messages);
            Assert.Equal(7721, first.itemInfo.item_id);
            Assert.Equal(12m, first.sale_prc);
            // the ordering panel's bar holds the template's ordering functions
            Assert.Equal(new[] { "删除", "修改数量", "减数量", "加口味", "添加备注", "送", "退", "退菜", "换菜", "更多" }, bar);
            Assert.True(nameWidth > first.Width / 2, "the dish's name takes " + nameWidth + " of the tile's " + first.Width + " pixels");
        }
    }
}
