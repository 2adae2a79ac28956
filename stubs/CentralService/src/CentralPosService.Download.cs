// The central service's downloads (IsDownData, DownLoadDataPage), as 044 BizDownData reads them: the terminal sends its
// download tables with the change number it holds for each (its cm_trans); the answer is a zip of data.txt (the list
// of table pages, DwTabDataInfo) and one JSON file of rows per page ("{table}-{page}.txt", "{table}0-{page}.txt" for
// the tables shared by all companies, softid 0), 1000 rows a page, as the Food server's BLFile writes them.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public partial class CentralPosService
    {
        private const int PageRows = 1000;

        /// <summary>
        /// 是否需要下载: bResult true when a table of the terminal's (or of the standard list it lacks) has rows above
        /// the change number the terminal holds.
        /// </summary>
        public string IsDownData(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                List<JObject> missing;
                bool any = Plan(req, out missing).Count > 0 || missing.Count > 0;
                return new Result { bResult = any, errMsg = any ? string.Empty : "没有需要下载的数据" };
            });
        }

        /// <summary>
        /// 下载数据: the rows above the terminal's change number of each of its tables, and first the rows of the
        /// standard download list (cm_trans) that its list lacks, for the terminal's company and branch, so that its
        /// cm_trans then records what it has (044 TransCommon moves down_flag on after each table). errMsg carries the
        /// package's name, bData the zip and sMd5 its MD5; with nothing to send bData is null.
        /// </summary>
        public string DownLoadDataPage(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                List<JObject> missing;
                List<DownTabParam> tables = Plan(req, out missing);
                string fileKey = req.Softid + req.OperId + DateTime.Now.ToFileTimeUtc();
                string dir = Path.Combine(Path.GetTempPath(), "CentralService", fileKey);
                Directory.CreateDirectory(dir);
                try
                {
                    List<DwTabDataInfo> pages = new List<DwTabDataInfo>();
                    if (missing.Count > 0)
                    {
                        File.WriteAllText(Path.Combine(dir, "cm_trans-0.txt"), JsonHelp.ToJson(missing));
                        pages.Add(new DwTabDataInfo { softid = req.Softid, sTablename = "cm_trans", iRecordCount = missing.Count, iPage = 1 });
                    }
                    foreach (DownTabParam table in tables)
                    {
                        pages.AddRange(WritePages(dir, table, SoftidOf(req, table)));
                    }
                    if (pages.Count == 0)
                        return new DownDataReult { boolReturn = true, errMsg = fileKey };
                    File.WriteAllText(Path.Combine(dir, "data.txt"), JsonHelp.ToJson(pages));
                    string zip = dir + ".zip";
                    Zip.CompressDirectory(dir, zip, null, null);
                    byte[] data = File.ReadAllBytes(zip);
                    File.Delete(zip);
                    return new DownDataReult { boolReturn = true, bData = data, sMd5 = HashEncode.GetMD5(data), errMsg = fileKey };
                }
                finally
                {
                    Directory.Delete(dir, true);
                }
            });
        }

        /// <summary>
        /// The terminal's tables that have rows to send (a table of the standard list it lacks counts from change -1),
        /// and, in missing, the cm_trans rows of the standard list (softid -1, and the company's own) that it lacks.
        /// Pictures and media (bi_pic, add_meta) go by another download and are left out, as the terminal leaves them
        /// out of its list.
        /// </summary>
        private static List<DownTabParam> Plan(Request req, out List<JObject> missing)
        {
            List<DownTabParam> tables = req.As<List<DownTabParam>>() ?? new List<DownTabParam>();
            missing = new List<JObject>();
            DataTable standard = Store.Query("select table_id,IsBranch,can_up,can_down from cm_trans where (softid=-1 or softid=@softid)"
                + " and can_down=1 and table_id not in ('bi_pic','add_meta')", "@softid", req.Softid);
            foreach (DataRow row in standard.Rows)
            {
                string table = row["table_id"].ToStringEx();
                if (tables.Any(t => t.sTablename == table)) continue;
                tables.Add(new DownTabParam { sTablename = table, iLocalChange = -1, iIsBranch = Utils.ToIntEx(row["IsBranch"]) });
                missing.Add(JObject.FromObject(new
                {
                    softid = req.Softid, branch_no = req.BranchNo, table_id = table, IsBranch = Utils.ToIntEx(row["IsBranch"]),
                    up_flag = 0, down_flag = -1, can_up = Utils.ToIntEx(row["can_up"]), can_down = 1
                }));
            }
            return tables.Where(t => MaxChange(t, SoftidOf(req, t)) > t.iLocalChange).ToList();
        }

        /// <summary>The rows of a table shared by all companies (sWhere "0") are those of softid 0.</summary>
        private static int SoftidOf(Request req, DownTabParam table)
        {
            return table.sWhere == "0" ? 0 : req.Softid;
        }

        /// <summary>
        /// The table's highest change number for the company; -1 when the store keeps no such table with change numbers
        /// (the name comes from the request, so only a table of the store's own is ever read).
        /// </summary>
        private static int MaxChange(DownTabParam table, int softid)
        {
            List<string> columns = Store.Columns(table.sTablename);
            if (columns == null || !columns.Contains("last_change") || !columns.Contains("softid")) return -1;
            object max = Store.Scalar("select max(last_change) from " + table.sTablename + " where softid=@softid", "@softid", softid);
            return max == null ? -1 : Utils.ToIntEx(max);
        }

        private static List<DwTabDataInfo> WritePages(string dir, DownTabParam table, int softid)
        {
            List<DwTabDataInfo> pages = new List<DwTabDataInfo>();
            int max = MaxChange(table, softid);
            string where = " where softid=@softid and last_change>@local and last_change<=@max";
            int count = Utils.ToIntEx(Store.Scalar("select count(*) from " + table.sTablename + where,
                "@softid", softid, "@local", table.iLocalChange, "@max", max));
            int pageCount = (count + PageRows - 1) / PageRows;
            for (int page = 0; page < pageCount; page++)
            {
                DataTable rows = Store.Query("select * from " + table.sTablename + where + " order by last_change limit @rows offset @skip",
                    "@softid", softid, "@local", table.iLocalChange, "@max", max, "@rows", PageRows, "@skip", page * PageRows);
                string name = softid == 0 ? "{0}0-{1}.txt" : "{0}-{1}.txt";
                File.WriteAllText(Path.Combine(dir, string.Format(name, table.sTablename, page)), JsonHelp.ToJson(rows));
                pages.Add(new DwTabDataInfo
                {
                    softid = softid, sTablename = table.sTablename, iLocalChange = table.iLocalChange, iMaxChange = max,
                    iRecordCount = rows.Rows.Count, iTabIndex = page, iPage = pageCount
                });
            }
            return pages;
        }
    }
}
