using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using PrinterResult = MILELOR.Printer.Model.Result;

namespace BackEnd.Tests.CloudPOS
{
    /// <summary>
    /// 036's sale side: amount rounding, receipt and held-order numbers, the local sale query
    /// that returns and reprints read, and the kitchen ticket sent to the printer service.
    /// </summary>
    [Collection("PosData")]
    public class SaleTests : PosDataTest
    {
        public SaleTests()
        {
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Jh = "75";
            SysPara.Key = "KEY12345678";
            SysPara.Trade = PosTrade.Business;
            SysPara.Net = false;
        }

        /// <summary>
        /// The rounding rules of a sale amount: 0-2 round to fen, jiao, yuan; 3-4 drop fen or
        /// jiao; 6 rounds fen up; 7 rounds a remaining jiao up and drops fen alone; 8 rounds any
        /// fraction up to jiao; 9 keeps the amount; an unknown rule rounds to jiao.
        /// </summary>
        [Theory]
        [InlineData(0, "12.364", "12.36")]
        [InlineData(1, "12.36", "12.4")]
        [InlineData(2, "12.56", "13")]
        [InlineData(3, "12.39", "12.3")]
        [InlineData(4, "12.99", "12")]
        [InlineData(6, "12.361", "12.37")]
        [InlineData(7, "12.36", "12.4")]
        [InlineData(7, "12.06", "12")]
        [InlineData(8, "12.06", "12.1")]
        [InlineData(8, "12.00", "12")]
        [InlineData(9, "12.361", "12.361")]
        [InlineData(15, "12.36", "12.4")]
        public void GetPosRound_AppliesTheRoundingRule(int rule, string amount, string expected)
        {
            decimal? result = BizCommon.GetPosRound(decimal.Parse(amount), null, rule);

            Assert.Equal(decimal.Parse(expected), result.Value);
        }

        /// <summary>
        /// A receipt number is branch, till, yyMMdd and today's stored flow plus one.
        /// </summary>
        [Theory]
        [InlineData(null, "00001")]
        [InlineData(41, "00042")]
        public void GetSaleSheetNo_FollowsTodaysFlow(int? stored, string flow)
        {
            Exec(DbOperate.Down, "create table pos_t_sheetno(softid int, branch_no varchar(15), jh_no varchar(4), oper_date varchar(10), flow_id int)");
            if (stored.HasValue)
            {
                Exec(DbOperate.Down,
                    string.Format("insert into pos_t_sheetno values(7,'0022','75','{0}',{1})", DateTimeEx.GetNowDate, stored),
                    string.Format("insert into pos_t_sheetno values(7,'0023','75','{0}',90)", DateTimeEx.GetNowDate));
            }
            int flowId = 0;

            string sheetNo = new BizSheetNo().GetSaleSheetNo(out string longNo, ref flowId);

            string day = DateTime.Now.ToString("yyMMdd");
            Assert.Equal("002275" + day + flow, sheetNo);
            Assert.Equal("002275-" + day + "-" + flow, longNo);
            Assert.Equal(int.Parse(flow), flowId);
        }

        /// <summary>
        /// Without the server's last held-order number, held-order numbering starts at 1.
        /// </summary>
        [Fact]
        public void GetSaleSheetNoGD_StartsAtOneWithoutTheServer()
        {
            int flowId = 0;

            string sheetNo = new BizSheetNo().GetSaleSheetNoGD(out string plain, ref flowId);

            string day = DateTime.Now.ToString("yyyyMMdd");
            Assert.Equal(day + "-75-002200001", sheetNo);
            Assert.Equal(day + "75002200001", plain);
            Assert.Equal(1, flowId);
        }

