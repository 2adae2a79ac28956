// The central service's purchases (采购入库 042 FrmBuyInbound, 采购退货 042 FrmBuyOutbound, through 036 BizCaiGou): the
// purchase orders the back office puts in the store (po_master, po_detail; approve_flag 1 once approved) are looked up
// by number with their lines, a receipt against one (or without one) is kept as a 进货单 (pi_master, pi_detail) for
// the back office to approve, and a return of an approved receipt's lines as a 退货单 (ro_master, ro_detail); the
// price a line starts from is the one the supplier's last receipt of the item gave.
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
        /// 查询进货订单 (PosOrderParam): the company's purchase order of that number (of the branch or its stores when given),
        /// with the names of its branch; oResult the po_master list.
        /// </summary>
        public string SelectPoMaster(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(SheetMasters("po_master", req)));
        }

        /// <summary>查询进货订单身 (PosOrderParam.sheetNo): the order's lines.</summary>
        public string SelectPoDetail(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select * from po_detail where softid=@softid and sheet_no=@sheet order by sheet_sort",
                "@softid", req.Softid, "@sheet", req.As<PosOrderParam>().sheetNo)));
        }

        /// <summary>查询调拨单 (PosOrderParam): the receipt (进货单) of that number, as SelectPoMaster; oResult the pi_master list.</summary>
        public string SelectPiMaster(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(SheetMasters("pi_master", req)));
        }

        /// <summary>查询调拨单身 (PosOrderParam.sheetNo): the receipt's lines.</summary>
        public string SelectPiDetail(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select * from pi_detail where softid=@softid and sheet_no=@sheet order by sheet_sort",
                "@softid", req.Softid, "@sheet", req.As<PosOrderParam>().sheetNo)));
        }

        /// <summary>查询调拨单身新 (PosOrderParam.voucher_no): the lines of every receipt made against that purchase order.</summary>
        public string SelectPiDetailNew(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select * from pi_detail where softid=@softid and voucher_no=@voucher order by sheet_no, sheet_sort",
                "@softid", req.Softid, "@voucher", req.As<PosOrderParam>().voucher_no)));
        }

        /// <summary>获取退厂明细 (PosOrderParam.voucher_no): the lines of every return made of that receipt.</summary>
        public string GetRODetail(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select * from ro_detail where softid=@softid and voucher_no=@voucher order by sheet_no, sheet_sort",
                "@softid", req.Softid, "@voucher", req.As<PosOrderParam>().voucher_no)));
        }

        /// <summary>
        /// 获取调拨单价和POImemo (InOutPriParam): the item's prices in the unit: org and real the real price of the
        /// supplier's newest receipt line of it (the item's purchase price when there is none), sale its sale price.
        /// oResult: the one InOutPriResult in a list.
        /// </summary>
        public string GetPIPri(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                InOutPriParam p = req.As<InOutPriParam>();
                DataTable item = Store.Query("select in_prc, sale_prc from bi_item where softid=@softid and item_id=@item", "@softid", req.Softid, "@item", p.itemId);
                object last = Store.Scalar("select d.real_prc from pi_detail d join pi_master m on m.softid=d.softid and m.sheet_no=d.sheet_no"
                    + " where d.softid=@softid and d.item_id=@item and m.sup_no=@sup and (@unit='' or d.unit_no=@unit) order by m.oper_date desc, m.sheet_no desc limit 1",
                    "@softid", req.Softid, "@item", p.itemId, "@sup", p.supNo ?? string.Empty, "@unit", p.unitNo ?? string.Empty);
                decimal? price = last != null ? Utils.ToDecimal(last) : item.Rows.Count > 0 ? Utils.ToDecimal(item.Rows[0]["in_prc"]) : (decimal?)null;
                decimal? sale = item.Rows.Count > 0 ? Utils.ToDecimal(item.Rows[0]["sale_prc"]) : (decimal?)null;
                return Done(new List<InOutPriResult> { new InOutPriResult { softid = req.Softid, supNo = p.supNo, itemId = p.itemId, unitNo = p.unitNo, orgPrc = price, realPrc = price, salePrc = sale } });
            });
        }

        /// <summary>
        /// 保存进货单 (PIInfo): the receipt is kept under a new sheet number (PI, branch, yyMMdd, a four-digit flow), not yet
        /// approved, with the store and supplier of the purchase order it was made against (voucher_no), which becomes part
        /// received (order_status 01). oResult: the sheet number.
        /// </summary>
        public string AddPI(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject info = JObject.Parse(req.Text);
                string voucher = info["Master"]?.Value<string>("voucher_no");
                DataTable order = Store.Query("select branch_no, sup_no, sup_name from po_master where softid=@softid and sheet_no=@voucher",
                    "@softid", req.Softid, "@voucher", voucher ?? string.Empty);
                if (order.Rows.Count > 0)
                    foreach (DataColumn c in order.Columns)
                        info["Master"][c.ColumnName] = Utils.ToStringEx(order.Rows[0][c]);
                string sheetNo = SaveSheet(req, info, "pi_master", "pi_detail", "PI");
                if (!string.IsNullOrWhiteSpace(voucher))
                    Store.Execute("update po_master set order_status='01' where softid=@softid and sheet_no=@voucher", "@softid", req.Softid, "@voucher", voucher);
                return Done(sheetNo);
            });
        }

        /// <summary>
        /// 保存退厂单 (roInfo): the return is kept under a new sheet number (RO, as AddPI), not yet approved, with the supplier
        /// of the receipt it returns from (voucher_no) where it names none; the receipt is marked returned from (ret_flag 1).
        /// oResult: the sheet number.
        /// </summary>
        public string AddRO(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject info = JObject.Parse(req.Text);
                string voucher = info["Master"]?.Value<string>("voucher_no");
                DataTable receipt = Store.Query("select sup_no, sup_name from pi_master where softid=@softid and sheet_no=@voucher",
                    "@softid", req.Softid, "@voucher", voucher ?? string.Empty);
                if (receipt.Rows.Count > 0 && string.IsNullOrWhiteSpace(info["Master"].Value<string>("sup_no")))
                    foreach (DataColumn c in receipt.Columns)
                        info["Master"][c.ColumnName] = Utils.ToStringEx(receipt.Rows[0][c]);
                string sheetNo = SaveSheet(req, info, "ro_master", "ro_detail", "RO");
                if (!string.IsNullOrWhiteSpace(voucher))
                    Store.Execute("update pi_master set ret_flag='1' where softid=@softid and sheet_no=@voucher", "@softid", req.Softid, "@voucher", voucher);
                return Done(sheetNo);
            });
        }

        /// <summary>The masters of a sheet table of that number, of the branch or its stores when given, with the branch's name.</summary>
        private static DataTable SheetMasters(string table, Request req)
        {
            PosOrderParam p = req.As<PosOrderParam>();
            return Store.Query("select m.*, b.branch_name from " + table + " m left join bi_branch b on b.softid=m.softid and b.branch_no=m.branch_no"
                + " where m.softid=@softid and m.sheet_no=@sheet and (@branch='' or substr(m.branch_no,1,length(@branch))=@branch)",
                "@softid", req.Softid, "@sheet", p.sheetNo ?? string.Empty, "@branch", p.branchNo ?? string.Empty);
        }

        /// <summary>
        /// Keeps a sheet the till sends (its Master and Details, with a new number of the prefix, the branch and the day,
        /// approve_flag 0, each line's voucher_no the master's when it has none); returns the number.
        /// </summary>
        private static string SaveSheet(Request req, JObject info, string masterTable, string detailTable, string prefix)
        {
            JObject master = info["Master"] as JObject;
            List<JObject> details = (info["Details"] as JArray ?? new JArray()).OfType<JObject>().ToList();
            if (master == null || details.Count == 0)
                throw new Refused("没有输入单据的明细内容！");
            lock (Charging)
            {
                string head = prefix + master.Value<string>("branch_no") + DateTime.Now.ToString("yyMMdd");
                int flow = Utils.ToIntEx(Store.Scalar("select max(cast(substr(sheet_no, length(@head) + 1) as int)) from " + masterTable
                    + " where softid=@softid and substr(sheet_no, 1, length(@head))=@head", "@head", head, "@softid", req.Softid)) + 1;
                string sheetNo = head + flow.ToString("0000");
                string voucher = master.Value<string>("voucher_no");
                foreach (JObject d in details.Where(d => string.IsNullOrWhiteSpace(d.Value<string>("voucher_no"))))
                    d["voucher_no"] = voucher;
                Store.Save(masterTable, new[] { master }, new { softid = req.Softid, sheet_no = sheetNo, approve_flag = "0" });
                Store.Save(detailTable, details, new { softid = req.Softid, sheet_no = sheetNo });
                return sheetNo;
            }
        }
    }
}
