using System;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.POS.StockManager;
using Xunit;

namespace BackEnd.Tests.FoodPOS
{
    /// <summary>
    /// The stock receipt screen (管理 → 入库验收单, FrmInStockSheet) against the real Food POS server: a supplier and
    /// a material chosen through its pickers (FrmSupQuery, FrmItemQuery) from rows the test enters.
    /// </summary>
    [Collection("Food POS server")]
    public class StockSheetTests : IDisposable
    {
        private readonly string oldGrant = SysParam.sGrant;

        public void Dispose()
        {
            SysParam.sGrant = oldGrant;
        }

        /// <summary>A material whose quantity box is left blank is not added: the screen asks for a quantity.</summary>
        [Fact]
        public void A_line_with_a_blank_quantity_asks_for_the_quantity()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            SysParam.BranchNo = "0001";
            SysParam.operId = "1001";
            SysParam.sGrant = "";
            ScreenSteps.Sql("insert ignore into bi_branch(softid,branch_no,branch_name,branch_status) values(1,'0001',@p0,'01')", "总店");
            ScreenSteps.Sql("insert into bi_sup(softid,sup_no,sup_name,sup_status) values(1,'S7901',@p0,'01')", "SUP7901");
            ScreenSteps.Sql("insert into bi_item(softid,item_id,cls_no,item_flag,item_subno,item_name,unit_no,in_prc,sale_prc,item_status,sale_flag,sup_no) " +
                "values(1,7901,'79','21','7901',@p0,@p1,5,5,'01','0','S7901')", "MAT7901", "KG");

            FrmInStockSheet sheet = null;
            ScreenSteps steps = new ScreenSteps()
                .Do("choose the supplier", () => ControlClick.Click(ScreenSteps.Field<Control>(sheet, "btnSup")))
                .Wait("the supplier picker", () => ScreenSteps.Open("FrmSupQuery") != null)
                .Do("search the supplier", () =>
                {
                    ScreenSteps.Field<Control>(ScreenSteps.Open("FrmSupQuery"), "txtKey").Text = "SUP7901";
                    ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmSupQuery"), "btnQuery"));
                })
                .Wait("the supplier listed", () => ScreenSteps.Field<DataGridView>(ScreenSteps.Open("FrmSupQuery"), "dgvSupInfo").Rows.Count == 1)
                .Do("take the supplier", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmSupQuery"), "btnOK")))
                .Wait("the supplier chosen", () => ScreenSteps.Open("FrmSupQuery") == null && ScreenSteps.Field<Control>(sheet, "lbxSup").Text == "SUP7901")
                .Do("choose the material", () => ControlClick.Click(ScreenSteps.Field<Control>(sheet, "btnItem")))
                .Wait("the material picker", () => ScreenSteps.Open("FrmItemQuery") != null)
                .Do("search the material", () =>
                {
                    ScreenSteps.Field<Control>(ScreenSteps.Open("FrmItemQuery"), "txtSechKey").Text = "MAT7901";
                    ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmItemQuery"), "btnSech"));
                })
                .Wait("the material listed", () => ScreenSteps.Field<DataGridView>(ScreenSteps.Open("FrmItemQuery"), "dgvItemlist").Rows.Count == 1)
                .Do("take the material", () => ControlClick.Click(ScreenSteps.Field<Control>(ScreenSteps.Open("FrmItemQuery"), "btnOK")))
                .Wait("the material chosen", () => ScreenSteps.Open("FrmItemQuery") == null && ScreenSteps.Field<Control>(sheet, "lbxItemName").Text == "MAT7901")
                .Do("clear the quantity", () => ScreenSteps.Field<Control>(sheet, "txtQty").Text = "")
                .Do("add the line", () => ControlClick.Click(ScreenSteps.Field<Control>(sheet, "btnAddItem")));
            steps.Run(() => sheet = new FrmInStockSheet());

            Assert.Equal(new[] { "请输入正确的数量" }, steps.Messages);
            Assert.Empty(ScreenSteps.Field<System.Collections.Generic.List<pi_detailParam>>(sheet, "m_Detail"));
        }
    }
}
