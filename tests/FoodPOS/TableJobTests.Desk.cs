using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>The table functions of the main screen's menu bar (FrmMainDesk): 预定台 and 并桌.</summary>
    public partial class TableJobTests
    {
        /// <summary>A function of the menu bar, by its key: the bar's buttons take the press of the left button.</summary>
        private ScreenSteps Bar(ScreenSteps steps, string key)
        {
            System.Func<UserMenu> menu = () => ScreenSteps.All(Main("pnlMenu")).OfType<UserMenu>().FirstOrDefault(m => m.Visible && m.menuKey == key);
            return steps
                .Wait("the bar's " + key, () => menu() != null)
                .Do(key, () => typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu(), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) }));
        }

        /// <summary>预定台 opens the booking screen, with the pay ways for the deposit read from the server.</summary>
        [Fact]
        public void The_bar_opens_the_booking_screen()
        {
            string[] payWays = null;
            ScreenSteps run = Bar(new ScreenSteps(), "DeskBooking")
                .Wait("the booking screen", () => ScreenSteps.Open("FrmDeskBooking") != null)
                .Do("its pay ways", () => payWays = ScreenSteps.Field<ComboBox>(ScreenSteps.Open("FrmDeskBooking"), "cmbPayWay").Items.Cast<bi_payinfoParam>().Select(p => p.pay_name).ToArray());
            run.Run(() => main = new FrmMain());

            Assert.Empty(run.Messages);
            Assert.Contains("现金", payWays);
        }

        /// <summary>
        /// 预定台 → 查询 → 修改 of a booking with a deposit of 50 (the server keeps it as 50.0000), its party size changed
        /// and saved again (保存): the booking takes the change and keeps its deposit.
        /// </summary>
        [Fact]
        public void A_booking_with_a_deposit_is_changed_and_saved_again()
        {
            ScreenSteps.Sql("insert into bi_bookingdesk_master(softid,branch_jg,oper_id,sheet_no,sheet_date,book_name,book_mobile,number,earnest_amt,arrive_date,reserve_min,book_status,pay_way) " +
                "values(1,'0001','1001','YD795',now() - interval 1 hour,@p0,'13800000795',4,50,now() + interval 1 day,30,'0','100')", "张三");
            ScreenSteps.Sql("insert into bi_bookingdesk_detail(softid,branch_jg,sheet_no,dr_no,dr_name,drtype_no) values(1,'0001','YD795','A711','A711','T7')");
            Form booking = null;
            System.Func<DataGridViewRow> listed = () => ScreenSteps.Field<DataGridView>(booking, "dgvBookDesk").Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["sheet_no"].Value == "YD795");
            ScreenSteps run = Bar(new ScreenSteps(), "DeskBooking")
                .Wait("the booking screen", () => (booking = ScreenSteps.Open("FrmDeskBooking")) != null)
                .Do("查询", () => ControlClick.Click(ScreenSteps.Field<Control>(booking, "btnTabQuery")))
                .Wait("the booking listed", () => listed() != null)
                .Do("修改", () =>
                {
                    listed().Selected = true;
                    ControlClick.Click(ScreenSteps.Field<Control>(booking, "btnEdit"));
                })
                .Wait("the booking in its boxes", () => ScreenSteps.Field<Control>(booking, "txtPeopleNums").Text == "4")
                .Do("five people, 保存", () =>
                {
                    ScreenSteps.Field<Control>(booking, "txtPeopleNums").Text = "5";
                    ControlClick.Click(ScreenSteps.Field<Control>(booking, "btnSave"));
                });
            run.Wait("the answer", () => run.Messages.Count > 0);
            run.Run(() => main = new FrmMain());

            Assert.Equal(new[] { "保存成功！" }, run.Messages);
            DataRow saved = ScreenSteps.Query("select number,earnest_amt from bi_bookingdesk_master where softid=1 and sheet_no='YD795'").Rows[0];
            Assert.Equal(5, saved[0].ToIntEx());
            Assert.Equal(50m, saved[1].ToDecimal());
        }

        /// <summary>
        /// 预定台 → 查询 → 普通开台 of a booking whose only table is already open at another till: no table opens, so the
        /// open is reported as failed and the booking stays normal, to be opened later.
        /// </summary>
        [Fact]
        public void A_booking_whose_table_is_taken_stays_normal()
        {
            ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001','A797','A797','A7','T7',1,'01')");
            ScreenSteps.Sql("insert into bi_deskroom_status(softid,branch_jg,dr_no,desk_status,sheet_no,open_time,dr_lock) values(1,'0001','A797','BC','X797',now(),'1')");
            ScreenSteps.Sql("insert into bi_bookingdesk_master(softid,branch_jg,oper_id,sheet_no,sheet_date,book_name,book_mobile,number,earnest_amt,arrive_date,reserve_min,book_status,pay_way) " +
                "values(1,'0001','1001','YD797',now() - interval 1 hour,@p0,'13800000797',4,0,now() + interval 1 hour,30,'0','100')", "李四");
            ScreenSteps.Sql("insert into bi_bookingdesk_detail(softid,branch_jg,sheet_no,dr_no,dr_name,drtype_no) values(1,'0001','YD797','A797','A797','T7')");
            Form booking = null;
            System.Func<DataGridViewRow> listed = () => ScreenSteps.Field<DataGridView>(booking, "dgvBookDesk").Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["sheet_no"].Value == "YD797");
            ScreenSteps run = Bar(new ScreenSteps(), "DeskBooking")
                .Wait("the booking screen", () => (booking = ScreenSteps.Open("FrmDeskBooking")) != null)
                .Do("查询 by the guest's name", () =>
                {
                    ControlClick.Click(ScreenSteps.Field<Control>(booking, "btnTabQuery"));
                    ScreenSteps.Field<Control>(booking, "txtQueryName").Text = "李四";
                    ControlClick.Click(ScreenSteps.Field<Control>(booking, "btnQuery"));
                })
                .Wait("the booking listed alone", () => listed() != null && ScreenSteps.Field<DataGridView>(booking, "dgvBookDesk").Rows.Count == 1)
                .Do("普通开台", () =>
                {
                    listed().Selected = true;
                    ControlClick.Click(ScreenSteps.Field<Control>(booking, "btnUsuslly"));
                });
            run.Wait("the answer", () => run.Messages.Count > 1);
            run.Run(() => main = new FrmMain());
            ScreenSteps.Sql("delete from bi_deskroom_status where softid=1 and dr_no='A797'");

            Assert.Equal(new[] { "是否进行普通开台模式！", "开台失败！ " }, run.Messages);
            Assert.Equal("0", ScreenSteps.Query("select book_status from bi_bookingdesk_master where softid=1 and sheet_no='YD797'").Rows[0][0]);
        }

        /// <summary>并桌: a second opened table is joined to the first, whose bill then holds the dishes of both.</summary>
        [Fact]
        public void A_second_table_is_joined_to_the_first()
        {
            foreach (string desk in new[] { "A781", "A782" })
                ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001',@p0,@p0,'A7','T7',1,'01')", desk);
            string first = null;
            // The tables panel refreshes its tiles every RefreshTime seconds (参数设置's 刷新时间, 5 by default) and
            // each refresh unselects them; the till is set to refresh every ten minutes, so the table stays selected.
            PosConfig.PosInstance.setupOpSet.RefreshTime = 600;
            ScreenSteps run = OpenAndOrder("A782", 7712, false, () => { }, OpenAndOrder("A781", 7711, false, () => first = Desk("A781")["sheet_no"].ToString()))
                .Do("back to the tables", () => ControlClick.Click(Main("btnDesk")))
                .Wait("the tables", () => Main("uCtrlDesk").Visible && Tile("A782") != null)
                .Do("select the second table", () => ControlClick.Click(Tile("A782")));
            run = Bar(run, "PagRDesk")
                .Wait("the first table in the join dialog", () => ScreenSteps.Open("FrmUnionDesk") != null && JoinTile("A781") != null)
                .Do("choose the first", () => ControlClick.Click(JoinTile("A781")))
                .Do("join", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmUnionDesk"), "bntOK")))
                .Wait("the join done", () => ScreenSteps.Open("FrmUnionDesk") == null);
            run.Run(() => main = new FrmMain());

            Assert.Contains("合并到目标桌成功！", run.Messages);
            Assert.Equal(new[] { 7711, 7712 }, ScreenSteps.Query("select item_id from pos_detail where sheet_no=@p0 order by item_id", first).Rows.Cast<DataRow>().Select(r => r[0].ToIntEx()));
        }

        /// <summary>
        /// The tables panel asks the server every 刷新时间 seconds: a table opened at another till shows as opened, its
        /// tile changed on the screen's own thread.
        /// </summary>
        [Fact]
        public void The_tables_show_a_table_opened_at_another_till()
        {
            ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001','A791','A791','A7','T7',1,'01')");
            PosConfig.PosInstance.setupOpSet.RefreshTime = 1;
            Thread screen = null;
            List<Thread> changedOn = new List<Thread>();
            UserItem tile = null;
            ScreenSteps run = new ScreenSteps()
                .Wait("the table", () => (tile = Tile("A791")) != null)
                .Do("opened at another till", () =>
                {
                    screen = Thread.CurrentThread;
                    tile.BackColorChanged += delegate { lock (changedOn) changedOn.Add(Thread.CurrentThread); };
                    ScreenSteps.Sql("insert into bi_deskroom_status(softid,branch_jg,dr_no,desk_status,sheet_no,open_time) values(1,'0001','A791','BC','X791',now())");
                })
                .Wait("the table shown opened", () => tile.DeskInfo.desk_status == "BC");
            run.Run(() => main = new FrmMain());
            ScreenSteps.Sql("delete from bi_deskroom_status where softid=1 and dr_no='A791'");

            Assert.NotEmpty(changedOn);
            Assert.All(changedOn, thread => Assert.Same(screen, thread));
        }

        /// <summary>
        /// 参数设置's 备餐 (PrepPay) on, in the restaurant trade: the tables' status bar shows 预结 with its count beside it.
        /// </summary>
        [Fact]
        public void With_prep_pay_on_the_status_bar_shows_the_pre_bill_count()
        {
            PosConfig.PosInstance.itemSetup.PrepPay = true;
            System.Func<string, Control> status = name => ScreenSteps.Field<Control>(ScreenSteps.Field<Control>(Main("uCtrlDesk"), "ctrDeskStatus"), name);
            bool countShown = false;
            ScreenSteps run = new ScreenSteps()
                .Wait("预结 on the status bar", () => status("lblDeskPrint").Visible)
                .Do("its count", () => countShown = status("lblPay").Visible);
            run.Run(() => main = new FrmMain());

            Assert.True(countShown);
        }

        private static UserItem JoinTile(string drNo)
        {
            return ScreenSteps.All(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmUnionDesk"), "pnlDesk")).OfType<UserItem>().FirstOrDefault(t => t.DeskInfo != null && t.DeskInfo.dr_no == drNo);
        }
    }
}
