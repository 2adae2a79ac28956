using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using WinTimer = System.Windows.Forms.Timer;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// 按单退货 as the sale screens open it with retMoenyToSheet "0" (FrmReturnGoods): the newest
    /// unreturned sale is shown with every line ticked, and 退货 hands the lines to the sale screen
    /// (AddRetItem) as a return without refund against that sale, refunding nothing itself.
    /// </summary>
    [Collection("PosData")]
    public class ReturnGoodsTests : PosDataTest
    {
        [Fact]
        public void ReturnGoods_SheetSetting0_HandsTheSaleLinesToTheSaleScreen()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Trade = PosTrade.超市版;
            SysPara.Net = false;
            SysPara.VipNet = false;
            string sheetNo = "00227526010100001";
            Exec(DbOperate.Up,
                "insert into pos_master(softid,sheet_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,sheet_type,branch_no,oper_date,deal_no,oper_id,jh_no,pos_frm) values(7,'" + sheetNo + "','',12.5,12.5,12.5,0,'0','11','0022','2026-01-01 10:00:00','D0001','1002','75','PC')",
                "insert into pos_detail(softid,sheet_no,oper_date,sheet_sort,item_id,sell_way,unit_type,sub_qty,org_prc,real_prc,org_amt,real_amt,item_subno,item_name) values(7,'" + sheetNo + "','2026-01-01 10:00:00',1,11,'A','A',2,2.5,2.5,5,5,'10001','矿泉水')",
                "insert into pos_detail(softid,sheet_no,oper_date,sheet_sort,item_id,sell_way,unit_type,sub_qty,org_prc,real_prc,org_amt,real_amt,item_subno,item_name) values(7,'" + sheetNo + "','2026-01-01 10:00:00',2,12,'A','A',1,7.5,7.5,7.5,7.5,'10002','面包')");

            List<pos_detail> handed = null;
            bool isNoPayRet = false;
            string orgSheetNo = null;
            List<string> messages = new List<string>();
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (FrmReturnGoods frm = new FrmReturnGoods("0"))
                    {
                        frm.AddRetItem += (lines, vip, userId) => handed = lines;
                        var timer = new WinTimer { Interval = 200 };
                        DateTime deadline = DateTime.Now.AddSeconds(30);
                        bool pressed = false;
                        timer.Tick += delegate
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FrmMessage3);
                            if (box != null)
                            {
                                messages.Add(((FrmMessage3)box).msg);
                                box.Close();
                            }
                            else if (!pressed)
                            {
                                pressed = true;
                                typeof(FrmReturnGoodsSelf).GetMethod("btnRetGoods_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { null, EventArgs.Empty });
                            }
                            else if (DateTime.Now > deadline)
                            {
                                timer.Stop();
                                frm.Close();
                            }
                        };
                        frm.Shown += delegate { timer.Start(); };
                        frm.ShowDialog();
                        timer.Stop();
                        isNoPayRet = frm.isNoPayRet;
                        orgSheetNo = frm.orgSheetNo;
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the return screen did not close");
            Assert.True(error == null, error + "; messages: " + string.Join(" | ", messages));

            Assert.True(handed != null, "no lines handed over; messages: " + string.Join(" | ", messages));
            Assert.Equal("11:2,12:1", string.Join(",", handed.Select(d => d.item_id + ":" + Convert.ToDecimal(d.sub_qty).ToString("0"))));
            Assert.True(isNoPayRet);
            Assert.Equal(sheetNo, orgSheetNo);
            // Nothing was refunded here: no return sheet was written.
            Assert.Equal("1", Column(Select(DbOperate.Up, "select count(*) as n from pos_master"), "n"));
        }

        /// <summary>
        /// 退货 of a cash sale (036 BizRetGoods.ReturnGoods) while the 团购套餐 trade is on: the return sheet's lines
        /// are saved under its own number with negative amounts, and the sale keeps its own lines.
        /// </summary>
        [Fact]
        public void ReturnGoods_PackageTrade_SavesTheNegatedLinesUnderTheReturnSheet()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Jh = "75";
            SysPara.operId = "1002";
            SysPara.DealNo = "D0001";
            SysPara.Trade = PosTrade.TuanGou_TaoCan;
            SysPara.Net = false;
            SysPara.VipNet = false;
            string sheetNo = "00227526010100002";
            Exec(DbOperate.Up,
                "insert into pos_master(softid,sheet_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,sheet_type,branch_no,oper_date,deal_no,oper_id,jh_no,pos_frm) values(7,'" + sheetNo + "','',5,5,5,0,'0','11','0022','2026-01-01 10:00:00','D0001','1002','75','PC')",
                "insert into pos_detail(softid,sheet_no,oper_date,sheet_sort,item_id,sell_way,unit_type,sub_qty,org_prc,real_prc,org_amt,real_amt,item_subno,item_name) values(7,'" + sheetNo + "','2026-01-01 10:00:00',1,11,'A','A',2,2.5,2.5,5,5,'10001','矿泉水')",
                "insert into pos_pay(softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,pay_amt) values(7,'" + sheetNo + "',1,'2026-01-01 10:00:00','01','100',5)");

            Result result = MILELOR.Cloud.POS.BLL.BizRetGoods.ReturnGoods(sheetNo);

            Assert.True(result.bResult, result.errMsg);
            Assert.Equal("-5", Column(Select(DbOperate.Up, "select cast(d.real_amt as int) as amt from pos_detail d join pos_master m on m.softid=d.softid and m.sheet_no=d.sheet_no where m.sheet_type='31'"), "amt"));
            Assert.Equal("1", Column(Select(DbOperate.Up, "select count(*) as n from pos_detail where sheet_no='" + sheetNo + "'"), "n"));
        }

        /// <summary>
        /// 退货 with refund (setting "2") after the cashier lowers one ticked line's quantity from 2 to 1: the return
        /// sheet and its refund are the returned quantities times their prices (2.5 + 7.5), not the whole sale (12.5).
        /// </summary>
        [Fact]
        public void ReturnGoods_OneLineQuantityLowered_RefundsOnlyTheReturnedQuantity()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Jh = "75";
            SysPara.operId = "1002";
            SysPara.DealNo = "D0001";
            SysPara.Trade = PosTrade.超市版;
            SysPara.Net = false;
            SysPara.VipNet = false;
            string sheetNo = "00227526010100003";
            Exec(DbOperate.Up,
                "insert into pos_master(softid,sheet_no,vip_no,org_amt,real_amt,pay_amt,ml_amt,ret_flag,sheet_type,branch_no,oper_date,deal_no,oper_id,jh_no,pos_frm) values(7,'" + sheetNo + "','',12.5,12.5,12.5,0,'0','11','0022','2026-01-01 10:00:00','D0001','1002','75','PC')",
                "insert into pos_detail(softid,sheet_no,oper_date,sheet_sort,item_id,sell_way,unit_type,sub_qty,org_prc,real_prc,org_amt,real_amt,item_subno,item_name) values(7,'" + sheetNo + "','2026-01-01 10:00:00',1,11,'A','A',2,2.5,2.5,5,5,'10001','矿泉水')",
                "insert into pos_detail(softid,sheet_no,oper_date,sheet_sort,item_id,sell_way,unit_type,sub_qty,org_prc,real_prc,org_amt,real_amt,item_subno,item_name) values(7,'" + sheetNo + "','2026-01-01 10:00:00',2,12,'A','A',1,7.5,7.5,7.5,7.5,'10002','面包')",
                "insert into pos_pay(softid,sheet_no,sheet_sort,oper_date,pay_type,pay_way,pay_amt) values(7,'" + sheetNo + "',1,'2026-01-01 10:00:00','01','100',12.5)");

            List<string> messages = new List<string>();
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (FrmReturnGoods frm = new FrmReturnGoods("2"))
                    {
                        var timer = new WinTimer { Interval = 200 };
                        DateTime deadline = DateTime.Now.AddSeconds(30);
                        int step = 0;
                        timer.Tick += delegate
                        {
                            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && (f is FrmMessage3 || f is FrmReturnDisplay));
                            if (box != null)
                            {
                                string msg = box is FrmMessage3 ? ((FrmMessage3)box).msg : "FrmReturnDisplay";
                                messages.Add(msg);
                                box.DialogResult = msg.Contains("确认退货") ? DialogResult.Yes : DialogResult.OK;
                            }
                            else if (step == 0)
                            {
                                step = 1;
                                DataGridView grid = (DataGridView)typeof(FrmReturnGoodsSelf).GetField("dgvGoodsList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                                grid.CurrentCell = grid.Rows[0].Cells["item_qty"];
                                grid.BeginEdit(true);
                                grid.EditingControl.Text = "1";
                                grid.EndEdit();
                            }
                            else if (step == 1)
                            {
                                step = 2;
                                // Outside the tick: the click opens modal dialogs, and the timer does not tick inside its own handler.
                                Control button = (Control)typeof(FrmReturnGoodsSelf).GetField("btnRetGoods", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frm);
                                frm.BeginInvoke((Action)(() => ControlClick.Click(button)));
                            }
                            else if (messages.Any(m => m.Contains("没有查询到销售单") || m.Contains("退货失败")) || DateTime.Now > deadline)
                            {
                                timer.Stop();
                                frm.Close();
                            }
                        };
                        frm.Shown += delegate { timer.Start(); };
                        frm.ShowDialog();
                        timer.Stop();
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the return screen did not close");
            Assert.True(error == null, error + "; messages: " + string.Join(" | ", messages));

            string ret = " where sheet_no<>'" + sheetNo + "'";
            Assert.Equal("-1000", Column(Select(DbOperate.Up, "select cast(round(real_amt*100) as int) as n from pos_master" + ret), "n"));
            Assert.Equal("-1000", Column(Select(DbOperate.Up, "select cast(round(sum(pay_amt)*100) as int) as n from pos_pay" + ret), "n"));
            Assert.Equal("11:-250,12:-750", Column(Select(DbOperate.Up, "select item_id||':'||cast(round(real_amt*100) as int) as n from pos_detail" + ret + " order by item_id"), "n"));
        }
    }
}
