using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Device;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.POS;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The main screen's keys that send a ShowWindow of their own (the title's +, − and 删, a weighed dish, 落单 with a
    /// required salesperson) and the pre-bill's checks of the printer saved in 参数设置.
    /// </summary>
    public partial class TableJobTests
    {
        private static bool keyed;

        private void EnterKeyTables()
        {
            EnterManagedTables();
            if (keyed)
                return;
            keyed = true;
            foreach (string desk in new[] { "A731", "A732", "A733", "A734", "A735", "A736", "A737" })
                ScreenSteps.Sql("insert into bi_deskroom(softid,branch_jg,dr_no,dr_name,salearea_no,drtype_no,dr_sort,dr_status) values(1,'0001',@p0,@p0,'A7','T7',1,'01')", desk);
            ScreenSteps.Sql("insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,print_flag,weigh_flag) " +
                "values(1,7719,'77','00','7719','DISH7719','KG',40,40,'01','1','0','1','1','1')");
        }

        /// <summary>The dish's lines on the order being taken (the cart).</summary>
        private List<UserItemFood> Lines(int itemId)
        {
            return ScreenSteps.Field<List<UserItemFood>>(Main("uCtrlShoppingCart"), "saleLst").Where(f => f.itemInfo != null && f.itemInfo.item_id == itemId).ToList();
        }

        /// <summary>A table opened from its tile and a dish ordered, not yet sent.</summary>
        private ScreenSteps OpenAndChoose(string drNo, int itemId, ScreenSteps before = null)
        {
            return (before ?? new ScreenSteps())
                .Wait("the table", () => Tile(drNo) != null)
                .Do("click the table", () => ControlClick.Click(Tile(drNo)))
                .Wait("the open-table dialog", () => ScreenSteps.Open("FrmDeskOpen") != null)
                .Do("open the table", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmDeskOpen"), "btnSale")))
                .Wait("the dish on the menu", () => Main("uCtrlSale").Visible && Dish(itemId) != null)
                .Do("order the dish", () => ControlClick.Click(Dish(itemId)));
        }

        /// <summary>The title's + adds one of the dish chosen, − takes one and 删 takes the dish off the order.</summary>
        [Fact]
        public void The_title_keys_add_take_and_delete_the_dish()
        {
            EnterKeyTables();
            var seen = new List<decimal>();
            ScreenSteps run = OpenAndChoose("A731", 7711)
                .Wait("the dish on the order", () => Lines(7711).Count == 1)
                .Do("+", () => { seen.Add(Lines(7711)[0].item_qty); ControlClick.Click(Main("btnAdd")); })
                .Wait("two", () => Lines(7711)[0].item_qty == 2)
                .Do("−", () => { seen.Add(Lines(7711)[0].item_qty); ControlClick.Click(Main("btnSub")); })
                .Wait("one", () => Lines(7711)[0].item_qty == 1)
                .Do("删", () => { seen.Add(Lines(7711)[0].item_qty); ControlClick.Click(Main("btnDelete")); })
                .Wait("the dish gone", () => Lines(7711).Count == 0);
            run.Run(() => main = new FrmMain());

            Assert.Empty(run.Messages);
            Assert.Equal(new[] { 1m, 2m, 1m }, seen);
        }

        /// <summary>
        /// With 营业员必录 (system parameter PosMustInputSaleNo = 1), 落单 asks for the salesperson of the dishes and
        /// the order is saved with the one chosen.
        /// </summary>
        [Fact]
        public void Sending_the_order_asks_for_the_salesperson_and_saves_it()
        {
            EnterKeyTables();
            ScreenSteps.Sql("insert ignore into sys_oper(softid,oper_id,oper_name,oper_status,branch_no,is_yyy) values(1,'7701',@p0,'01','0001','1')", "小王");
            ScreenSteps.Sql("replace into sys_system(softid,sys_id,sys_value) values(1,'PosMustInputSaleNo','1')");
            DataCache.DelCache("BizSystem.GetValuePosMustInputSaleNo");
            string sheetNo = null;
            Func<Control> salesperson = () => ScreenSteps.Open("FrmSaleMan") == null ? null : ScreenSteps.All(ScreenSteps.Open("FrmSaleMan")).FirstOrDefault(c => c.Name == "7701");
            ScreenSteps run = OpenAndChoose("A732", 7711)
                .Do("落单", () => { sheetNo = Desk("A732")["sheet_no"].ToString(); ControlClick.Click(Main("btnOrderSave")); })
                .Wait("the salespeople", () => salesperson() != null)
                .Do("choose one", () => ControlClick.Click(salesperson()))
                .Do("确定", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmSaleMan"), "btnEnter")))
                .Wait("the order sent", () => ScreenSteps.Open("FrmSaleMan") == null && !Main("btnOrderSave").Visible);
            try
            {
                run.Run(() => main = new FrmMain());
            }
            finally
            {
                ScreenSteps.Sql("delete from sys_system where softid=1 and sys_id='PosMustInputSaleNo'");
                DataCache.DelCache("BizSystem.GetValuePosMustInputSaleNo");
            }

            DataRow dish = ScreenSteps.Query("select item_id,sale_man from pos_detail where sheet_no=@p0", sheetNo).Rows.Cast<DataRow>().Single();
            Assert.Equal(7711, dish["item_id"].ToIntEx());
            Assert.Equal("7701", dish["sale_man"]);
        }

        /// <summary>
        /// A weighed dish ordered with a scale set (a 容大 scale attached) opens the weighing screen, which shows the
        /// scale's reading: 确定 on an empty platter says the quantity must be above 0, and on 1.25 kg takes the dish at
        /// 1.25 × 40.00.
        /// </summary>
        [Fact]
        public void A_weighed_dish_opens_the_weighing_screen()
        {
            EnterKeyTables();
            PosConfig.PosInstance.SelScaleShow.scalgeName = "容大AURORA-S1";
            EBRongDa.Attached = 0;
            Func<string> weight = () => ScreenSteps.Field<Control>(ScreenSteps.Open("FrmModifyScale"), "txtResult").Text;
            Action confirm = () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmModifyScale"), "btnEnter"));
            decimal amount = 0;
            ScreenSteps run = OpenAndChoose("A733", 7719)
                .Wait("the weighing screen", () => ScreenSteps.Open("FrmModifyScale") != null)
                .Wait("no weight", () => weight() == "0.000");
            run.Do("确定", confirm)
                .Wait("the answer", () => run.Messages.Count == 1)
                .Do("put 1.25 kg on", () => EBRongDa.Attached = 1250)
                .Wait("the weight", () => weight() == "1.250")
                .Do("确定", confirm)
                .Wait("the dish weighed", () => ScreenSteps.Open("FrmModifyScale") == null && Lines(7719)[0].item_qty == 1.25m)
                .Do("the amount", () => amount = Lines(7719)[0].sale_amt);
            try
            {
                run.Run(() => main = new FrmMain());
            }
            finally
            {
                EBRongDa.Attached = null;
            }

            Assert.Equal(new[] { "数量必须大于0！" }, run.Messages);
            Assert.Equal(50.00m, amount);
        }

        /// <summary>
        /// 送 gives the dish chosen (no gift reasons set up, as on a fresh till), and 送 again on the given dish offers
        /// to cancel the gift of it: 确定 puts the dish back at its price.
        /// </summary>
        [Fact]
        public void Give_gives_the_dish_and_give_again_cancels_the_gift()
        {
            EnterKeyTables();
            Func<Form> gift = () => ScreenSteps.Open("FrmReturnCause");
            string offered = null;
            decimal given = -1, cancelled = -1;
            ScreenSteps run = Bar(OpenAndChoose("A737", 7711).Wait("the dish on the order", () => Lines(7711).Count == 1), "Give")
                .Wait("the gift dialog", () => gift() != null)
                .Do("确定", () => ControlClick.Click(ScreenSteps.Field<Control>(gift(), "btnexOk")))
                .Wait("the dish given", () => gift() == null && Lines(7711)[0].give_flag == 1)
                .Do("the amount", () => given = Lines(7711)[0].sale_amt);
            run = Bar(run, "Give")
                .Wait("the dialog to cancel the gift", () => gift() != null)
                .Do("确定", () => { offered = ScreenSteps.Field<Control>(gift(), "txtNum").Text; ControlClick.Click(ScreenSteps.Field<Control>(gift(), "btnexOk")); })
                .Wait("the gift cancelled", () => gift() == null && Lines(7711)[0].give_flag == 0)
                .Do("the amount", () => cancelled = Lines(7711)[0].sale_amt);
            run.Run(() => main = new FrmMain());

            Assert.Empty(run.Messages);
            Assert.Equal(0m, given);
            Assert.Equal(1m, offered.ToDecimal());
            Assert.Equal(28m, cancelled);
        }

        /// <summary>
        /// 参数设置 saves a printer without what it needs (a 网口打印机 without its address, 驱动打印 without a printer chosen,
        /// 无打印机): the bar's 打印 on the checkout panel says which, and nothing reaches the network printer.
        /// </summary>
        [Theory]
        [InlineData("A734", "bntIpPrint", "未配置网口打印机信息！")]
        [InlineData("A735", "btnDrivePrint", "未配置驱动打印机信息！")]
        [InlineData("A736", "btnNonePrint", "未配置打印机信息！")]
        public void The_pre_bill_is_not_printed_on_a_printer_saved_incomplete(string drNo, string mode, string message)
        {
            EnterKeyTables();
            TcpListener printer = new TcpListener(IPAddress.Loopback, 9100);
            Func<string> printedText = NetworkPrinter(printer);
            ScreenSteps run = Settings(setup =>
            {
                ControlClick.Click(ScreenSteps.Field<Control>(Print(setup), mode));
                ScreenSteps.Field<ComboBox>(Print(setup), "cmbPrintList").Text = "";
                ScreenSteps.Field<ComboBox>(Print(setup), "cmbPreplayTheBillName").SelectedValue = "P70";
            });
            run = Bar(OpenAndOrder(drNo, 7711, false, () => { }, run)
                .Do("结账", () => ControlClick.Click(Main("btnPay")))
                .Wait("the pay screen", () => Main("uCtrlPay").Visible), "Print");
            DateTime answered = DateTime.MaxValue;
            run.Wait("the answer", () => run.Messages.Contains(message))
                .Do("note the time", () => answered = DateTime.Now)
                .Wait("a while for a print", () => DateTime.Now > answered.AddSeconds(3));
            try
            {
                Saving(() => run.Run(() => main = new FrmMain()));
            }
            finally
            {
                printer.Stop();
            }

            Assert.Equal(string.Empty, printedText());
        }
    }
}
