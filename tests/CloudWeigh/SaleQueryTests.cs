extern alias weigh;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BackEnd.Tests.FoodPOS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using Xunit;
using WeighSaleQuery = weigh::MILELOR.Cloud.POS.FrmNewSaleQuery;

namespace BackEnd.Tests.CloudWeigh
{
    /// <summary>
    /// The weighing edition's 销售查询 (055 FrmNewSaleQuery) lists today's sales of the till and shows the newest one's
    /// lines and pays.
    /// </summary>
    [Collection("PosData")]
    public class SaleQueryTests : PosDataTest
    {
        [Fact]
        public void SaleQuery_ShowsTheSalesLinesAndPays()
        {
            Assert.True(Zip.UnZip(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData.rar"), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData")));
            SysPara.softid = 7;
            SysPara.BranchNo = "0022";
            SysPara.Net = false;
            string sheetNo = "002275" + DateTime.Now.ToString("yyMMdd") + "00001";
            string operDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // The sale as the pay screen saves it.
            Result saved = new BizSale().Add(
                new pos_master { softid = "7", sheet_no = sheetNo, branch_no = "002201", oper_date = operDate, oper_id = "1002", jh_no = "75", sheet_type = "11", org_amt = 2.5M, real_amt = 2.5M, pay_amt = 2.5M, ret_flag = "0" },
                new List<pos_detail> { new pos_detail { softid = "7", sheet_no = sheetNo, sheet_sort = 1, item_id = 11, item_subno = "10001", item_name = "矿泉水", sub_qty = 1, org_prc = 2.5M, real_prc = 2.5M, org_amt = 2.5M, real_amt = 2.5M, oper_date = operDate, sell_way = "A" } },
                new List<pos_pay> { new pos_pay { softid = "7", sheet_no = sheetNo, sheet_sort = 1, oper_date = operDate, pay_type = "01", pay_way = "100", pay_amt = 2.5M } },
                null, true);
            Assert.True(saved.bResult, saved.errMsg);
            string lines = null, pays = null;
            ScreenSteps steps = new ScreenSteps { MessageText = f => f is FrmMessage3 ? ((FrmMessage3)f).msg : null };
            steps.Wait("the sale listed", () => ScreenSteps.Open("FrmNewSaleQuery") != null && ScreenSteps.Field<DataGridView>(ScreenSteps.Open("FrmNewSaleQuery"), "dgvSaleMaster").Rows.Count == 1)
                .Do("read its lines and pays", () =>
                {
                    Form query = ScreenSteps.Open("FrmNewSaleQuery");
                    lines = string.Join(",", ScreenSteps.Field<DataGridView>(query, "dgvGoodsList").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["item_SubNo"].Value + ":" + r.Cells["item_name"].Value + ":" + r.Cells["real_amt"].Value));
                    pays = string.Join(",", ScreenSteps.Field<DataGridView>(query, "dgvPaylist").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["pay_amt"].Value));
                });

            steps.Run(() => new WeighSaleQuery(false, SellWay.Sale), 60);

            Assert.Empty(steps.Messages);
            // The line, then the total row.
            Assert.Equal("10001:矿泉水:2.50,::2.50", lines);
            Assert.Equal("2.50", pays);
        }
    }
}
