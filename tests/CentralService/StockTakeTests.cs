using System.Collections.Generic;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// 031's stock-take (021 BizCheckData, as FrmCheckNew runs it) against the replacement, with the session key a
    /// Cloud login handed out (the POS starts 031 with it): the items and stock it counts from (at their prices and
    /// stock, fractions kept after a row of whole numbers), and the counts it sends back, kept in the store.
    /// </summary>
    [Collection("PosData")]
    public class StockTakeTests : CloudTerminal, System.IDisposable
    {
        public StockTakeTests()
        {
            CentralServer.Company(9106);
            // Item 10, listed first, at whole-number prices and stock, before item 11's 2.50 and 40.5.
            CentralServer.Sql("insert or replace into bi_item(softid,item_id,item_subno,item_barcode,item_name,unit_no,sale_prc,in_prc,cls_no,item_status) values(9106,10,'A10','6900000000010','面包','个',6,3,'01','1')",
                "insert or replace into jxc_stock(softid,branch_no,item_id,stock_qty) values(9106,'0001',10,12),(9106,'0001',11,40.5)");
            Assert.True(Login(9106, "1002", "123").bResult);
            SysPara.svrAddr = CentralServer.Url;
            SysPara.Key = MILELOR.Cloud.POS.Model.SysPara.Key;
            SysPara.softid = 9106;
            SysPara.BranchNo = "0001";
        }

        public new void Dispose()
        {
            SysPara.svrAddr = null;
            base.Dispose();
        }

        [Fact]
        public void StockTake_ItemsComeDownAndTheCountsGoUp()
        {
            PosDownCheckParam page = new PosDownCheckParam { softId = 9106, branchNo = "0001", clsNo = "%", sechkey = "", iIndex = 1, iPage = 20 };
            List<CheckDown> items = new BizCheckData().GetCheckData(page);
            Assert.Equal(new[] { 10, 11 }, items.ConvertAll(i => i.itemId));
            CheckDown item = items[1];
            Assert.Equal(new[] { 40.5M, 2.5M, 1.2M }, new[] { item.stock, item.salePice, item.inPrice });
            Assert.Equal(2, new BizCheckData().GetCheckDataQty(page));

            Result result = new BizCheckData().UploadCheckData(new List<CheckUpParam>
            {
                new CheckUpParam { softId = 9106, branchNo = "0001", batch = "PD001", flowId = 1, subNo = item.subNo, barcode = item.barcode, qnty = 38, inputDate = "2026-12-01" }
            });

            Assert.True(result.bResult, result.errMsg);
            Assert.Equal("38", Column(CentralServer.Query("select cast(qnty as text) as q from pos_checkdata where softid=9106 and batch='PD001'"), "q"));
        }
    }
}
