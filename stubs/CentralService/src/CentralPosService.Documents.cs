// The central service's documents for 031 Tools' 条码打印 and 标签打印 (021 BizInStore, BizStoreRequst, BizPmPrice, BizPr):
// the sheet pickers list the back office's documents of a kind for the branch (jxc_master: 引用入库 PI, 库存调拨 IO,
// 配送入库 MI, 配送出库 MO, 批发销售 SO, 直配单 ZP; the price sheets of pm_master) and bring a chosen one's items into the
// print list (jxc_detail, pm_detail); after each print the screens upload their print history (AddPr), which is kept
// (pr_master, pr_detail).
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
        public string GetInStoreMaster(string json, string md5, string key) { return Serve(json, md5, key, req => Masters(req, "PI")); }
        public string GetInStoreDetail(string json, string md5, string key) { return Serve(json, md5, key, req => Details(req, "PI")); }
        public string GetStoreRequstMaster(string json, string md5, string key) { return Serve(json, md5, key, req => Masters(req, "IO")); }
        public string GetStoreRequstDetail(string json, string md5, string key) { return Serve(json, md5, key, req => Details(req, "IO")); }
        public string GetDInStoreMaster(string json, string md5, string key) { return Serve(json, md5, key, req => Masters(req, "MI")); }
        public string GetDInStoreDetail(string json, string md5, string key) { return Serve(json, md5, key, req => Details(req, "MI")); }
        public string GetDOutStoreMaster(string json, string md5, string key) { return Serve(json, md5, key, req => Masters(req, "MO")); }
        public string GetDOutStoreDetail(string json, string md5, string key) { return Serve(json, md5, key, req => Details(req, "MO")); }
        public string GetSOSaleMaster(string json, string md5, string key) { return Serve(json, md5, key, req => Masters(req, "SO")); }
        public string GetSOSaleDetail(string json, string md5, string key) { return Serve(json, md5, key, req => Details(req, "SO")); }
        public string GetZPOrderMaster(string json, string md5, string key) { return Serve(json, md5, key, req => Masters(req, "ZP")); }
        public string GetZPOrderDetail(string json, string md5, string key) { return Serve(json, md5, key, req => Details(req, "ZP")); }

        /// <summary>
        /// A document kind's sheets (InStoreParam, StoreRequstParam, ZPOrderParam) from or to the branch (branchNo; the
        /// caller's when none), of the number when given, dated begin to end; oResult a Result with masterLst.
        /// </summary>
        private static object Masters(Request req, string kind)
        {
            JObject p = JObject.Parse(req.Text);
            DataTable rows = Store.Query("select sheet_no,branch_no,d_branch_no,cust_no,sheet_amt,oper_id,oper_date,approve_flag,m_memo from jxc_master"
                + " where softid=@softid and trans_no=@kind and (branch_no=@branch or d_branch_no=@branch) and (ifnull(@sheet,'')='' or sheet_no=@sheet)"
                + " and (@begin is null or oper_date>=@begin) and (@end is null or oper_date<=@end) order by oper_date desc,sheet_no",
                "@softid", req.Softid, "@kind", kind, "@branch", BranchOf(req, p.Value<string>("branchNo")), "@sheet", p.Value<string>("sheetNo"),
                "@begin", DateArg(p["begin"]), "@end", DateArg(p["end"]));
            return Done(new { bResult = true, masterLst = rows });
        }

        /// <summary>The lines of a document kind's sheet (sheetNo), with their items; oResult a Result with detailLst.</summary>
        private static object Details(Request req, string kind)
        {
            JObject p = JObject.Parse(req.Text);
            DataTable rows = Store.Query("select d.item_id,d.sub_qty,i.item_subno,i.item_barcode,i.item_name,i.item_size,i.unit_no"
                + " from jxc_detail d join jxc_master m on m.softid=d.softid and m.sheet_no=d.sheet_no"
                + " left join bi_item i on i.softid=d.softid and i.item_id=d.item_id"
                + " where d.softid=@softid and m.trans_no=@kind and d.sheet_no=@sheet order by d.sheet_sort",
                "@softid", req.Softid, "@kind", kind, "@sheet", p.Value<string>("sheetNo"));
            return Done(new { bResult = true, detailLst = rows });
        }

        /// <summary>
        /// 获取价格策略列表 (PmMasterParam): the price sheets of the branch (all when none), of the number and approval
        /// when given, dated beginDate to endDate; oResult the sheets.
        /// </summary>
        public string GetPmMaster(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject p = JObject.Parse(req.Text);
                return Done(Store.Query("select sheet_no,branch_no,approve_flag,prc_type,oper_date,oper_id,deal_man,chg_date,memo from pm_master"
                    + " where softid=@softid and (ifnull(@branch,'')='' or branch_no=@branch) and (ifnull(@sheet,'')='' or sheet_no=@sheet)"
                    + " and (ifnull(@flag,'')='' or approve_flag=@flag) and (@begin is null or oper_date>=@begin) and (@end is null or oper_date<=@end)"
                    + " order by oper_date desc,sheet_no", "@softid", req.Softid, "@branch", p.Value<string>("branch"), "@sheet", p.Value<string>("sheetNo"),
                    "@flag", p.Value<string>("approveFlag"), "@begin", DateArg(p["beginDate"]), "@end", DateArg(p["endDate"])));
            });
        }

        /// <summary>获取价格策略明细 (PmDetailParam): the lines of the sheet (sheet_no); TotalCount their number.</summary>
        public string GetPmDetail(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                DataTable rows = Store.Query("select sheet_no,sheet_sort,item_id,item_subno,item_barcode,item_name,item_size,unit_no,org_prc,real_prc,memo"
                    + " from pm_detail where softid=@softid and sheet_no=@sheet order by sheet_sort",
                    "@softid", req.Softid, "@sheet", JObject.Parse(req.Text).Value<string>("sheet_no"));
                return new Result { bResult = true, oResult = rows, TotalCount = rows.Rows.Count };
            });
        }

        /// <summary>
        /// 上传打印记录 (pr_result): each print record of the branch kept with its lines, under its own number or, when
        /// the store already holds that number, the next free one of the same prefix; oResult the numbers (oldsheet,
        /// newsheet) by which the till files the records as uploaded.
        /// </summary>
        public string AddPr(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject data = JObject.Parse(req.Text);
                string branch = BranchOf(req, data.Value<string>("branch_no"));
                List<JObject> details = (data["Details"] as JArray ?? new JArray()).OfType<JObject>().ToList();
                List<object> checks = new List<object>();
                foreach (JObject master in (data["Masters"] as JArray ?? new JArray()).OfType<JObject>())
                {
                    string old = master.Value<string>("sheet_no");
                    string sheet = old;
                    if (Store.Scalar("select 1 from pr_master where softid=@softid and sheet_no=@sheet", "@softid", req.Softid, "@sheet", old) != null)
                    {
                        string prefix = old.Length > 5 ? old.Substring(0, old.Length - 5) : old;
                        object max = Store.Scalar("select max(cast(substr(sheet_no, length(@prefix) + 1) as int)) from pr_master where softid=@softid"
                            + " and substr(sheet_no, 1, length(@prefix))=@prefix", "@prefix", prefix, "@softid", req.Softid);
                        sheet = prefix + (Utils.ToIntEx(max) + 1).ToString("00000");
                    }
                    Store.Save("pr_master", new[] { master }, new { softid = req.Softid, branch_no = branch, sheet_no = sheet });
                    Store.Save("pr_detail", details.Where(d => d.Value<string>("sheet_no") == old), new { softid = req.Softid, sheet_no = sheet });
                    checks.Add(new { oldsheet = old, newsheet = sheet });
                }
                return Done(checks);
            });
        }

        private static string BranchOf(Request req, string branch)
        {
            return string.IsNullOrEmpty(branch) ? req.BranchNo : branch;
        }

        /// <summary>A date of a request as the store keeps it ("yyyy-MM-dd HH:mm:ss"); null when none.</summary>
        private static string DateArg(JToken token)
        {
            if (token == null || token.Type == JTokenType.Null) return null;
            return token.Type == JTokenType.Date ? ((DateTime)token).ToString(JsonHelp.TimeFormat) : (string)token;
        }
    }
}
