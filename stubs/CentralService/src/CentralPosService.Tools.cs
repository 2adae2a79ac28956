// The central service's operations for 009 Printer (kitchen print formats and kitchen styles, 010 BizCookroomManage)
// and 031 Tools (021 BizCheckData's stock-take: the items and stock it starts from, the counts it sends back; 021
// BizNewPrintDownUp's label and print templates), kept in the store under the caller's company.
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;

namespace CentralService
{
    public partial class CentralPosService
    {
        /// <summary>
        /// 上传厨打格式 (bi_printinfoParam): the columns sent (009's style screen sends the layout and the line length) go
        /// into the company's format, whose other columns (its name, paper type) stay; terminals then download it with
        /// bi_printinfo.
        /// </summary>
        public string SavePrintFormat(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Save("bi_printinfo", new[] { JObject.Parse(req.Text) }, new { softid = req.Softid }, true)));
        }

        /// <summary>上传厨房打印设置 (bi_cookroomParam); terminals then download it with bi_cookroom.</summary>
        public string SaveKitchenStyle(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Save("bi_cookroom", new[] { JObject.Parse(req.Text) },
                new { softid = req.Softid, last_date = DateTime.Now.ToString(JsonHelp.TimeFormat) })));
        }

        /// <summary>
        /// 取盘点数据 (PosDownCheckParam): a page (iIndex from 1, iPage rows; all when iPage is 0) of the company's items
        /// of the class (clsNo; "", "%" or "*" all) matching sechkey by code, bar code or name, with the branch's stock,
        /// in 021's CheckDown fields (the stock and price columns declared decimal, as SQLite would otherwise type each
        /// from its first row's value).
        /// </summary>
        public string DownCheckData(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject p = JObject.Parse(req.Text);
                int size = p.Value<int?>("iPage") ?? 0;
                int page = Math.Max(p.Value<int?>("iIndex") ?? 1, 1);
                return Done(Store.Query("TYPES ,,,,,,,decimal,decimal,decimal,,,,decimal,decimal,decimal;"
                    + " select i.softid as softId, i.item_id as itemId, i.item_name as itemName, i.item_subno as subNo,"
                    + " i.item_barcode as barcode, i.item_size as size, i.unit_no as unit, ifnull(s.stock_qty,0) as stock,"
                    + " ifnull(i.in_prc,0) as inPrice, ifnull(i.sale_prc,0) as salePice, i.cls_no as clsNo, i.big_barcode as bigBarcode,"
                    + " i.maxunit_no as bigUnitNo, ifnull(i.unit_factor,0) as unitFactor, ifnull(i.big_inprc,0) as bigInPrice,"
                    + " ifnull(i.big_saleprc,0) as bigSalePrice"
                    + " from bi_item i left join jxc_stock s on s.softid=i.softid and s.item_id=i.item_id and s.branch_no=@branch"
                    + CheckWhere + " order by i.item_id limit @size offset @skip",
                    CheckArgs(req, p).Concat(new object[] { "@size", size > 0 ? size : -1, "@skip", size > 0 ? (page - 1) * size : 0 }).ToArray()));
            });
        }

        /// <summary>盘点商品总数: the number of items DownCheckData pages through.</summary>
        public string DownCheckDataQty(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject p = JObject.Parse(req.Text);
                return Done(Utils.ToIntEx(Store.Scalar("select count(*) from bi_item i" + CheckWhere, CheckArgs(req, p))));
            });
        }

        private const string CheckWhere = " where i.softid=@softid and (@cls='' or i.cls_no like @cls || '%')"
            + " and (@key='' or i.item_subno like '%' || @key || '%' or i.item_barcode like '%' || @key || '%' or i.item_name like '%' || @key || '%')";

        private static object[] CheckArgs(Request req, JObject p)
        {
            string cls = p.Value<string>("clsNo") ?? string.Empty;
            string branch = p.Value<string>("branchNo");
            return new object[] { "@softid", req.Softid, "@branch", string.IsNullOrEmpty(branch) ? req.BranchNo : branch,
                "@cls", cls == "%" || cls == "*" ? string.Empty : cls, "@key", p.Value<string>("sechkey") ?? string.Empty };
        }

        /// <summary>盘点数据回传 (CheckUpParam list): the counts of a stock-take batch; oResult the lines kept.</summary>
        public string UpCheckData(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                List<JObject> lines = JArray.Parse(req.Text).OfType<JObject>().ToList();
                if (lines.Count == 0)
                    throw new Refused("没有盘点数据");
                return Done(Store.Save("pos_checkdata", lines, new { softid = req.Softid }));
            });
        }

        /// <summary>上传打印模板 (sys_posprint_file list): each replaces the company's template of its type and id.</summary>
        public string LabNewPrintUp(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Save("sys_posprint_file", JArray.Parse(req.Text).OfType<JObject>(), new { softid = req.Softid })));
        }

        public string UploadPrintModeToServer(string json, string md5, string key)
        {
            return LabNewPrintUp(json, md5, key);
        }

        /// <summary>查询打印模板 (LabNewPrintParam): the company's templates of model_type (all types when none).</summary>
        public string LabNewPrintQuery(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select * from sys_posprint_file where softid=@softid"
                + " and (ifnull(@type,'')='' or mode_type=@type) order by mode_type,mode_id",
                "@softid", req.Softid, "@type", JObject.Parse(req.Text).Value<string>("model_type"))));
        }

        public string DownloadPrintModeToServer(string json, string md5, string key)
        {
            return LabNewPrintQuery(json, md5, key);
        }

        /// <summary>删除打印模板 (sys_posprint_file list): the company's templates of those types and ids.</summary>
        public string LabNewPrintDel(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(JArray.Parse(req.Text).OfType<JObject>().Sum(t =>
                Store.Execute("delete from sys_posprint_file where softid=@softid and mode_type=@type and mode_id=@id",
                    "@softid", req.Softid, "@type", t.Value<string>("mode_type"), "@id", t.Value<string>("mode_id")))));
        }
    }
}
