using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Food.POS.BLL;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.FoodKitchenPrint
{
    /// <summary>
    /// A bill sent to the kitchen as the till (070) sends it to the Food POS server: a bill number, the
    /// table opened on it, then the dish ordered on that table (032 BizSale.Save). The server files the
    /// kitchen slips (pos_printmaster/pos_printdetail) and the dishes to serve (pos_hcflow).
    /// </summary>
    internal static class TillOrder
    {
        public static string Send(string drNo, int itemId, string itemName, decimal qty, int itemId2 = 0, string itemName2 = null)
        {
            string sheetNo = BizCommon.GetSheetNo().sheetNo;
            BizDesk desk = new BizDesk();
            Assert.True(desk.OpenDesk(new bi_deskroom_statusParam
            {
                dr_no = drNo, dr_name = drNo, desk_status = "BC", people_nums = 2, man_nums = 2, woman_nums = 0, child_nums = 0,
                desk_date = DateTime.Now, main_flag = "0", dr_lock = "1", branch_jg = SysParam.BranchNo, jh_no = SysParam.Jh,
                oper_txt = DateTimeEx.GetNowDate, sheet_no = sheetNo, oper_id = SysParam.operId
            }).bResult);
            PosSaleParam sale = new PosSaleParam
            {
                softid = SysParam.softId, sheetNo = sheetNo, BranchNo = SysParam.BranchNo, IsSave = true, isNew = true,
                master = new pos_master { softid = SysParam.softId, sheet_no = sheetNo, branch_jg = SysParam.BranchNo, dr_no = drNo, oper_id = SysParam.operId,
                    jh_no = SysParam.Jh, sale_type = "0", order_type = "0", service_man = SysParam.operId },
                details = new List<pos_detail>
                {
                    new pos_detail { softid = SysParam.softId, sheet_no = sheetNo, sheet_sort = 1, item_id = itemId, item_name = itemName, unit_no = "PC",
                        sub_qty = qty, org_prc = 10m, real_prc = 10m, org_amt = 10m * qty, real_amt = 10m * qty, sell_way = "A", spec_type = "0",
                        is_itemcs = "0", csprn_flag = "0", post_flag = "0", is_print = "1", dr_no = drNo, branch_no = SysParam.BranchNo, isNew = true }
                },
                posTastes = new List<pos_detailtaste>(),
                saleDesk = new pos_saledesk { man_nums = 2, sign_time = desk.GetDeskInfo(drNo).sign_time }
            };
            if (itemId2 != 0)
                sale.details.Add(new pos_detail { softid = SysParam.softId, sheet_no = sheetNo, sheet_sort = 2, item_id = itemId2, item_name = itemName2, unit_no = "PC",
                    sub_qty = qty, org_prc = 10m, real_prc = 10m, org_amt = 10m * qty, real_amt = 10m * qty, sell_way = "A", spec_type = "0",
                    is_itemcs = "0", csprn_flag = "0", post_flag = "0", is_print = "1", dr_no = drNo, branch_no = SysParam.BranchNo, isNew = true });
            BizResult saved = new BizSale().Save(sale);
            Assert.True(saved.bResult, saved.errMsg);
            return sheetNo;
        }
    }
}
