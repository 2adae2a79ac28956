// The central service's look-ups of the sales the tills uploaded (pos_master, pos_detail, pos_pay): 销售查询's 在线查询
// (064 FrmNewSaleQuery, 055's, and the returns of an online sale, through 036 BizSale), the returns uploaded of a sale (its
// 已退货 check), a till's last sale (075 FrmMore's
// 重打上单), one sheet's master (042 FrmVipStorInsNew), the day's last held-order number (036 BizCommon) and the
// takings by pay way (日报打印, 042 FrmDayReport); and the held sales (sheet type 21) that 064's 远程挂单 uploads, which
// are no sale: 取单 lists and details them and deletes the one taken back (036 BizSale).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public partial class CentralPosService
    {
        /// <summary>
        /// 销售单查询 (SaleMasterParam): the company's uploaded sales of the sheet number when given, of the branch (a
        /// sale's branch beginning with it), type, operator, till and time span given, a page of them, newest first;
        /// oResult the pos_master list.
        /// </summary>
        public string GetSaleMasterLst(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                SaleMasterParam p = req.As<SaleMasterParam>();
                DateTime start = Time(p.startTime) ?? DateTime.MinValue, end = Time(p.endTime) ?? DateTime.MaxValue;
                JArray sales = JArray.FromObject(Store.Query("select " + Fields("pos_master") + " from pos_master where softid=@softid and (@sheet='' or sheet_no=@sheet)"
                    + " and (@branch='' or substr(branch_no,1,length(@branch))=@branch) and (@type='' or sheet_type=@type) and (@oper='' or oper_id=@oper)"
                    + " and (@jh='' or jh_no=@jh)" + NoHold + " order by sheet_no desc", "@softid", req.Softid, "@sheet", p.sheetNo ?? string.Empty, "@branch", p.branchNo ?? string.Empty,
                    "@type", p.sheet_type ?? string.Empty, "@oper", p.oper_id ?? string.Empty, "@jh", p.jh_no ?? string.Empty));
                IEnumerable<JToken> inSpan = sales.Where(m => { DateTime? t = Time(m.Value<string>("oper_date")); return t == null || (t >= start && t <= end); })
                    .OrderByDescending(m => Time(m.Value<string>("oper_date")));
                return Done(p.iPageSize > 0 ? inSpan.Skip((Math.Max(p.iIndexPage, 1) - 1) * p.iPageSize).Take(p.iPageSize).ToList() : inSpan.ToList());
            });
        }

        /// <summary>销售单明细 (SaleMasterParam.sheetNo): the uploaded sale's lines.</summary>
        public string GetSaleDetailLst(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select " + Fields("pos_detail") + " from pos_detail where softid=@softid and sheet_no=@sheet order by sheet_sort",
                "@softid", req.Softid, "@sheet", req.As<SaleMasterParam>().sheetNo)));
        }

        /// <summary>销售付款明细 (SaleMasterParam.sheetNo): the uploaded sale's pays.</summary>
        public string GetSalePayLst(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select " + Fields("pos_pay") + " from pos_pay where softid=@softid and sheet_no=@sheet order by sheet_sort",
                "@softid", req.Softid, "@sheet", req.As<SaleMasterParam>().sheetNo)));
        }

        /// <summary>
        /// 退货单 of a sale (SaleMasterParam.sheetNo; 036 BizSale.GetIsRetSheet): the company's uploaded returns (sheet_type 31)
        /// whose original sale (org_sheet) is that sheet, from any till; oResult the pos_master list.
        /// </summary>
        public string GetRetMasterList(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select " + Fields("pos_master") + " from pos_master where softid=@softid and sheet_type='31' and org_sheet=@sheet",
                "@softid", req.Softid, "@sheet", req.As<SaleMasterParam>().sheetNo)));
        }

        /// <summary>
        /// 获取某个流水号的SaleMaster表信息, by what is asked: a SaleMasterParam with a sheet number that uploaded sale's
        /// master (null when the store lacks it); one with a till (jh_no) and no sheet number the newest uploaded sale of
        /// the branch's till; a pos_masterParam (branch_no) the branch's highest held-order number (org_sheet, yyyyMMdd, till,
        /// branch and a five-digit flow) of each day, as pos_master rows with oper_date the day (yyyyMMdd).
        /// </summary>
        public string GetLastSaleMaster(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject ask = JObject.Parse(req.Text);
                if (ask.Property("branch_no") != null)
                    return Done(Store.Query("select substr(org_sheet,1,8) as oper_date, org_sheet, max(cast(substr(org_sheet,-5) as int)) as flow from pos_master"
                        + " where softid=@softid and substr(branch_no,1,length(@branch))=@branch and length(org_sheet)>=13 and substr(org_sheet,1,8) not glob '*[^0-9]*'"
                        + " group by substr(org_sheet,1,8) order by oper_date desc", "@softid", req.Softid, "@branch", ask.Value<string>("branch_no")));
                SaleMasterParam p = ask.ToObject<SaleMasterParam>();
                DataTable master = string.IsNullOrWhiteSpace(p.sheetNo)
                    ? Store.Query("select " + Fields("pos_master") + " from pos_master where softid=@softid and substr(branch_no,1,length(@branch))=@branch and jh_no=@jh" + NoHold + " order by sheet_no desc limit 1",
                        "@softid", req.Softid, "@branch", p.branchNo, "@jh", p.jh_no)
                    : Store.Query("select " + Fields("pos_master") + " from pos_master where softid=@softid and sheet_no=@sheet", "@softid", req.Softid, "@sheet", p.sheetNo);
                return Done(master.Rows.Count == 0 ? null : JArray.FromObject(master)[0]);
            });
        }

        /// <summary>
        /// 线下获取缴款单数据 (rpt_dayPayParam): the pays of the sales uploaded in the time span (of the branches given, a
        /// sale's branch beginning with one of them; all when none), summed by branch, till, operator and pay way, each with
        /// the span of those sales, as deal type 01 (销售), under the branch given that it begins with (branch_jg); oResult the
        /// rpt_dayPayResult list. A sale's time is read as the till wrote it (its own date format), so the span is compared
        /// as times, not as text.
        /// </summary>
        public string GetDayPay(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                rpt_dayPayParam p = req.As<rpt_dayPayParam>();
                List<string> branches = p.branchs ?? new List<string>();
                DateTime start = Time(p.start_date) ?? DateTime.MinValue, end = Time(p.end_date) ?? DateTime.MaxValue;
                var pays = Store.Query("select m.branch_no, b.branch_name, m.jh_no, m.oper_id, o.oper_name, cast(m.oper_date as text) as oper_date, p.pay_way, i.pay_name, p.pay_amt"
                    + " from pos_pay p join pos_master m on m.softid=p.softid and m.sheet_no=p.sheet_no"
                    + " left join bi_branch b on b.softid=m.softid and b.branch_no=substr(m.branch_no,1,4) left join sys_oper o on o.softid=m.softid and o.oper_id=m.oper_id"
                    + " left join bi_payinfo i on i.softid=p.softid and i.pay_way=p.pay_way where p.softid=@softid", "@softid", req.Softid).Rows.Cast<DataRow>()
                    .Select(r => new { row = r, time = Time(r["oper_date"].ToStringEx()) })
                    .Where(x => x.time >= start && x.time <= end && (branches.Count == 0 || branches.Any(b => x.row["branch_no"].ToStringEx().StartsWith(b))));
                return Done(pays.GroupBy(x => new { branch = x.row["branch_no"].ToStringEx(), jh = x.row["jh_no"].ToStringEx(), oper = x.row["oper_id"].ToStringEx(), way = x.row["pay_way"].ToStringEx() })
                    .OrderBy(g => g.Key.branch).ThenBy(g => g.Key.jh).ThenBy(g => g.Key.oper).ThenBy(g => g.Key.way)
                    .Select(g => new rpt_dayPayResult
                    {
                        softid = req.Softid, branch_jg = branches.FirstOrDefault(b => g.Key.branch.StartsWith(b)) ?? g.Key.branch, branch_name = g.First().row["branch_name"].ToStringEx(), jh_no = g.Key.jh, oper_id = g.Key.oper,
                        oper_name = g.First().row["oper_name"].ToStringEx(), start_date = g.Min(x => x.time), end_date = g.Max(x => x.time), deal_type = "01", deal_name = "销售",
                        pay_way = g.Key.way, pay_name = g.First().row["pay_name"].ToStringEx(), pay_amt = g.Sum(x => Utils.ToDecimal(x.row["pay_amt"]))
                    }).ToList());
            });
        }

        /// <summary>获取挂单列表 (SaleMasterParam): the held sales of the branch (a hold's branch beginning with it), newest first.</summary>
        public string GetGuaDanMasterList(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select " + Fields("pos_master") + " from pos_master where softid=@softid and sheet_type='21'"
                + " and substr(branch_no,1,length(@branch))=@branch order by oper_date desc", "@softid", req.Softid, "@branch", req.As<SaleMasterParam>().branchNo ?? string.Empty)));
        }

        /// <summary>获取挂单详情 (SaleMasterParam.sheetNo): the held sale's lines.</summary>
        public string GetGuaDanDetailLst(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select " + Fields("pos_detail") + " from pos_detail where softid=@softid and sheet_no=@sheet and sheet_no in"
                + " (select sheet_no from pos_master where softid=@softid and sheet_type='21') order by sheet_sort", "@softid", req.Softid, "@sheet", req.As<SaleMasterParam>().sheetNo)));
        }

        /// <summary>删除挂单 (pos_masterParam.sheet_no): the held sale taken back, with its lines.</summary>
        public string DelGuaDan(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Execute("delete from pos_detail where softid=@softid and sheet_no in (select sheet_no from pos_master"
                + " where softid=@softid and sheet_no=@sheet and sheet_type='21'); delete from pos_master where softid=@softid and sheet_no=@sheet and sheet_type='21'",
                "@softid", req.Softid, "@sheet", req.As<pos_masterParam>().sheet_no)));
        }

        /// <summary>The held sales (sheet type 21) left out of the sale look-ups.</summary>
        private const string NoHold = " and ifnull(sheet_type,'')<>'21'";

        /// <summary>
        /// The columns of an uploaded-sale table to select, its times as the till wrote them (text in the till's own date
        /// format, which the store's reader would not take as a time).
        /// </summary>
        private static string Fields(string table)
        {
            return string.Join(",", Store.Columns(table).Select(c => c == "oper_date" ? "cast(oper_date as text) as oper_date" : c));
        }

        /// <summary>A time as a till writes it (its culture's format or the invariant one), or null.</summary>
        private static DateTime? Time(string text)
        {
            DateTime time;
            return DateTime.TryParse(text, out time) || DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : (DateTime?)null;
        }
    }
}
