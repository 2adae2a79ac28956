// The central service's price sheets (036/021 BizPmPrice): a till's 商品调价 (042 FrmAdjustPrice) saves a sheet of new
// sale prices (SavePmPriceMaster) and approves it (ApprovePmMaster), which writes the prices into the company's items,
// so that the tills get them with their next download (031's 调价单 import reads the sheets: GetPmMaster and GetPmDetail,
// with the other documents). The back office may enter sheets too (pm_master, pm_detail).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public partial class CentralPosService
    {
        /// <summary>
        /// 保存价格策略 (pmPriceMasterParam): the sheet, unapproved, under a new number PM + branch + yyMMdd + a four-digit
        /// flow of the day; oResult the number.
        /// </summary>
        public string SavePmPriceMaster(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject param = JObject.Parse(req.Text);
                JObject master = param["pmMaster"] as JObject;
                List<JObject> details = (param["pmDetails"] as JArray ?? new JArray()).OfType<JObject>().ToList();
                if (master == null || details.Count == 0 || details.Any(d => d.Value<int?>("item_id") == null))
                    throw new Refused("调价单没有商品");
                string branch = master.Value<string>("branch_no") ?? req.BranchNo;
                string prefix = "PM" + branch + DateTime.Now.ToString("yyMMdd");
                object max = Store.Scalar("select max(cast(substr(sheet_no, length(@prefix) + 1) as int)) from pm_master"
                    + " where softid=@softid and substr(sheet_no, 1, length(@prefix))=@prefix", "@prefix", prefix, "@softid", req.Softid);
                string sheetNo = prefix + (Utils.ToIntEx(max) + 1).ToString("0000");
                Store.Save("pm_master", new[] { master }, new { softid = req.Softid, sheet_no = sheetNo, branch_no = branch, approve_flag = "0",
                    oper_id = master.Value<string>("oper_id") ?? req.OperId });
                Store.Save("pm_detail", details, new { softid = req.Softid, sheet_no = sheetNo });
                return Done(sheetNo);
            });
        }

        /// <summary>
        /// 审核价格策略 (pmMaster with its sheet_no): the sheet approved by the caller, and each line's new price made the
        /// item's sale price (the store numbers the change, so the next download carries it).
        /// </summary>
        public string ApprovePmMaster(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                string sheetNo = JObject.Parse(req.Text).Value<string>("sheet_no");
                object flag = Store.Scalar("select approve_flag from pm_master where softid=@softid and sheet_no=@sheet", "@softid", req.Softid, "@sheet", sheetNo);
                if (flag == null)
                    throw new Refused("调价单不存在");
                if (flag.ToStringEx() == "1")
                    throw new Refused("调价单已审核");
                Store.Execute("update bi_item set sale_prc=(select d.real_prc from pm_detail d where d.softid=bi_item.softid and d.sheet_no=@sheet"
                    + " and d.item_id=bi_item.item_id order by d.sheet_sort desc limit 1) where softid=@softid and item_id in"
                    + " (select item_id from pm_detail where softid=@softid and sheet_no=@sheet);"
                    + " update pm_master set approve_flag='1', deal_man=@oper, chg_date=@now where softid=@softid and sheet_no=@sheet",
                    "@softid", req.Softid, "@sheet", sheetNo, "@oper", req.OperId, "@now", DateTime.Now.ToString(JsonHelp.TimeFormat));
                return Done();
            });
        }
    }
}