        /// <summary>
        /// A return or reprint finds the sale by (the end of) its number among this terminal's
        /// sales only, with its lines.
        /// </summary>
        [Fact]
        public void MasterQueryAndDetailQuery_ReadThisTerminalsSale()
        {
            Exec(DbOperate.Bus,
                "create table pos_v_master(softid int, sheet_no varchar(30), sheet_type varchar(2), branch_no varchar(6), oper_date datetime, oper_txt varchar(10), deal_no varchar(30), oper_id varchar(4), jh_no varchar(2), vip_no varchar(30), org_amt numeric, real_amt numeric, pay_amt numeric, ml_amt numeric, ret_flag varchar(1), appr_flag varchar(1), pos_memo varchar(100), pos_frm varchar(2), org_sheet varchar(30), desk_no varchar(10), dalnenia_mobile varchar(20))",
                "insert into pos_v_master(softid,sheet_no,sheet_type,branch_no,oper_date,real_amt,pay_amt,ml_amt,ret_flag,pos_memo) values(7,'00227525121400003','1','0022','2025-12-14 10:00:00',25.5,26,0.5,'0','memo')",
                "insert into pos_v_master(softid,sheet_no,sheet_type,branch_no,oper_date,real_amt) values(8,'00227525121400003','1','0022','2025-12-14 10:00:00',99)",
                "insert into pos_v_master(softid,sheet_no,sheet_type,branch_no,oper_date,real_amt) values(7,'00227525121400004','1','0022','2025-12-14 11:00:00',1)",
                "create table pos_v_detail(softid int, sheet_no varchar(30), sheet_sort int, oper_date datetime, item_id int, input_bar varchar(20), sell_way varchar(1), unit_type varchar(1), unit_no varchar(10), unit_pack numeric, sub_qty numeric, org_prc numeric, real_prc numeric, org_amt numeric, real_amt numeric, spec_type varchar(2), spec_sheet varchar(30), vip_integral numeric, sale_man varchar(10), ml_amt numeric, power_id varchar(10), cost_prc numeric, cost_amt numeric, sale_memo varchar(100), item_subno varchar(20), item_name varchar(40), pack_no int, item_size varchar(20), is_itemcs varchar(1), color_id int, cm_id int, color_name varchar(20), cm_name varchar(20), cls_no varchar(20), is_print varchar(1), round_amt numeric, item_flag varchar(2), brand_no varchar(10), oper_handle varchar(10), vip_prc numeric, item_barcode varchar(20), sale_prc1 numeric)",
                "insert into pos_v_detail(softid,sheet_no,sheet_sort,item_id,item_name,sell_way,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt) values(7,'00227525121400003',1,11,'apple','A',1,2,5,4.5,10,9)",
                "insert into pos_v_detail(softid,sheet_no,sheet_sort,item_id,item_name,sell_way,unit_pack,sub_qty,org_prc,real_prc,org_amt,real_amt) values(7,'00227525121400003',2,12,'pear','A',1,1,16.5,16.5,16.5,16.5)",
                "insert into pos_v_detail(softid,sheet_no,sheet_sort,item_id,item_name,real_amt) values(8,'00227525121400003',1,13,'other',99)");
            BizSale bizSale = new BizSale();

            List<pos_master> masters = bizSale.MasterQuery(new pos_masterParam { sheet_no = "400003" });
            List<pos_detail> details = bizSale.DetailQuery(new pos_detailParam { sheet_no = "00227525121400003" });

            pos_master master = Assert.Single(masters);
            Assert.Equal("00227525121400003", master.sheet_no);
            Assert.Equal(25.5m, master.real_amt);
            Assert.Equal(0.5m, master.ml_amt);
            Assert.Equal("memo", master.pos_memo);
            Assert.Equal(2, details.Count);
            Assert.Equal("apple,pear", details[0].item_name + "," + details[1].item_name);
            Assert.Equal(25.5m, details[0].real_amt + details[1].real_amt);
            Assert.Equal(2m, details[0].sub_qty);
        }

