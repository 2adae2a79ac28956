using System;
using System.Collections.Generic;
using BackEnd.Tests.CentralService;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CloudSelfCash
{
    /// <summary>
    /// A stored-value pay that the member's balance does not cover, saved as 075's pay screen saves a member pay
    /// (FrmPay.SaveSale: BizSale.Add with isSync false, the sale goes up to the member service before the till keeps it).
    /// </summary>
    [Collection("PosData")]
    public class StoredValuePayTests : CloudTerminal
    {
        public StoredValuePayTests()
        {
            CentralServer.Company(9105);
            CentralServer.Sql("insert or replace into vip_info(softid,vip_no,vip_name,vip_status,is_spare,spare_amt) values(9105,'V002','李四','01','1',10)");
            Assert.True(Login(9105, "1002", "123").bResult);
            SysPara.Jh = "75";
        }

        [Fact]
        public void MemberPay_AboveTheBalance_IsRefused_AndTheTillKeepsNoSale()
        {
            string sheetNo = "000175" + DateTime.Now.ToString("yyMMdd") + "00009";
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            pos_master master = new pos_master { softid = "9105", sheet_no = sheetNo, branch_no = "0001", oper_date = now, oper_id = "1002", jh_no = "75", sheet_type = "11", vip_no = "V002", org_amt = 17.5M, real_amt = 17.5M, pay_amt = 17.5M, ret_flag = "0" };
            List<pos_detail> details = new List<pos_detail> { new pos_detail { softid = "9105", sheet_no = sheetNo, sheet_sort = 1, item_id = 11, item_name = "矿泉水", sub_qty = 7, real_prc = 2.5M, real_amt = 17.5M, oper_date = now, sell_way = "A" } };
            List<pos_pay> pays = new List<pos_pay> { new pos_pay { softid = "9105", sheet_no = sheetNo, sheet_sort = 1, oper_date = now, pay_way = "200", card_no = "V002", trade_no = "V002", pay_amt = 17.5M, pay_type = "01" } };

            Result saved = new BizSale().Add(master, details, pays, null, false);

            Assert.False(saved.bResult);
            Assert.Equal("会员余额不足：V002", saved.errMsg);
            Assert.Equal("0", Column(Select(DbOperate.Up, "select (select count(*) from pos_master) + (select count(*) from pos_master_bak) as n"), "n"));
            Assert.Equal("0", Column(CentralServer.Query("select count(*) as n from pos_master where softid=9105"), "n"));
            Assert.Equal("10", Column(CentralServer.Query("select cast(spare_amt as text) as amt from vip_info where softid=9105 and vip_no='V002'"), "amt"));
        }
    }
}
