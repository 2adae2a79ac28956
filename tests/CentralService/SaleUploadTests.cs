using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// A sale the till saved while offline (036 BizSale.Add) goes up with the next upload pass (BizUpdata.Updata) into
    /// the replacement's store and is moved to the till's uploaded copies; the till then takes the day's sheet number
    /// from the service (GetMaxSheetNo, sent as MaxSheetNo).
    /// </summary>
    [Collection("PosData")]
    public class SaleUploadTests : CloudTerminal
    {
        private readonly string sheetNo = "000175" + DateTime.Now.ToString("yyMMdd") + "00007";

        public SaleUploadTests()
        {
            CentralServer.Company(9103);
            Assert.True(Login(9103, "1002", "123").bResult);
            SysPara.Jh = "75";
            SysPara.Net = false;
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            pos_master master = new pos_master { softid = "9103", sheet_no = sheetNo, branch_no = "0001", oper_date = now, oper_id = "1002", jh_no = "75", sheet_type = "11", org_amt = 5M, real_amt = 5M, pay_amt = 5M, ret_flag = "0" };
            List<pos_detail> details = new List<pos_detail> { new pos_detail { softid = "9103", sheet_no = sheetNo, sheet_sort = 1, item_id = 11, item_name = "矿泉水", sub_qty = 2, real_prc = 2.5M, real_amt = 5M, oper_date = now, sell_way = "A" } };
            List<pos_pay> pays = new List<pos_pay> { new pos_pay { softid = "9103", sheet_no = sheetNo, sheet_sort = 1, oper_date = now, pay_way = "100", pay_amt = 5M } };
            Result saved = new BizSale().Add(master, details, pays, null, true);
            Assert.True(saved.bResult, saved.errMsg);
        }

        [Fact]
        public void Upload_PutsTheSavedSaleInTheStore()
        {
            BizUpdata.Instance.Updata(UpInfo.SaleInfo);

            Assert.Equal("5", Column(CentralServer.Query("select cast(real_amt as text) as amt from pos_master where softid=9103 and sheet_no='" + sheetNo + "'"), "amt"));
            Assert.Equal("矿泉水", Column(CentralServer.Query("select item_name from pos_detail where softid=9103 and sheet_no='" + sheetNo + "'"), "item_name"));
            Assert.Equal("100", Column(CentralServer.Query("select pay_way from pos_pay where softid=9103 and sheet_no='" + sheetNo + "'"), "pay_way"));
            Assert.Equal("0", Column(Select(DbOperate.Up, "select count(*) as n from pos_master"), "n"));
            Assert.Equal("1", Column(Select(DbOperate.Up, "select count(*) as n from pos_master_bak"), "n"));
        }

        [Fact]
        public void Upload_AfterAnOpeningClearDown_IsRefused()
        {
            CentralServer.Sql("insert or replace into data_clear_flow(softid,clear_ver,clear_type) values(9103,5,'0')");

            BizUpdata.Instance.Updata(UpInfo.SaleInfo);

            Assert.Equal("0", Column(CentralServer.Query("select count(*) as n from pos_master where softid=9103"), "n"));
            Assert.True(SysPara.ServerDataClear);
            CentralServer.Sql("delete from data_clear_flow where softid=9103");
            SysPara.ServerDataClear = false;
        }

        /// <summary>
        /// 交班汇总查询 online (042 FrmDealOffList): the closed shift the till uploaded, which the upload takes off the
        /// till, is listed from the store.
        /// </summary>
        [Fact]
        public void DealOffList_Online_ListsTheUploadedShift()
        {
            Exec(DbOperate.Up, "insert into pos_deal(softid,deal_no,jh_no,branch_no,oper_id,start_date,end_date,work_amt) values(9103,'D7501','75','0001','1002','2025-01-01 08:00:00','2025-01-01 20:00:00',0)");
            BizUpdata.Instance.Updata(UpInfo.Deal);
            SysPara.Net = true;

            using (FrmDealOffList list = new FrmDealOffList())
            {
                list.Show();
                DataGridView deals = (DataGridView)typeof(FrmDealOffList).GetField("dgvDeal", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(list);
                Assert.Equal("D7501", Assert.Single(deals.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)).Cells[0].Value);
            }
            Assert.Equal("0", Column(Select(DbOperate.Up, "select count(*) as n from pos_deal"), "n"));
        }

        /// <summary>
        /// 上传数据's operation log: the till's log rows go up without their flow_id (036 BizLog.GetModel); the store
        /// keeps them and the till moves them to its uploaded copies.
        /// </summary>
        [Fact]
        public void Upload_KeepsTheOperationLog()
        {
            BizLog.AddLog(new pos_log { oper_type = ((int)LogType.失败信息).ToStringEx(), oper_txt = "打开钱箱成功" });

            BizUpdata.Instance.Updata(UpInfo.OpLog);

            Assert.Equal("打开钱箱成功", Column(CentralServer.Query("select oper_txt from pos_log where softid=9103"), "oper_txt"));
            Assert.Equal("0", Column(Select(DbOperate.Up, "select count(*) as n from pos_log"), "n"));
        }

        [Fact]
        public void MaxSheetNo_GivesTheTillTheDaysUploadedFlow()
        {
            BizUpdata.Instance.Updata(UpInfo.SaleInfo);

            Assert.True(BizSysOper.GetMaxSheetNo());

            Assert.Equal("7", Column(Select(DbOperate.Down, "select max(flow_id) as n from pos_t_sheetno where softid=9103 and jh_no='75'"), "n"));
        }
    }
}