        /// <summary>
        /// The card-payment records uploaded with a sale are those of its sheet and sell way.
        /// </summary>
        [Fact]
        public void GetPayMentListInfo_ReadsThePaymentsOfTheSheetAndSellWay()
        {
            Exec(DbOperate.Bus,
                "create table pos_payment(softid int, sheet_no varchar(30), paysheet_no varchar(50), branch_no varchar(6), jh_no varchar(2), oper_date datetime, tpc_no varchar(10), pay_way varchar(3), oper_type varchar(10), sheet_type varchar(2), pay_amt numeric, oper_id varchar(4))",
                "insert into pos_payment values(7,'S1','P1','0022','75','2025-12-14 10:00:00','T','300','PC','1',20,'01')",
                "insert into pos_payment values(7,'S1','P2','0022','75','2025-12-14 10:05:00','T','300','PC','31',-20,'01')",
                "insert into pos_payment values(7,'S2','P3','0022','75','2025-12-14 10:00:00','T','300','PC','1',5,'01')");

            List<pos_payment> sale = new BizSale().GetPayMentListInfo(7, "S1", "1");
            List<pos_payment> ret = new BizSale().GetPayMentListInfo(7, "S1", "31");

            pos_payment pay = Assert.Single(sale);
            Assert.Equal("P1", pay.paysheet_no);
            Assert.Equal(20m, pay.pay_amt);
            Assert.Equal(new DateTime(2025, 12, 14, 10, 0, 0), pay.oper_date);
            Assert.Equal(-20m, Assert.Single(ret).pay_amt);
        }

        /// <summary>
        /// With kitchen printing on, the sale reaches the printer service's PrintSrv in the form
        /// its request check accepts (length, MD5 and key in the path, the encrypted upload in
        /// the body); with it off, nothing is sent.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void KitchenPrintData_SendsTheSaleToThePrinterService(bool isKitchenPrint)
        {
            int port = FreePort();
            string config = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
            Xml.SaveConfig(new SetupSet { setupFoodSet = new SetupFoodSet { IsKitchenPrint = isKitchenPrint, KitchenPrintIp = "127.0.0.1", KitchenPrintPort = port.ToString() } });
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/PrintSrv/", port));
            listener.Start();
            try
            {
                string path = null, body = null;
                Task server = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
                    using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                    byte[] reply = Encoding.UTF8.GetBytes(JsonHelp.ToString(JsonHelp.ToString(new PrinterResult { bResult = true, errMsg = "成功" })));
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                });
                var master = new pos_master { softid = "7", sheet_no = "00227525121400003", real_amt = 9 };
                var details = new List<pos_detail> { new pos_detail { sheet_no = master.sheet_no, item_id = 11, item_name = "noodles", sub_qty = 2 } };

                Result result = new BizPrint().KitchenPrintData(master, details, new List<pos_pay>(), new List<pos_detailtaste>());

                if (!isKitchenPrint)
                {
                    Assert.False(result.bResult);
                    Assert.False(server.Wait(300));
                    return;
                }
                Assert.True(server.Wait(5000));
                Assert.True(result.bResult, result.errMsg);
                string[] parts = path.Substring("/PrintSrv/Printer/".Length).Split('&');
                Assert.Equal(Encoding.UTF8.GetByteCount(body).ToString(), parts[0]);
                Assert.Equal(SysPara.Key, parts[2]);
                PrinterResult check = MILELOR.Printer.BLL.WcfSrv.BLUitil.ChkRequestData(body, parts[1], parts[2]);
                Assert.True(check.bResult, check.errMsg);
                PosUpDataParam up = JsonHelp.ToObject<PosUpDataParam>(check.oResult.ToString());
                Assert.Equal("sale", up.upInfo.ToLower());
                saleUpdata sale = Assert.Single(JsonHelp.ToObject<List<saleUpdata>>(up.updata));
                Assert.Equal("00227525121400003", sale.master.sheet_no);
                Assert.Equal("noodles", Assert.Single(sale.detail).item_name);
            }
            finally
            {
                listener.Close();
                File.Delete(config);
            }
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }
}
