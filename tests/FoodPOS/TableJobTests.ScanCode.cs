using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// 扫码点餐 (the main screen's title key): the orders that customers placed by scanning a table's code, as the server
    /// keeps them (wshop_t_order with their dishes waiting, foodprint 0), listed and one taken (接单) onto its table.
    /// </summary>
    public partial class TableJobTests
    {
        [Fact]
        public void Scan_orders_are_listed_and_one_is_taken_onto_its_table()
        {
            foreach (string no in new[] { "41", "42" })
            {
                ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001',@p0,@p0,'A7','T7',1,'01')", "A7" + no);
                ScreenSteps.Sql("insert into wshop_t_order(softid,order_no,openid,add_time,payable_amount,order_amount,order_status,branch_no,desk_no,peoplenum) values(1,@p0,'o7',now(),28,28,'0','0001',@p1,2)", "WX7" + no, "A7" + no);
                ScreenSteps.Sql("insert into wshop_t_order_goods(softid,order_no,item_no,sale_price,source_price,sale_qnty,foodprint,openid,group_no) values(1,@p0,'7711',28,28,1,'0','o7','1')", "WX7" + no);
            }
            DataGridView grid = null;
            string[] listed = null;
            ScreenSteps run = new ScreenSteps();
            run.Wait("the main screen answering", () => main.Enabled)
                .Do("扫码点餐", () => ControlClick.Click(Main("btnScanCodeOrder")))
                .Wait("the orders", () => ScreenSteps.Open("FrmScanCodeOrder") != null && (grid = ScreenSteps.Field<DataGridView>(ScreenSteps.Open("FrmScanCodeOrder"), "dgvOrder")).Rows.Count > 0)
                .Do("接单 on WX741", () =>
                {
                    listed = grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).OrderBy(n => n).ToArray();
                    grid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[0].Value == "WX741").Selected = true;
                    ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmScanCodeOrder"), "btnAccept"));
                })
                .Wait("the order taken off the list", () => grid.Rows.Count == 1 || run.Messages.Count > 0)
                .Do("close", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmScanCodeOrder"), "btnExit")));
            run.Run(() => main = new FrmMain());

            Assert.Equal(new[] { "WX741", "WX742" }, listed);
            Assert.Empty(run.Messages);
            Assert.Equal("1", ScreenSteps.Query("select foodprint from wshop_t_order_goods where order_no='WX741'").Rows[0][0]);
            Assert.Equal(1, ScreenSteps.Query("select sheet_no from pos_master where order_no='WX741' and softid=1").Rows.Count);
            Assert.Equal("WX742", grid.Rows[0].Cells[0].Value);
        }

        /// <summary>
        /// 拒单 of a waiting order of two dishes, confirmed: the server refuses each of its dishes (foodprint 3), the order
        /// leaves the list and no table opens for it.
        /// </summary>
        [Fact]
        public void A_refused_scan_order_leaves_the_list_with_its_dishes_refused()
        {
            ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001','A744','A744','A7','T7',1,'01')");
            ScreenSteps.Sql("insert into wshop_t_order(softid,order_no,openid,add_time,payable_amount,order_amount,order_status,branch_no,desk_no,peoplenum) values(1,'WX744','o7',now(),56,56,'0','0001','A744',2)");
            foreach (string item in new[] { "7711", "7712" })
                ScreenSteps.Sql("insert into wshop_t_order_goods(softid,order_no,item_no,sale_price,source_price,sale_qnty,foodprint,openid,group_no) values(1,'WX744',@p0,28,28,1,'0','o7','1')", item);
            DataGridView grid = null;
            System.Func<DataGridViewRow> listed = () => grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells[0].Value == "WX744");
            ScreenSteps run = new ScreenSteps();
            run.Wait("the main screen answering", () => main.Enabled)
                .Do("扫码点餐", () => ControlClick.Click(Main("btnScanCodeOrder")))
                .Wait("the order", () => ScreenSteps.Open("FrmScanCodeOrder") != null && (grid = ScreenSteps.Field<DataGridView>(ScreenSteps.Open("FrmScanCodeOrder"), "dgvOrder")) != null && listed() != null)
                .Do("拒单 on WX744", () =>
                {
                    listed().Selected = true;
                    ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmScanCodeOrder"), "btnRefuse"));
                })
                .Wait("the order taken off the list", () => listed() == null || run.Messages.Count > 1)
                .Do("close", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmScanCodeOrder"), "btnExit")));
            run.Run(() => main = new FrmMain());

            Assert.Equal(new[] { "确定拒绝订单[WX744]吗？" }, run.Messages);
            Assert.Null(listed());
            Assert.Equal(new[] { "3", "3" }, ScreenSteps.Query("select foodprint from wshop_t_order_goods where order_no='WX744'").Rows.Cast<System.Data.DataRow>().Select(r => r[0].ToString()));
            Assert.Equal(0, ScreenSteps.Query("select sheet_no from pos_master where order_no='WX744' and softid=1").Rows.Count);
            Assert.Null(Desk("A744"));
        }

        /// <summary>
        /// 自动接单 (参数设置 → 系统参数) on: the till asks the server for the waiting scan orders on its timer and takes
        /// them onto their tables by itself, as 接单 does.
        /// </summary>
        [Fact]
        public void With_auto_accept_on_a_waiting_scan_order_is_taken_onto_its_table_by_the_till()
        {
            ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001','A743','A743','A7','T7',1,'01')");
            ScreenSteps.Sql("insert into wshop_t_order(softid,order_no,openid,add_time,payable_amount,order_amount,order_status,branch_no,desk_no,peoplenum) values(1,'WX743','o7',now(),28,28,'0','0001','A743',2)");
            ScreenSteps.Sql("insert into wshop_t_order_goods(softid,order_no,item_no,sale_price,source_price,sale_qnty,foodprint,openid,group_no) values(1,'WX743','7711',28,28,1,'0','o7','1')");
            PosConfig.PosInstance.setupOpSet.AutomaticOrder = true;
            ScreenSteps run = new ScreenSteps()
                .Wait("the main screen answering", () => main.Enabled)
                .Wait("the order taken by the till", () => "1".Equals(ScreenSteps.Query("select foodprint from wshop_t_order_goods where order_no='WX743'").Rows[0][0]));
            run.Run(() => main = new FrmMain());

            Assert.Empty(run.Messages);
            Assert.Equal(Desk("A743")["sheet_no"], ScreenSteps.Query("select sheet_no from pos_master where order_no='WX743' and softid=1").Rows.Cast<System.Data.DataRow>().Single()[0]);
        }
    }
}
