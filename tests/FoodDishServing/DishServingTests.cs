using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using BackEnd.Tests.FoodKitchenPrint;
using BackEnd.Tests.FoodPOS;
using MILELOR.DBUtility;
using MILELOR.Food.BLL.PosSale;
using MILELOR.Food.ControlEx;
using MILELOR.Food.DesignatedDishes;
using MILELOR.Food.DesignatedDishes.BLL;
using MILELOR.Food.Model;
using MILELOR.Food.Model.HCModel;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using Xunit;

namespace BackEnd.Tests.FoodDishServing
{
    /// <summary>
    /// The dish-serving station (038 with its 066 BLL) against the Food POS server: an operator of the
    /// store (oper_pw the md5 of the password, as the back office stores it) logs in on 038's login, the
    /// station lists the tables with dishes to serve and the dishes of a table, and marks one served
    /// (划菜), which the server records on the dish's pos_hcflow row.
    /// </summary>
    [Collection("Food POS server")]
    public class DishServingTests
    {
        [Fact]
        public void AnOperatorServesADishOfATable()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            SysParam.BranchNo = "0001";
            SysParam.operId = "3801";
            SysParam.Jh = "01";
            DBHelperMySQL.ExecuteSql(PubConstant.ConnectionString,
                "insert ignore into bi_branch (softid, branch_no, branch_name) values (1, '0001', 'STORE');"
                + "insert into sys_role (softid, role_id, role_name) values (1, '38', 'SERVER');"
                + "insert into sys_oper (softid, oper_id, oper_name, role_id, branch_no, oper_pw, oper_status) values (1, @oper_id, 'RUNNER', '38', '0001', @oper_pw, '01');"
                + "insert into bi_item (softid, item_id, item_subno, item_name, unit_no, sale_prc, print_flag) values (1, 38001, '38001', 'DUMPLING', 'PC', 10, '1');"
                + "insert into bi_deskroom (softid, branch_jg, dr_no, dr_name, salearea_no, drtype_no, dr_sort, dr_status) values (1, '0001', 'T38', 'T38', '38', '01', 1, '01');",
                new[] { new MySqlParameter("@oper_id", "3801"), new MySqlParameter("@oper_pw", HashEncode.GetMD5("38pw")) });
            string sheetNo = TillOrder.Send("T38", 38001, "DUMPLING", 3m);

            // The login as Program opens it: no password, a wrong one, then the operator's.
            FrmLogin login = null;
            ScreenSteps screen = new ScreenSteps();
            foreach (string pwd in new[] { " ", "38PW", "38pw" })
                screen.Do("log in with '" + pwd + "'", () =>
                {
                    ScreenSteps.Field<Control>(login, "txtSoftid").Text = "1";
                    ScreenSteps.Field<Control>(login, "txtName").Text = "3801";
                    ScreenSteps.Field<Control>(login, "txtPwd").Text = pwd;
                    ScreenSteps.Field<Button>(login, "btnOK").PerformClick();
                });
            screen.Wait("the login to close", () => !login.Visible).Run(() => login = new FrmLogin());
            DeskManager desks = new DeskManager();
            PageQueryResult<pos_hcflow> tables = desks.GetPageLst(new pos_hcflow { iPageIndex = 1, iPageSize = 50, softid = 1, branch_jg = "0001",
                HCList = new[] { new bi_cookroomParam { cb_no = "0" } }.ToList() });
            pos_hcflow dish = desks.GetHCInfoDate(new pos_hcflow { iPageIndex = 1, iPageSize = 7, dr_no = "T38", sheet_no = sheetNo,
                HCList = new[] { new bi_cookroomParam { cb_no = "0" } }.ToList() }).LstResult.Single();
            BizResult served = desks.HC_Update(new pos_hcflow { hc_no = dish.hc_no, flow_id = -1, hc_oper = "3801", hc_time = System.DateTime.Now,
                sheet_no = sheetNo, bc_qty = 3m, hc_status = "1" });

            Assert.Equal(new[] { "请输入密码！", "用户密码错误!" }, screen.Messages);
            Assert.True(login.IsLogin);
            Assert.Contains(tables.LstResult.Single().DeskList, d => d.dr_No == "T38" && d.Sheet_No == sheetNo);
            Assert.Equal(new object[] { "DUMPLING", 3m, 0m }, new object[] { dish.item_name, dish.sub_qty, dish.hc_qty });
            Assert.True(served.bResult, served.errMsg);
            DataRow row = DBHelperMySQL.QueryTable("select hc_qty, hc_status, hc_oper from pos_hcflow where sheet_no=@sheet_no",
                new[] { new MySqlParameter("@sheet_no", sheetNo) }).Rows[0];
            Assert.Equal(new object[] { 3m, "1", "3801" }, new[] { row["hc_qty"], row["hc_status"], row["hc_oper"] });
        }

