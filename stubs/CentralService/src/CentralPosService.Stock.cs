// The central service's stock operations, as the Cloud tills (036 BizStock) and 031 Tools (021 BizStock and
// BizCheckData) ask them: the stock the back office keeps per branch (jxc_stock, and per colour and size for the
// clothing trade in jxc_stockmore), queried by item or by a search; also a till's settings kept for the other tills
// of its company (参数设置's 上传参数/下载参数) and the cashier's hand-in sheet of a shift (交班).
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
        /// 查询库存 (jxc_stockParam, 042 FrmStockQuery): the company's items matching sechKey by code, bar code or name
        /// (or, when item_id lists some, those items), with their stock at branch_no; stopped items (status other than
        /// '01') only with is_all, items without stock only with is_zeroStock.
        /// </summary>
        public string SelectStockNew2(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                jxc_stockParam p = req.As<jxc_stockParam>();
                string ids = string.Join(",", p.item_id ?? new List<string>());
                return Done(Store.Query("select i.item_id, i.item_name, i.unit_no, i.item_subno, i.item_barcode, i.item_size,"
                    + " cast(ifnull(s.stock_qty,0) as real) as stock_qty, cast(ifnull(i.sale_prc,0) as real) as sale_prc, i.sup_no"
                    + " from bi_item i left join jxc_stock s on s.softid=i.softid and s.branch_no=@branch and s.item_id=i.item_id"
                    + " where i.softid=@softid and (@all=1 or ifnull(i.item_status,'01')='01') and (@zero=1 or ifnull(s.stock_qty,0)<>0)"
                    + " and (case when @ids<>'' then instr(',' || @ids || ',', ',' || i.item_id || ',')>0 else @key='' or i.item_subno like '%' || @key || '%'"
                    + " or i.item_barcode like '%' || @key || '%' or i.item_name like '%' || @key || '%' end) order by i.item_id",
                    "@softid", req.Softid, "@branch", p.branch_no, "@all", p.is_all ? 1 : 0, "@zero", p.is_zeroStock ? 1 : 0,
                    "@ids", ids, "@key", p.sechKey ?? string.Empty));
            });
        }

        /// <summary>
        /// 服装库存查询 (jxc_stockmoreParam, 042 FrmClothStockQuery): the colour and size rows of branch_no's stock of the
        /// items matching search_key by code, bar code or name (every row with is_all).
        /// </summary>
        public string SelectStockFZNew(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject p = JObject.Parse(req.Text);
                return Done(StockMore(req, p.Value<string>("branch_no"), " and (@all=1 or i.item_subno like '%' || @key || '%'"
                    + " or i.item_barcode like '%' || @key || '%' or i.item_name like '%' || @key || '%')",
                    "@all", p.Value<bool>("is_all") ? 1 : 0, "@key", p.Value<string>("search_key") ?? string.Empty));
            });
        }

        /// <summary>
        /// 颜色尺码库存 (jxc_stockmoreParam, 031 FrmSelItemInfo): the colour and size rows of an item's stock at branch_no.
        /// </summary>
        public string SelectStockNowNumFZ(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject p = JObject.Parse(req.Text);
                return Done(StockMore(req, p.Value<string>("branch_no"), " and m.item_id=@item", "@item", p.Value<int>("item_id")));
            });
        }

        private static DataTable StockMore(Request req, string branch, string where, params object[] args)
        {
            return Store.Query("select m.softid, m.branch_no, m.item_id, i.item_name, i.item_subno, m.color_id, c.color_name, m.cm_id,"
                + " z.cm_name, b.colorcm_bar, cast(ifnull(m.stock_qty,0) as real) as stock_qty, cast(ifnull(i.sale_prc,0) as real) as sale_prc"
                + " from jxc_stockmore m join bi_item i on i.softid=m.softid and i.item_id=m.item_id"
                + " left join bi_color c on c.softid=m.softid and c.color_id=m.color_id left join bi_cm z on z.softid=m.softid and z.cm_id=m.cm_id"
                + " left join bi_itemcolorcm b on b.softid=m.softid and b.item_id=m.item_id and b.color_id=m.color_id and b.cm_id=m.cm_id"
                + " where m.softid=@softid and m.branch_no=@branch" + where + " order by m.item_id, m.color_id, m.cm_id",
                new object[] { "@softid", req.Softid, "@branch", branch }.Concat(args).ToArray());
        }

        /// <summary>
        /// 商品库存 (jxc_stockParam with the item's id in sechKey; 042 FrmSoreExchange, FrmItemDetail): oResult the
        /// item's stock at branch_no, 0 when the store holds none.
        /// </summary>
        public string SelectStockNum(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                jxc_stockParam p = req.As<jxc_stockParam>();
                return Done(Utils.ToDecimal(Store.Scalar("select stock_qty from jxc_stock where softid=@softid and branch_no=@branch and item_id=@item",
                    "@softid", req.Softid, "@branch", p.branch_no, "@item", Utils.ToIntEx(p.sechKey))));
            });
        }

        /// <summary>
        /// 颜色尺码商品库存 (jxc_stockmoreParam): oResult the item's stock at branch_no in that colour and size (a colour or
        /// size 0 or none: all of them).
        /// </summary>
        public string SelectStockNumFZ(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject p = JObject.Parse(req.Text);
                return Done(Utils.ToDecimal(Store.Scalar("select sum(stock_qty) from jxc_stockmore where softid=@softid and branch_no=@branch"
                    + " and item_id=@item and (@color=0 or color_id=@color) and (@cm=0 or cm_id=@cm)",
                    "@softid", req.Softid, "@branch", p.Value<string>("branch_no"), "@item", p.Value<int>("item_id"),
                    "@color", p.Value<int?>("color_id") ?? 0, "@cm", p.Value<int?>("cm_id") ?? 0)));
            });
        }

        /// <summary>
        /// 选择商品 with 库存大于0 (PosDownCheckParam, 031 FrmSelItemInfo): a page (iIndex from 1, iPage rows) of the
        /// company's items with stock above 0 at branchNo (in jxc_stockmore for TableName jxc_stockmore, else jxc_stock),
        /// of the class (typeChoice 0), brand (1) or supplier (2) clsNo, matching sechkey by bar code, code, spelling or
        /// name (whole with queryType, else in part), in 021's bi_item fields.
        /// </summary>
        public string GetSelItemInfo(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject p = JObject.Parse(req.Text);
                int size = p.Value<int?>("iPage") ?? 0;
                int page = Math.Max(p.Value<int?>("iIndex") ?? 1, 1);
                return Done(Store.Query("select i.item_id, i.cls_no, i.brand_no, i.item_subno, i.item_barcode, i.item_name, i.py_code, i.unit_no,"
                    + " i.maxunit_no, i.item_size, i.sup_no, i.item_status, i.big_barcode, i.item_area, i.item_memo, i.item_year, i.item_season,"
                    + " i.item_sex, cast(ifnull(i.unit_factor,0) as real) as unit_factor, cast(ifnull(i.in_prc,0) as real) as in_prc,"
                    + " cast(ifnull(i.sale_prc,0) as real) as sale_prc, cast(ifnull(i.vip_prc,0) as real) as vip_prc,"
                    + " cast(ifnull(i.vip_prc2,0) as real) as vip_prc2, cast(ifnull(i.vip_prc3,0) as real) as vip_prc3,"
                    + " cast(ifnull(i.big_inprc,0) as real) as big_inprc, cast(ifnull(i.big_saleprc,0) as real) as big_saleprc,"
                    + " cast(ifnull(i.big_vipprc,0) as real) as big_vipprc, cast(ifnull(i.big_vipprc2,0) as real) as big_vipprc2,"
                    + " cast(ifnull(i.big_vipprc3,0) as real) as big_vipprc3, ifnull(i.bar_qty,0) as bar_qty, ifnull(i.big_barqty,0) as big_barqty,"
                    + " cast(s.qty as real) as item_stock from bi_item i join (" + InStock(p) + ") s on s.item_id=i.item_id"
                    + SelWhere + " order by i.item_id limit @size offset @skip",
                    SelArgs(req, p).Concat(new object[] { "@size", size > 0 ? size : -1, "@skip", size > 0 ? (page - 1) * size : 0 }).ToArray()));
            });
        }

        /// <summary>The number of items GetSelItemInfo pages through.</summary>
        public string GetSelItemInfoQty(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject p = JObject.Parse(req.Text);
                return Done(Utils.ToIntEx(Store.Scalar("select count(*) from bi_item i join (" + InStock(p) + ") s on s.item_id=i.item_id" + SelWhere, SelArgs(req, p))));
            });
        }

        private static string InStock(JObject p)
        {
            return "select item_id, sum(stock_qty) as qty from " + (p.Value<string>("TableName") == "jxc_stockmore" ? "jxc_stockmore" : "jxc_stock")
                + " where softid=@softid and branch_no=@branch group by item_id having sum(stock_qty)>0";
        }

        private const string SelWhere = " where i.softid=@softid and (@cls='' or (case @type when 1 then i.brand_no=@cls when 2 then i.sup_no=@cls"
            + " else i.cls_no like @cls || '%' end)) and (@key='' or (case when @exact=1 then upper(i.item_barcode)=@key or upper(i.item_subno)=@key"
            + " or upper(i.py_code)=@key or upper(i.item_name)=@key else upper(i.item_barcode) like '%' || @key || '%' or upper(i.item_subno) like '%' || @key || '%'"
            + " or upper(i.py_code) like '%' || @key || '%' or upper(i.item_name) like '%' || @key || '%' end))";

        private static object[] SelArgs(Request req, JObject p)
        {
            string branch = p.Value<string>("branchNo");
            return new object[] { "@softid", req.Softid, "@branch", string.IsNullOrEmpty(branch) ? req.BranchNo : branch,
                "@cls", p.Value<string>("clsNo") ?? string.Empty, "@type", p.Value<int?>("typeChoice") ?? 0,
                "@key", (p.Value<string>("sechkey") ?? string.Empty).ToUpper(), "@exact", p.Value<bool>("queryType") ? 1 : 0 };
        }

        /// <summary>
        /// 取盘点数据, clothing (PosDownCheckParam, 021 BizCheckData.GetCheckDataFZ): DownCheckData's page, a row for each
        /// colour and size of the items the company holds them for (bi_itemcolorcm), with its stock at the branch.
        /// </summary>
        public string DownCheckDataFZ(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject p = JObject.Parse(req.Text);
                int size = p.Value<int?>("iPage") ?? 0;
                int page = Math.Max(p.Value<int?>("iIndex") ?? 1, 1);
                return Done(Store.Query("select i.softid as softId, i.item_id as itemId, i.item_name as itemName, i.item_subno as subNo,"
                    + " ifnull(b.colorcm_bar,i.item_barcode) as barcode, i.item_size as size, i.unit_no as unit, cast(ifnull(s.stock_qty,0) as real) as stock,"
                    + " cast(ifnull(i.in_prc,0) as real) as inPrice, cast(ifnull(i.sale_prc,0) as real) as salePice, i.cls_no as clsNo,"
                    + " b.color_id, c.color_name, b.cm_id, z.cm_name, b.colorcm_bar"
                    + " from bi_item i join bi_itemcolorcm b on b.softid=i.softid and b.item_id=i.item_id"
                    + " left join bi_color c on c.softid=b.softid and c.color_id=b.color_id left join bi_cm z on z.softid=b.softid and z.cm_id=b.cm_id"
                    + " left join jxc_stockmore s on s.softid=b.softid and s.branch_no=@branch and s.item_id=b.item_id and s.color_id=b.color_id and s.cm_id=b.cm_id"
                    + CheckWhere + " order by i.item_id, b.color_id, b.cm_id limit @size offset @skip",
                    CheckArgs(req, p).Concat(new object[] { "@size", size > 0 ? size : -1, "@skip", size > 0 ? (page - 1) * size : 0 }).ToArray()));
            });
        }

        /// <summary>盘点商品总数, clothing: the number of rows DownCheckDataFZ pages through.</summary>
        public string DownCheckDataFZQty(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject p = JObject.Parse(req.Text);
                return Done(Utils.ToIntEx(Store.Scalar("select count(*) from bi_item i join bi_itemcolorcm b on b.softid=i.softid and b.item_id=i.item_id"
                    + CheckWhere, CheckArgs(req, p))));
            });
        }

        /// <summary>
        /// 上传参数 (pos_setupbakParam, 042 FrmSetupNew): the till's settings (its Config.xml, compressed), replacing
        /// what the same till of the branch uploaded before.
        /// </summary>
        public string UploadSetup(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Save("pos_setupbak", new[] { JObject.Parse(req.Text) },
                new { softid = req.Softid, up_date = DateTime.Now.ToString(JsonHelp.TimeFormat) })));
        }

        /// <summary>
        /// 下载参数 (pos_setupbakParam, 042 FrmSelParamJH): the settings each till of the branch has uploaded, with the
        /// till's name (sys_jh), for the cashier to pick one.
        /// </summary>
        public string DownloadSetup(string json, string md5, string key)
        {
            return Serve(json, md5, key, req => Done(Store.Query("select b.softid, b.branch_no, b.jh_no, b.setup_txt, j.jh_name from pos_setupbak b"
                + " left join sys_jh j on j.softid=b.softid and j.branch_no=b.branch_no and j.jh_no=b.jh_no"
                + " where b.softid=@softid and b.branch_no=@branch order by b.jh_no",
                "@softid", req.Softid, "@branch", req.As<pos_setupbakParam>().branch_no)));
        }

        /// <summary>
        /// 营业员交款单 (pos_deal_fund, 036 BizDeal.ChangeDeal at a blind-count 交班): the sheet and its lines, under a
        /// sheet number the service gives (JK, the branch, yyMMdd and a four-digit flow); oResult the number.
        /// </summary>
        public string CashierPayout(string json, string md5, string key)
        {
            return Serve(json, md5, key, req =>
            {
                JObject fund = JObject.Parse(req.Text);
                JObject master = fund["master"] as JObject;
                List<JObject> lines = (fund["detail"] as JArray ?? new JArray()).OfType<JObject>().ToList();
                if (master == null || lines.Count == 0)
                    throw new Refused("没有交款数据");
                lock (Store)
                {
                    string prefix = "JK" + master.Value<string>("branch_no") + DateTime.Now.ToString("yyMMdd");
                    int flow = Utils.ToIntEx(Store.Scalar("select max(cast(substr(sheet_no, length(@prefix) + 1) as int)) from pos_deal_fundmaster"
                        + " where softid=@softid and substr(sheet_no, 1, length(@prefix))=@prefix", "@prefix", prefix, "@softid", req.Softid)) + 1;
                    var sheet = new { softid = req.Softid, sheet_no = prefix + flow.ToString("0000") };
                    Store.Save("pos_deal_fundmaster", new[] { master }, new { sheet.softid, sheet.sheet_no, oper_date = DateTime.Now.ToString(JsonHelp.TimeFormat) });
                    Store.Save("pos_deal_funddetail", lines, sheet);
                    return Done(sheet.sheet_no);
                }
            });
        }
    }
}
