using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BackEnd.Tests.CloudPOS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.SelfCash;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// What the store gives back of a two-line sale, paid two ways, that a till of store 000101 uploaded (036 BizSale.Add, BizUpdata):
    /// 销售查询's 在线查询 (036 BizSale's online look-ups), 075 更多 → 重打上单 (FrmMore's last order, its lines and pays) and
    /// 日报打印 (042 FrmDayReport's BizSale.GetDayPay and DayPrint).
    /// </summary>
    [Collection("PosData")]
    public class SaleQueryTests : CloudTerminal
    {
        private readonly string sheetNo = "000175" + DateTime.Now.ToString("yyMMdd") + "00009";

        public SaleQueryTests()
        {
            CentralServer.Company(9505);
            CentralServer.Sql("insert or replace into bi_payinfo(softid,pay_way,pay_name) values(9505,'100','现金'),(9505,'101','银行卡')");
            Assert.True(Login(9505, "1002", "123").bResult);
            SysPara.Jh = "75";
            SysPara.Net = false;
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            pos_master master = new pos_master { softid = "9505", sheet_no = sheetNo, branch_no = "000101", oper_date = now, oper_id = "1002", jh_no = "75", sheet_type = "11", org_amt = 8M, real_amt = 8M, pay_amt = 8M, ret_flag = "0" };
            List<pos_detail> details = new List<pos_detail>
            {
                new pos_detail { softid = "9505", sheet_no = sheetNo, sheet_sort = 1, item_id = 11, item_name = "矿泉水", sub_qty = 2, real_prc = 2.5M, real_amt = 5M, oper_date = now, sell_way = "A" },
                new pos_detail { softid = "9505", sheet_no = sheetNo, sheet_sort = 2, item_id = 12, item_name = "可乐", sub_qty = 1, real_prc = 3M, real_amt = 3M, oper_date = now, sell_way = "A" }
            };
            List<pos_pay> pays = new List<pos_pay>
            {
                new pos_pay { softid = "9505", sheet_no = sheetNo, sheet_sort = 1, oper_date = now, pay_way = "100", pay_amt = 5M },
                new pos_pay { softid = "9505", sheet_no = sheetNo, sheet_sort = 2, oper_date = now, pay_way = "101", pay_amt = 3M }
            };
            Assert.True(new BizSale().Add(master, details, pays, null, true).bResult);
            SysPara.Net = true;
            BizUpdata.Instance.Updata(UpInfo.SaleInfo);
        }

        [Fact]
        public void OnlineSaleQuery_ShowsTheUploadedSale()
        {
            BizSale biz = new BizSale();
            Assert.Equal(8M, Assert.Single(biz.GetOnLineposMaster(sheetNo).Lst).real_amt);
            Assert.Equal(new[] { "矿泉水", "可乐" }, biz.GetOnLineposDetail(sheetNo).Lst.Select(d => d.item_name));
            Assert.Equal(new[] { "100", "101" }, biz.GetOnLinepospay(sheetNo).Lst.Select(p => p.pay_way));
        }

        /// <summary>
        /// The sale returned at another till of the store (its return uploaded with the sale as org_sheet): online, 按单退货's
        /// check finds it returned, though this till holds no return of it.
        /// </summary>
        [Fact]
        public void ASaleReturnedAtAnotherTill_IsReturnedOnline()
        {
            Assert.False(new BizSale().GetIsRetSheet(sheetNo));
            CentralServer.Sql("insert or replace into pos_master(softid,sheet_no,branch_no,jh_no,sheet_type,org_sheet,real_amt) values(9505,'"
                + sheetNo.Replace("000175", "000176") + "','000101','76','31','" + sheetNo + "',-8)");
            Assert.True(new BizSale().GetIsRetSheet(sheetNo));
        }

        [Fact]
        public void ReprintLastOrder_GetsTheTillsLastSaleWithItsLinesAndPays()
        {
            using (FrmMore frm = new FrmMore())
            {
                Func<string, object[], object> call = (name, args) => typeof(FrmMore).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, args);
                pos_master last = (pos_master)call("get_master", new object[0]);
                Assert.Equal(sheetNo, last.sheet_no);
                Assert.Equal(2, ((List<pos_detail>)call("get_details", new object[] { last.sheet_no })).Count);
                Assert.Equal(8M, ((List<pos_pay>)call("GetPayLst", new object[] { last.sheet_no })).Sum(p => p.pay_amt));
            }
        }

        [Fact]
        public void DayReport_TotalsTheDaysTakingsByPayWay()
        {
            var report = new BizSale().GetDayPay(new rpt_dayPayParam
            {
                softid = SysPara.softid, start_date = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00", end_date = DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59", branchs = new List<string> { "0001" }
            });

            Assert.True(report.bResult, report.errMsg);
            Assert.Equal(new[] { "现金:5", "银行卡:3" }, report.Lst.Select(r => r.pay_name + ":" + r.pay_amt.ToString("0.##")));
            Assert.All(report.Lst, r => Assert.Equal("75", r.jh_no));

            // 打印 on the driver printer, for the branch.
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            string oldConfig = File.Exists(config) ? File.ReadAllText(config) : null;
            string errMsg = "", day = DateTime.Now.ToString("yyyy-MM-dd");
            string[] jobs;
            using (ReceiptPrinter printer = new ReceiptPrinter())
            {
                try
                {
                    Xml.SaveConfig(new SetupSet { setupPrintSet = new SetupPrintSet { PrinterName = ReceiptPrinter.Queue } });
                    Assert.True(new BizSale().DayPrint(day, day, new Dictionary<string, string> { { "0001", "总店" } }, report.Lst, ref errMsg), errMsg);
                    jobs = printer.WaitFor(1);
                }
                finally
                {
                    if (oldConfig == null) File.Delete(config); else File.WriteAllText(config, oldConfig);
                }
            }
            // The page's text runs (Tj, TJ): the Chinese as codes of a font whose encoding names each glyph uniXXXX, the rest
            // as strings. Under the branch asked for: each pay way and its amount, then 合计.
            string job = Assert.Single(jobs);
            Dictionary<string, char> uni = Regex.Matches(job, @"dup (\d+) /uni([0-9A-F]{4}) put").Cast<Match>()
                .ToDictionary(m => int.Parse(m.Groups[1].Value).ToString("x2"), m => (char)Convert.ToInt32(m.Groups[2].Value, 16));
            string[] runs = Regex.Matches(job, @"(\[[^\]]*\]|<[0-9a-f]*>|\([^)]*\))\s*T[jJ]").Cast<Match>().Select(m => string.Concat(
                Regex.Matches(m.Groups[1].Value, @"<([0-9a-f]*)>|\(([^)]*)\)").Cast<Match>().Select(t => t.Groups[2].Success ? t.Groups[2].Value
                    : string.Concat(Enumerable.Range(0, t.Groups[1].Length / 2).Select(i => uni[t.Groups[1].Value.Substring(i * 2, 2)]))))).ToArray();
            Assert.Equal(new[] { "现金", "5.00", "银行卡", "3.00", "合计", "8.00" }, runs.SkipWhile(r => r != "]").Skip(1).Take(6));
        }
    }
}