        /// <summary>
        /// 沽清 → 添加 (038 FrmItemNothing, its quantity dialog FrmItemNothingAdd) takes 0, which sells the dish out: the
        /// server stores odd_qty 0, and with 沽清 set to 不允许销售 an order of the dish from a handheld on an open table
        /// (040 BizPosSale.IOSAndroidInsert, as 063's PosSaleInsert takes it) is refused as beyond the sold-out quantity.
        /// </summary>
        [Fact]
        public void SoldOutAtZero_IsStored_AndAnOrderOfTheDishIsRefused()
        {
            SysParam.IsCloudModel = false;
            SysParam.softId = 1;
            SysParam.BranchNo = "0001";
            SysParam.operId = "3801";
            SysParam.Jh = "01";
            ScreenSteps.Sql("insert into bi_item (softid, item_id, item_subno, item_name, unit_no, sale_prc, print_flag, itemcs_flag, sale_flag, item_status, item_flag) values (1, 38002, '38002', 'SOLDOUT38', 'PC', 10, '1', '0', '1', '01', '00');"
                + "insert into bi_deskroom (softid, branch_jg, dr_no, dr_name, salearea_no, drtype_no, dr_sort, dr_status) values (1, '0001', 'T39', 'T39', '38', '01', 1, '01');"
                + "insert into sys_localsystem (sys_id, sys_value) values ('cmbItemNothing', @p0) on duplicate key update sys_value = @p0", "不允许销售");
            // The table, open with the dish ordered, as the till leaves it.
            string sheetNo = TillOrder.Send("T39", 38002, "SOLDOUT38", 1m);
            FrmItemNothing screen = null;
            Func<Control> tile = () => ScreenSteps.Field<Control>(screen, "panelEx7").Controls.Cast<Control>().FirstOrDefault(c => (c.Tag as bi_itemParam)?.item_id == 38002);
            ScreenSteps steps = new ScreenSteps()
                .Wait("the dish", () => tile() != null)
                .Do("the dish, 添加", () => ControlClick.Click(tile()))
                .Wait("the quantity", () => ScreenSteps.Open("FrmItemNothingAdd") != null)
                .Do("0, 确定", () =>
                {
                    Form add = ScreenSteps.Open("FrmItemNothingAdd");
                    ScreenSteps.Field<TextBox>(add, "txtQty").Text = "0";
                    ScreenSteps.Field<Button>(add, "btnOK").PerformClick();
                })
                .Wait("the dish sold out", () => ScreenSteps.Query("select odd_qty from bi_itemnothing where item_id = 38002").Rows.Count == 1);
            steps.Run(() =>
            {
                screen = new FrmItemNothing(1024, 700);
                ScreenSteps.Field<TextBoxEx>(screen, "txtItem").Text = "SOLDOUT38";
                return screen;
            }, 60);
            PageQueryResult<bi_itemnothingParam> order = new BizPosSale().IOSAndroidInsert(new PosSaleParam
            {
                softid = 1, sheetNo = sheetNo, BranchNo = "0001", IsSave = true,
                master = new pos_master { softid = 1, sheet_no = sheetNo, branch_jg = "0001", dr_no = "T39", pos_frm = "Android", oper_id = "3801", jh_no = "01", sale_type = "0" },
                details = new List<pos_detail> { new pos_detail { softid = 1, sheet_no = sheetNo, item_id = 38002, item_name = "SOLDOUT38", unit_no = "PC", sub_qty = 1m,
                    org_prc = 10m, real_prc = 10m, org_amt = 10m, real_amt = 10m, sell_way = "A", spec_type = "0", is_itemcs = "0", dr_no = "T39", branch_no = "0001", isNew = true } },
                posTastes = new List<pos_detailtaste>(),
                saleDesk = new pos_saledesk { softid = 1, dr_no = "T39" }
            });

            Assert.Empty(steps.Messages);
            Assert.Equal(0m, ScreenSteps.Query("select odd_qty from bi_itemnothing where item_id = 38002").Rows[0][0]);
            Assert.Equal("1001", order.sErrCode);
            Assert.Equal(38002, Assert.Single(order.LstResult).item_id);
            Assert.Single(ScreenSteps.Query("select item_id from pos_detail where sheet_no = @p0", sheetNo).Rows);
        }

        /// <summary>
        /// 038's 参数设置 saves a printer left blank as an empty value; it reads back empty, and the
        /// settings after it keep their own values.
        /// </summary>
        [Fact]
        public void A_setting_saved_empty_reads_back_empty()
        {
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "cfg_" + Guid.NewGuid().ToString("N") + ".ini");
            try
            {
                Common.SaveToConfigure(file, "cmbPrintList", "");
                Common.SaveToConfigure(file, "branchNo", "0001");

                Dictionary<string, string> cfg = Common.GetToConfigure(file);
                Assert.Equal("", cfg["cmbPrintList"]);
                Assert.Equal("0001", cfg["branchNo"]);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }
    }
}
