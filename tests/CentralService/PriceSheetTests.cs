using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.DBUtility;
using Xunit;

namespace BackEnd.Tests.CentralService
{
    /// <summary>
    /// 商品调价 (042 FrmAdjustPrice) on an online till: two items scanned, new prices typed and 保存 — the sheet is kept
    /// and approved in the store, and the till that saved it has the new prices when the screen closes.
    /// </summary>
    [Collection("PosData")]
    public class PriceSheetTests : CloudTerminal
    {
        public PriceSheetTests()
        {
            CentralServer.Company(9521);
            CentralServer.Sql("insert or replace into bi_item(softid,item_id,item_subno,item_barcode,item_name,unit_no,sale_prc,in_prc,cls_no,item_status) values(9521,12,'A12','6900000000012','可乐','瓶',3,1.5,'01','1')");
            Assert.True(Login(9521, "1002", "123").bResult);
            Assert.True(new BizDownData().GetData(null, SysPara.svrAddr, SysPara.Key, "9521", "zip").bResult);
        }

        private static void Call(Form frm, string method, params object[] args)
        {
            frm.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, args);
        }

        [Fact]
        public void PriceSheet_SavedAndApproved_TheTillHasTheNewPrices()
        {
            using (FrmAdjustPrice frm = new FrmAdjustPrice())
            {
                TextBox key = frm.Controls.OfType<TextBox>().Single();
                DataGridView grid = frm.Controls.OfType<DataGridView>().Single();
                foreach (string code in new[] { "6900000000011", "6900000000012" })
                {
                    key.Text = code;
                    Call(frm, "txtKey_KeyDown", key, new KeyEventArgs(Keys.Enter));
                }
                grid.Rows[0].Cells["real_prc"].Value = "2.80";
                grid.Rows[1].Cells["real_prc"].Value = "3.50";

                Call(frm, "btnSave_Click", null, EventArgs.Empty);

                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            Assert.Equal("1", Column(CentralServer.Query("select approve_flag from pm_master where softid=9521"), "approve_flag"));
            Assert.Equal("2.5>2.8,3>3.5", Column(CentralServer.Query("select cast(org_prc as text) || '>' || cast(real_prc as text) as p from pm_detail where softid=9521 order by sheet_sort"), "p"));

            Assert.Equal("2.8,3.5", Column(Select(DbOperate.Down, "select cast(sale_prc as text) as p from bi_item where softid=9521 order by item_id"), "p"));
        }
    }
}
