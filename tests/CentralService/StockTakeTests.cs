using System.Collections.Generic;
using MILELOR.Tools.BLL;
using MILELOR.Tools.Model;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// 031's stock-take (021 BizCheckData, as FrmCheckNew runs it) against the replacement, with the session key a
    /// Cloud login handed out (the POS starts 031 with it): the items and stock it counts from, and the counts it sends
    /// back, kept in the store.
    /// </summary>
    [Collection("PosData")]
    public class StockTakeTests : CloudTerminal, System.IDisposable
    {
        public StockTakeTests()
        {
            CentralServer.Company(9106);
            CentralServer.Sql("insert or replace into jxc_stock(softid,branch_no,item_id,stock_qty) values(9106,'0001',11,40)");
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
            CheckDown item = Assert.Single(new BizCheckData().GetCheckData(page));
            Assert.Equal(40M, item.stock);
            Assert.Equal(1, new BizCheckData().GetCheckDataQty(page));

            Result result = new BizCheckData().UploadCheckData(new List<CheckUpParam>
            {
                new CheckUpParam { softId = 9106, branchNo = "0001", batch = "PD001", flowId = 1, subNo = item.subNo, barcode = item.barcode, qnty = 38, inputDate = "2026-12-01" }
            });

            Assert.True(result.bResult, result.errMsg);
            Assert.Equal("38", Column(CentralServer.Query("select cast(qnty as text) as q from pos_checkdata where softid=9106 and batch='PD001'"), "q"));
        }
    }
}
