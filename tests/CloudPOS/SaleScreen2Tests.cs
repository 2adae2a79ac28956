using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using WinTimer = System.Windows.Forms.Timer;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// The retail POS's second sale screen (064 FrmMain2, PosMainStyle 1) as the login's ShowMain
    /// opens it for a retail till: an item scanned into its grid, Enter on the empty barcode box
    /// opens the pay screen (FrmPayNew), the cash tendered and Enter there; the sale, its line and
    /// its cash rows are in the local database.
    /// </summary>
    [Collection("PosData")]
    public class SaleScreen2Tests : PosDataTest
    {
        private readonly List<string> messages = new List<string>();

        [Fact]
        public void MainStyle1_ScanOneItem_PayCash_SavesTheSale()
        {
            string sheetNo = null;
            int rowHeight = 0;
            Sale(PosTrade.Retail,
                Do(() => Enter("6900000000017")),
                Wait(() => Lines() == 1),
                Do(() => sheetNo = Field<Label>(Open<FrmMain2>(), "lblSheetNo").Text.Replace("-", "")),
                Do(() => rowHeight = Field<DataGridView>(Open<FrmMain2>(), "dgvSaleDetail").Rows[0].Height),
                Pay("10"));

            // The cart's rows at their designed height.
            Assert.Equal(46, rowHeight);
            Assert.Equal("2.50", Money(Column(Select(DbOperate.Up, "select real_amt from pos_master where sheet_no='" + sheetNo + "'"), "real_amt")));
            Assert.Equal("11:1", Column(Select(DbOperate.Up, "select item_id || ':' || cast(sub_qty as integer) as d from pos_detail where sheet_no='" + sheetNo + "'"), "d"));
            // The line sold in the item's small unit, with its bar code.
            Assert.Equal("A:6900000000017", Column(Select(DbOperate.Up, "select unit_type || ':' || item_barcode as u from pos_detail where sheet_no='" + sheetNo + "'"), "u"));
            // The cash rows: the 10 tendered and the 7.50 given back.
            Assert.Equal("100:10.00,100:-7.50", Column(Select(DbOperate.Up, "select pay_way || ':' || printf('%.2f', pay_amt) as p from pos_pay where sheet_no='" + sheetNo + "' order by sheet_sort"), "p"));
        }

        /// <summary>
        /// Scale labels (ScaleLabels) scanned in the trade of 064's Main (超市版): a 13-digit label's 15.00 of the apples
        /// (30.00 a kilo) sells half a kilo, an 18-digit label's 1.500 kg for 30.00 sells that weight at 20.00 a kilo.
        /// </summary>
        [Fact]
        public void MainStyle1_ScaleLabels_SellTheirWeightAtTheirPrice()
        {
            string lines = null;
            Sale(PosTrade.超市版,
                Do(() => Enter(ScaleLabels.Amount)),
                Wait(() => Lines() == 1),
                Do(() => Enter(ScaleLabels.Weight)),
                Wait(() => Lines() == 2),
                Do(() => lines = string.Join(",", Field<DataGridView>(Open<FrmMain2>(), "dgvSaleDetail").Rows.Cast<DataGridViewRow>().Where(r => r.Cells["bi_item"].Value != null)
                    .Select(r => r.Cells["item_qty"].Value + "@" + r.Cells["sale_price"].Value + "=" + r.Cells["sale_amt"].Value))),
                Pay("45"));

            Assert.Equal("0.500@30.00=15.00,1.500@20.00=30.00", lines);
        }

        /// <summary>
        /// Line amounts rounded to the dime (IsMoneyRudPriceAmt 2, moneyround 1): the water's price typed and Left, first
        /// 2.47 (charged as 2.50), then 2.40, which needs no rounding; the sale keeps 2.40 and no rounding.
        /// </summary>
        [Fact]
        public void MainStyle1_PriceChangedTwice_KeepsOnlyTheLastRounding()
        {
            string sheetNo = null;
            Sale(PosTrade.Retail,
                Do(() =>
                {
                    Exec(DbOperate.Down,
                        "insert into sys_system(softid,sys_id,sys_value) values(7,'IsMoneyRudPriceAmt','2')",
                        "insert into sys_system(softid,sys_id,sys_value) values(7,'moneyround','1')");
                    BizLocalSystem.Refresh();
                    // The rights of an operator who may also change prices.
                    SysPara.sGrant = "A1,A9";
                }),
                Do(() => Enter("6900000000017")),
                Wait(() => Lines() == 1),
                Do(() => sheetNo = Field<Label>(Open<FrmMain2>(), "lblSheetNo").Text.Replace("-", "")),
                Do(() => Key("2.47", Keys.Left)),
                Wait(() => Field<DataGridView>(Open<FrmMain2>(), "dgvSaleDetail").Rows[0].Cells["sale_amt"].Value.ToString() == "2.50"),
                Do(() => Key("2.40", Keys.Left)),
                Wait(() => Field<DataGridView>(Open<FrmMain2>(), "dgvSaleDetail").Rows[0].Cells["sale_amt"].Value.ToString() == "2.40"),
                Pay("10"));

            Assert.Equal("2.40:0.00", Column(Select(DbOperate.Up, "select printf('%.2f', real_amt) || ':' || printf('%.2f', round_amt) as a from pos_detail where sheet_no='" + sheetNo + "'"), "a"));
        }

        /// <summary>
        /// The water at 2.00 each from two bottles (a multi-piece price, PE): scanned twice, both its lines sell at 2.00.
        /// </summary>
        [Fact]
        public void MainStyle1_TwoBottles_SellAtTheMultiPiecePrice()
        {
            string lines = null;
            Sale(PosTrade.Retail,
                Do(() => Exec(DbOperate.Down, "insert into pos_specresult(softid,sheet_no,sheet_sort,sheet_type,branch_no,item_id,unit_type,prc_zk,prc_zkrate,is_integral,more_value,start_date,end_date,start_time,end_time,week_str,display_flag) values(7,'PE0001',1,'PE','*',11,'A','0',2,'1',2,'2000-01-01 00:00:00.000','2099-12-31 00:00:00.000','00:00:00','23:59:59','','1')")),
                Do(() => Enter("6900000000017")),
                Wait(() => Lines() == 1),
                Do(() => Enter("6900000000017")),
                Wait(() => Lines() == 2),
                Do(() => lines = string.Join(",", Field<DataGridView>(Open<FrmMain2>(), "dgvSaleDetail").Rows.Cast<DataGridViewRow>().Where(r => r.Cells["bi_item"].Value != null)
                    .Select(r => r.Cells["item_qty"].Value + "@" + r.Cells["sale_price"].Value + "=" + r.Cells["sale_amt"].Value))),
                Pay("10"));

            Assert.Equal("1.00@2.00=2.00,1.00@2.00=2.00", lines);
        }

        /// <summary>
        /// The water with a tier price of 2.44 for the second bottle (pos_speclevel) and a repeat scan adding to its line
        /// (ScanItemAdd 1): its quantity set to 0.5 (typed, Right) and the water scanned again, the line's 1.5 sells its
        /// first bottle at 2.50 and the half of the second at 2.44, 3.72.
        /// </summary>
        [Fact]
        public void MainStyle1_TieredWaterHalfThenScanned_PricesTheHalfBottle()
        {
            string lines = null;
            Sale(PosTrade.Retail,
                Do(() =>
                {
                    Exec(DbOperate.Down,
                        "insert into sys_system(softid,sys_id,sys_value) values(7,'ScanItemAdd','1')",
                        "insert into pos_speclevel(softid,sheet_no,start_date,end_date,start_time,end_time,week_str,display_flag) values(7,'SL0001','2000-01-01 00:00:00.000','2099-12-31 00:00:00.000','00:00:00','23:59:59','','1')",
                        "insert into pos_speclevel_branch(softid,sheet_no,branch_jg) values(7,'SL0001','*')",
                        "insert into pos_speclevel_qty(softid,sheet_no,sale_qty,zkprc_type,zk_prc) values(7,'SL0001',2,'2',2.44)",
                        "insert into pos_speclevel_iteminfo(softid,sheet_no,item_id) values(7,'SL0001',11)");
                    BizLocalSystem.Refresh();
                    // The rights of an operator who may also change quantities.
                    SysPara.sGrant = "A1,A0";
                }),
                Do(() => Enter("6900000000017")),
                Wait(() => Lines() == 1),
                Do(() => Key("0.5", Keys.Right)),
                Wait(() => Utils.ToDecimal(Field<DataGridView>(Open<FrmMain2>(), "dgvSaleDetail").Rows[0].Cells["item_qty"].Value) == 0.5m),
                Do(() => Enter("6900000000017")),
                Wait(() => Utils.ToDecimal(Field<DataGridView>(Open<FrmMain2>(), "dgvSaleDetail").Rows[0].Cells["item_qty"].Value) == 1.5m),
                Do(() => lines = string.Join(",", Field<DataGridView>(Open<FrmMain2>(), "dgvSaleDetail").Rows.Cast<DataGridViewRow>().Where(r => r.Cells["bi_item"].Value != null)
                    .Select(r => Utils.ToDecimal(r.Cells["item_qty"].Value).ToString("0.0") + "=" + Money(r.Cells["sale_amt"].Value.ToString())))),
                Pay("10"));

            Assert.Equal("1.5=3.72", lines);
        }

        /// <summary>
        /// A gift (PG) on the water: a bottle earns a bread, which the sale holds: the pay gives the bread, and the sale
        /// comes to the water's 2.50.
        /// </summary>
        [Fact]
        public void MainStyle1_GiftOnAnItem_GivesItsGift()
        {
            string sheetNo = null;
            Sale(PosTrade.Retail,
                Do(() => Exec(DbOperate.Down,
                    "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,12,'02','00','10002','6900000000024','面包','个',7.5,7.5,'01','1','0','1','0')",
                    "insert into pos_specresult(softid,sheet_no,sheet_sort,sheet_type,branch_no,item_id,clsbrand_flag,clsbrand_no,vip_type,unit_type,is_integral,more_value,start_date,end_date,start_time,end_time,week_str,display_flag) values(7,'PG0001',1,'PG','*',11,'0','','*','A','1',1,'2000-01-01 00:00:00.000','2099-12-31 00:00:00.000','00:00:00','23:59:59','','1')",
                    "insert into pos_specresult_give(softid,sheet_no,sheet_sort,give_type,item_id,add_amt,give_amtqty) values(7,'PG0001',1,'0',12,0,1)")),
                Do(() => Enter("6900000000017")),
                Wait(() => Lines() == 1),
                Do(() => Enter("6900000000024")),
                Wait(() => Lines() == 2),
                Do(() => sheetNo = Field<Label>(Open<FrmMain2>(), "lblSheetNo").Text.Replace("-", "")),
                Pay("20"));

            Assert.Equal("2.50", Money(Column(Select(DbOperate.Up, "select real_amt from pos_master where sheet_no='" + sheetNo + "'"), "real_amt")));
        }

        /// <summary>
        /// A category gift (PG) on the water's category 01: a bottle earns two breads (of category 02), and the sale holds
        /// one, fewer than a set's gift: the pay gives nothing, and the bread sells at its 7.50.
        /// </summary>
        [Fact]
        public void MainStyle1_CategoryGiftShortOfItsGiftQuantity_GivesNothing()
        {
            string sheetNo = null;
            Sale(PosTrade.Retail,
                Do(() => Exec(DbOperate.Down,
                    "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,12,'02','00','10002','6900000000024','面包','个',7.5,7.5,'01','1','0','1','0')",
                    "insert into pos_specresult(softid,sheet_no,sheet_sort,sheet_type,branch_no,item_id,clsbrand_flag,clsbrand_no,vip_type,unit_type,is_integral,more_value,start_date,end_date,start_time,end_time,week_str,display_flag) values(7,'PG0001',1,'PG','*',0,'1','01','*','A','1',1,'2000-01-01 00:00:00.000','2099-12-31 00:00:00.000','00:00:00','23:59:59','','1')",
                    "insert into pos_specresult_give(softid,sheet_no,sheet_sort,give_type,item_id,add_amt,give_amtqty) values(7,'PG0001',1,'0',12,0,2)")),
                Do(() => Enter("6900000000017")),
                Wait(() => Lines() == 1),
                Do(() => Enter("6900000000024")),
                Wait(() => Lines() == 2),
                Do(() => sheetNo = Field<Label>(Open<FrmMain2>(), "lblSheetNo").Text.Replace("-", "")),
                Pay("20"));

            Assert.Equal("10.00", Money(Column(Select(DbOperate.Up, "select real_amt from pos_master where sheet_no='" + sheetNo + "'"), "real_amt")));
        }

        /// <summary>
        /// The sale screen of a till of company 7 (branch 0022, its operator 1002 in an open shift, who may pay) in the
        /// trade, offline, with cash, a bottle of water and the apples sold by weight, and the scale-label settings; the
        /// steps taken on it.
        /// </summary>
        private void Sale(PosTrade trade, params object[] steps)
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            Exec(DbOperate.Down,
                "insert into bi_payinfo(softid,pay_way,pay_name,display_flag,item_ver) values(7,'100','人民币','1',1)",
                "insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_barcode,item_name,unit_no,sale_prc,vip_prc,item_status,sale_flag,stock_flag,zk_flag,itemcs_flag) values(7,11,'01','00','10001','6900000000017','矿泉水','瓶',2.5,2.5,'01','1','0','1','0')");
            Exec(DbOperate.Down, ScaleLabels.Data);
            Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt) values(7,'D0001','75','0022','1002','2025-01-01 08:00:00',0)");
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Jh = "75";
            SysPara.operId = "1002";
            SysPara.DealNo = "D0001";
            // The rights the login gives an operator whose role grants A1 (pay).
            string grant = SysPara.sGrant;
            SysPara.sGrant = "A1";
            SysPara.Trade = trade;
            SysPara.Net = false;
            SysPara.VipNet = false;
            // The settings read afresh (Refresh empties the settings' cache), as after a download.
            BizLocalSystem.Refresh();
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            Xml.SaveConfig(new SetupSet());
            SysPara.RefreshSetup();
            SysPara.Instance.setupOpSet.PosMainStyle = 1;
            try
            {
                Run(new object[] { Wait(() => Open<FrmMain2>() != null) }.Concat(steps).SelectMany(step => step as Delegate[] ?? new[] { (Delegate)step }).ToArray());
            }
            finally
            {
                SysPara.sGrant = grant;
                if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
            }
        }

        /// <summary>
        /// Enter on the empty barcode box opens the pay screen; the cash tendered and Enter there; the cart empty again.
        /// </summary>
        private static Delegate[] Pay(string cash)
        {
            return new Delegate[]
            {
                Do(() => Enter("")),
                Wait(() => Open<FrmPayNew>() != null),
                Do(() =>
                {
                    FrmPayNew pay = Open<FrmPayNew>();
                    Field<UserAmt>(pay, "uPayAmt").sale_amt = cash;
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pay, new object[] { new KeyEventArgs(Keys.Enter) });
                }),
                Wait(() => Open<FrmPayNew>() == null && Lines() == 0)
            };
        }

        private static string Money(string value)
        {
            return decimal.Parse(value).ToString("0.00");
        }

        private static Delegate Wait(Func<bool> until) { return until; }

        private static Delegate Do(Action action) { return action; }

        /// <summary>
        /// The sale lines in the grid (the rows with an item; the others are blank padding).
        /// </summary>
        private static int Lines()
        {
            FrmMain2 sale = Open<FrmMain2>();
            if (sale == null) return -1;
            DataGridView grid = Field<DataGridView>(sale, "dgvSaleDetail");
            return grid.Rows.Cast<DataGridViewRow>().Count(r => r.Cells["bi_item"].Value != null);
        }

        /// <summary>
        /// Types the text into the barcode box and presses Enter there.
        /// </summary>
        private static void Enter(string text)
        {
            Key(text, Keys.Return);
        }

        /// <summary>
        /// Types the text into the barcode box and presses the key there.
        /// </summary>
        private static void Key(string text, Keys key)
        {
            Control box = Field<Control>(Open<FrmMain2>(), "txtBarcode");
            box.Text = text;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { new KeyEventArgs(key) });
        }

        private static T Open<T>() where T : Form
        {
            return Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault(f => f.Visible);
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Opens the sale screen on its own thread as ShowMain does (TopLevel, ShowDialog); a timer
        /// there takes the steps in turn (a condition to wait for, then an action), notes and
        /// closes each message box, and at the end closes the screens, the last opened first.
        /// </summary>
        private void Run(params Delegate[] steps)
        {
            var queue = new Queue<Delegate>(steps);
            Exception error = null;
            ThreadExceptionEventHandler logged = (sender, e) => Log.Error("ThreadException", e.Exception);
            var thread = new Thread(() =>
            {
                try
                {
                    Application.ThreadException += logged;
                    FrmMain2 frmMain = new FrmMain2();
                    var timer = new WinTimer { Interval = 200 };
                    DateTime deadline = DateTime.Now.AddSeconds(90);
                    timer.Tick += delegate
                    {
                        FrmMessage3 box = Application.OpenForms.OfType<FrmMessage3>().FirstOrDefault();
                        if (box != null)
                        {
                            messages.Add(box.msg);
                            box.Close();
                            return;
                        }
                        if (queue.Count == 0 || DateTime.Now > deadline)
                        {
                            if (queue.Count > 0 && error == null) error = new TimeoutException("waiting at step " + (steps.Length - queue.Count) + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                            queue.Clear();
                            Form last = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                            if (last != null && last != frmMain) last.Close();
                            else
                            {
                                timer.Stop();
                                frmMain.Close();
                            }
                            return;
                        }
                        Delegate step = queue.Peek();
                        if (step is Func<bool>)
                        {
                            if (((Func<bool>)step)()) queue.Dequeue();
                        }
                        else
                        {
                            // Outside the tick: Mono does not tick a timer again while its handler runs.
                            queue.Dequeue();
                            frmMain.BeginInvoke((Action)step);
                        }
                    };
                    frmMain.Shown += delegate { timer.Start(); };
                    frmMain.TopLevel = true;
                    frmMain.ShowDialog();
                    timer.Stop();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    Application.ThreadException -= logged;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(120)), "the sale screen did not close");
            if (error != null) throw new Exception(error.Message + "; messages: " + string.Join(" | ", messages), error);
        }
    }
}
