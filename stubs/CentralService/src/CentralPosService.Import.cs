// The central import service (039 ImportSvr.IImService, which 039 BizImport calls at the ImService address): sale
// lines from another system (kc_importParam) are kept (ImportData), then made into sales of a branch and till
// (CreatePosData): one sale per imported sheet number, its lines as the sale's lines, paid in full by the pay way
// given, kept with the uploaded sales.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MILELOR.Import.Model;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public partial class CentralPosService
    {
        /// <summary>导入数据: oResult the lines kept.</summary>
        public string ImportData(string json, string md5, string Key)
        {
            return Serve(json, md5, Key, req =>
            {
                List<JObject> lines = JArray.Parse(req.Text).OfType<JObject>().ToList();
                if (lines.Count == 0 || lines.Any(l => string.IsNullOrWhiteSpace(l.Value<string>("sheet_no"))))
                    throw new Refused("导入数据为空或缺少单号");
                return Done(Store.Save("kc_import", lines, new { softid = req.Softid }));
            });
        }

        /// <summary>
        /// 生成销售单 (pos_importParam): the company's imported lines of the branch (v_branchjg; all when empty) become
        /// sales of branch v_branchno, till v_jh, operator v_oper and shift v_dealno, paid by v_pay; the lines are then
        /// used up. oResult the sales made.
        /// </summary>
        public string CreatePosData(string json, string md5, string Key)
        {
            return Serve(json, md5, Key, req =>
            {
                pos_importParam p = req.As<pos_importParam>();
                DataTable lines = Store.Query("select * from kc_import where softid=@softid and (ifnull(@branch,'')='' or branch_jg=@branch)"
                    + " order by sheet_no", "@softid", req.Softid, "@branch", p.v_branchjg);
                if (lines.Rows.Count == 0)
                    throw new Refused("没有可生成销售单的导入数据");
                var sheets = lines.Rows.Cast<DataRow>().GroupBy(r => r["sheet_no"].ToStringEx()).ToList();
                var sale = new { softid = req.Softid, branch_no = p.v_branchno, jh_no = p.v_jh, oper_id = p.v_oper, deal_no = p.v_dealno };
                foreach (var sheet in sheets)
                {
                    string operDate = sheet.First()["pay_date"].ToStringEx();
                    decimal orgAmt = sheet.Sum(r => Utils.ToDecimal(r["org_amt"]));
                    decimal realAmt = sheet.Sum(r => Utils.ToDecimal(r["new_amt"]));
                    Store.Save("pos_master", new[] { JObject.FromObject(new { sheet_no = sheet.Key, sheet_type = "11", oper_date = operDate,
                        org_amt = orgAmt, real_amt = realAmt, pay_amt = realAmt, ret_flag = "0", pos_frm = "import" }) }, sale);
                    Store.Save("pos_detail", sheet.Select((r, i) => JObject.FromObject(new { sheet_no = sheet.Key, sheet_sort = i + 1,
                        oper_date = operDate, item_id = Utils.ToIntEx(r["item_id"]), item_subno = r["sku"].ToStringEx(), item_name = r["item_name"].ToStringEx(),
                        unit_no = r["unit_no"].ToStringEx(), item_size = r["item_size"].ToStringEx(), sell_way = "A", sub_qty = Utils.ToDecimal(r["qty"]),
                        org_amt = Utils.ToDecimal(r["org_amt"]), real_prc = Utils.ToDecimal(r["zk_prc"]), real_amt = Utils.ToDecimal(r["new_amt"]),
                        vip_integral = Utils.ToDecimal(r["vip_integral"]), sale_man = r["sale_man"].ToStringEx() })), sale);
                    Store.Save("pos_pay", new[] { JObject.FromObject(new { sheet_no = sheet.Key, sheet_sort = 1, oper_date = operDate,
                        pay_way = p.v_pay, pay_amt = realAmt }) }, new { softid = req.Softid });
                }
                Store.Execute("delete from kc_import where softid=@softid and (ifnull(@branch,'')='' or branch_jg=@branch)",
                    "@softid", req.Softid, "@branch", p.v_branchjg);
                return Done(sheets.Count);
            });
        }
    }
}
