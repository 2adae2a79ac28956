/*
 * Loads one tenant's base data for a point-of-sale terminal from a local SQLite database into the
 * static CookiesData holder. LoadCookies opens one DbHelperSQLite helper, runs a series of select
 * statements filtered by softid and branch number, and passes each DataTable to a matching ToModel
 * mapper that turns rows into typed model lists. The branch membership flag is computed first and
 * read by later steps: it narrows the class query and decides whether distribution prices are
 * loaded. Classes and suppliers are read before items so the item mapper can copy their names into
 * each item.
 */
using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.DBUtility;
using System.Text;
using Newtonsoft.Json;
using MILELOR.Utility;
using System.Data;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// Holds no state of its own; every result of LoadCookies is written into CookiesData fields,
    /// one assignment per query, in the order the queries run.
    /// </summary>
    public static class DalCookies
    {

        /// <summary>
        /// 加载基本资料
        /// </summary>
        public static void LoadCookies(int softid, string branchNo)
        {
            // One StringBuilder per query: each step replaces sql with a new instance before
            // appending, so text from an earlier query never leaks into the next one.
            var sql = new StringBuilder();//读数据库
            // Doubles each single quote so the branch number can sit inside the '...' literals
            // below; for example O'K becomes O''K. A null branch number stays null, and
            // AppendFormat writes a null argument as an empty string, so the filters become
            // branch_no=''.
            var safeBranchNo = SqlEscape(branchNo);
            try
            {
                DataTable dt = null;
                // All queries share this single helper, which is disposed when the block ends,
                // whether it completes or throws.
                using (var db = new DbHelperSQLite(DbOperate.PosBasicData))
                {

                    sql = new StringBuilder();
                    // Counts rows linking this softid to the branch, never counting branch 0000.
                    // For example, branchNo "0000" always gives a count of 0, so Isbranch is false
                    // and every branch-specific filter below is skipped.
                    sql.AppendFormat("select count(1) from sys_branchdata where softid={0} and branch_no='{1}' and branch_no<>'0000'", softid, safeBranchNo);
                    // Isbranch must be set before the class query and the distribution price step,
                    // because both read it later in this same method.
                    CookiesData.Isbranch = Utils.ToIntEx(db.GetSingle(sql.ToString())) >= 1;

                    // The color and size table is loaded only for this trade type. For any other
                    // trade, ItemColorCmLst is not assigned in this call and keeps whatever value
                    // it already had.
                    if (SysPara.Trade == PosTrade.NonperishableIndustry)
                    {
                        sql = new StringBuilder();
                        // The left joins keep combinations whose color or cm row is missing. The
                        // ifnull calls give those rows fallback numbers and names in place of
                        // nulls, so the mapper always receives text in these four columns.
                        sql.Append("select a.softid,a.item_id,a.color_id,a.cm_id,a.colorcm_bar,ifnull(b.color_no,'000') color_no,ifnull(b.color_name,'不定') color_name,ifnull(c.cm_no,'000') cm_no,ifnull(c.cm_name,'无') cm_name ");
                        sql.Append(" from bi_itemcolorcm a left join bi_color b  on a.softid=b.softid  and a.color_id=b.color_id ");
                        sql.Append(" left join bi_cm c on a.softid=c.softid  and a.cm_id=c.cm_id ");
                        // Only combinations with display_flag = 1 are loaded; the other
                        // combinations of an item are absent from ItemColorCmLst.
                        sql.AppendFormat("  where a.softid={0} and a.display_flag=1 ", softid);
                        dt = db.ExecuteDataTable(sql.ToString());
                        CookiesData.ItemColorCmLst = ItemcolorcmToModel(dt);
                    }

                    sql = new StringBuilder();
                    // Barcodes are loaded for the whole tenant, with no branch filter. One item
                    // can have several rows, which is why unit_type and the optional color and cm
                    // ids are read along with the barcode.
                    sql.Append("select softid,item_id,item_barcode,unit_type,bar_memo,color_id,cm_id ");
                    sql.AppendFormat(" from bi_itembar where softid={0} ", softid);
                    dt = db.ExecuteDataTable(sql.ToString());
                    CookiesData.ItembarLst = ItembarToModel(dt);


                    sql = new StringBuilder();
                    sql.Append("select * ");
                    sql.AppendFormat(" from bi_cls where softid={0} ", softid);
                    // When the terminal belongs to a branch, a class is kept only if its cls_no is
                    // listed as a data_no for that branch in sys_branchdata. Items in other
                    // classes still load but end up with no clsName.
                    if (CookiesData.Isbranch)
                        sql.AppendFormat(" and cls_no IN(select data_no from sys_branchdata where branch_no='{0}'  and branch_no<>'0000')", safeBranchNo);
                    // Ordering by cls_no keeps clsLst in class-number order, so when ItemToModel
                    // calls Find and class numbers repeat, the first row in that order supplies
                    // the name.
                    sql.Append(" order by cls_no ");
                    dt = db.ExecuteDataTable(sql.ToString());
                    // clsLst is local and not stored in CookiesData. It exists only so ItemToModel
                    // can look up class names.
                    List<bi_cls> clsLst = ClsToModel(dt);

                    sql = new StringBuilder();
                    // Only four supplier columns are selected. SupToModel checks for six more
                    // columns, but those are absent in this query, so those fields keep their
                    // defaults.
                    sql.Append("select softid,sup_no,sup_name,sup_py ");
                    sql.AppendFormat(" from bi_sup where softid={0} ", softid);
                    dt = db.ExecuteDataTable(sql.ToString());
                    // supLst is local like clsLst and is used only to fill sup_name on items.
                    List<bi_sup> supLst = SupToModel(dt);

                    sql = new StringBuilder();
                    sql.Append("select * ");
                    sql.AppendFormat(" from bi_pic where softid={0} ", softid);
                    dt = db.ExecuteDataTable(sql.ToString());
                    CookiesData.PicLst = PicToModel(dt);

                    sql = new StringBuilder();
                    sql.Append("select * ");
                    // Items whose item_status is '00' are left out of ItemLst entirely.
                    sql.AppendFormat(" from bi_item where softid={0} and item_status<>'00' ", softid);
                    dt = db.ExecuteDataTable(sql.ToString());
                    // This call depends on clsLst and supLst already being filled above. Moving it
                    // earlier would leave every clsName and sup_name null.
                    CookiesData.ItemLst = ItemToModel(dt, clsLst, supLst);
                    // Distribution prices are loaded only for branch terminals. For a non-branch
                    // terminal, DistprcLst is not assigned in this call and keeps its previous
                    // value.
                    if (CookiesData.Isbranch)
                    {
                        sql = new StringBuilder();
                        sql.Append("select * ");
                        sql.AppendFormat(" from bi_distprc where softid={0} ", softid);
                        dt = db.ExecuteDataTable(sql.ToString());
                        CookiesData.DistprcLst = DistprcToModel(dt);
                    }

                    sql = new StringBuilder();
                    sql.Append("select * ");
                    // This query is filtered by branch number only. Unlike the count at the top,
                    // it has no softid condition and does not exclude branch 0000.
                    sql.AppendFormat(" from sys_branchdata where branch_no='{0}' ", safeBranchNo);
                    dt = db.ExecuteDataTable(sql.ToString());
                    CookiesData.BranchdataLst = BranchdataToModel(dt);

                    //营业货品锁定获取
                    sql = new StringBuilder();
                    sql.Append("select * ");
                    // Loads the per-branch item status rows, matching branch_jg to the branch
                    // number and skipping rows whose status is '01'.
                    sql.AppendFormat(" from bi_item_status where softid={0} and branch_jg='{1}' and item_status<>'01' ", softid, safeBranchNo);
                    dt = db.ExecuteDataTable(sql.ToString());
                    CookiesData.ItemStatus = ItemStatusToModel(dt);

                }
            }
            catch (Exception ex)
            {
                // The exception is thrown again to the caller. Fields assigned before the failing
                // query keep their new values, so CookiesData can hold a mix of new and earlier
                // lists.
                throw ex;
            }
        }

        private static string SqlEscape(string value)
        {
            // Returns null for null input. Only the single quote is changed; all other characters
            // pass through as they are.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Public mapper for bi_item_status rows. A null table, or one with no rows, gives an empty
        /// list rather than an exception.
        /// </summary>
        public static List<bi_item_status> ItemStatusToModel(DataTable dt)
        {
            var lst = new List<bi_item_status>();
            // With a null table or null Rows, the lifted comparison null > 0 is false, so the loop
            // is skipped.
            if (dt?.Rows?.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // All four columns are read directly, with no Columns.Contains check, so the
                    // table must include softid, item_id, branch_jg and item_status. The select *
                    // query above supplies them from bi_item_status.
                    lst.Add(new bi_item_status
                    {
                        softid = Utils.ToIntEx(dr["softid"]),
                        item_id = Utils.ToIntEx(dr["item_id"]),
                        branch_jg = Utils.ToStringEx(dr["branch_jg"]),
                        item_status = Utils.ToStringEx(dr["item_status"])
                    });
                }
            }
            return lst;
        }

        /// <summary>
        /// Public mapper for sys_branchdata rows. It iterates dt.Rows directly, so dt must not be
        /// null, and each missing column just leaves its field at the default.
        /// </summary>
        public static List<sys_branchdata> BranchdataToModel(DataTable dt)
        {
            List<sys_branchdata> lst = new List<sys_branchdata>();
            sys_branchdata model = null;
            foreach (DataRow dr in dt.Rows)
            {
                model = new sys_branchdata();
                // softid is parsed only when the column exists and its text is not empty.
                // int.Parse throws FormatException for text that is not a whole number, and that
                // exception ends the whole load.
                if (dt.Columns.Contains("softid") && dr["softid"] != null && Utils.ToStringEx(dr["softid"]) != "")
                {
                    model.softid = int.Parse(Utils.ToStringEx(dr["softid"]));
                }
                if (dt.Columns.Contains("branch_no"))
                {
                    model.branch_no = Utils.ToStringEx(dr["branch_no"]);
                }
                if (dt.Columns.Contains("proj_type"))
                {
                    model.proj_type = Utils.ToStringEx(dr["proj_type"]);
                }
                if (dt.Columns.Contains("data_no"))
                {
                    model.data_no = Utils.ToStringEx(dr["data_no"]);
                }

                lst.Add(model);
            }
            return lst;
        }

        /// <summary>
        /// Maps bi_pic rows to bi_picParam. The three integer fields use the same
        /// guard-then-int.Parse pattern, and the two text fields are copied whenever their columns
        /// exist.
        /// </summary>
        private static List<bi_picParam> PicToModel(DataTable dt)
        {
            List<bi_picParam> lst = new List<bi_picParam>();
            bi_picParam model = null;
            foreach (DataRow dr in dt.Rows)
            {
                model = new bi_picParam();
                if (dt.Columns.Contains("softid") && dr["softid"] != null && Utils.ToStringEx(dr["softid"]) != "")
                {
                    model.softid = int.Parse(Utils.ToStringEx(dr["softid"]));
                }
                if (dt.Columns.Contains("item_id") && dr["item_id"] != null && Utils.ToStringEx(dr["item_id"]) != "")
                {
                    model.item_id = int.Parse(Utils.ToStringEx(dr["item_id"]));
                }
                // pic_sort stays at its default when the value is empty, so pictures without a
                // sort value can be told apart only by their other fields.
                if (dt.Columns.Contains("pic_sort") && dr["pic_sort"] != null && Utils.ToStringEx(dr["pic_sort"]) != "")
                {
                    model.pic_sort = int.Parse(Utils.ToStringEx(dr["pic_sort"]));
                }
                if (dt.Columns.Contains("pic_path"))
                {
                    model.pic_path = Utils.ToStringEx(dr["pic_path"]);
                }
                if (dt.Columns.Contains("vip_no"))
                {
                    model.vip_no = Utils.ToStringEx(dr["vip_no"]);
                }


                lst.Add(model);
            }
            return lst;
        }

        /// <summary>
        /// Maps distribution price rows. Item_id is kept as a string here, while the other mappers
        /// store item_id as an int, so lookups against ItemLst need a conversion.
        /// </summary>
        private static List<bi_distprc> DistprcToModel(DataTable dt)
        {
            List<bi_distprc> lst = new List<bi_distprc>();
            bi_distprc model = null;
            foreach (DataRow dr in dt.Rows)
            {
                model = new bi_distprc();
                if (dt.Columns.Contains("Item_id"))
                {
                    model.Item_id = Utils.ToStringEx(dr["Item_id"]);
                }

                if (dt.Columns.Contains("item_prc"))
                {
                    // The price goes through Utils.ToDecimal rather than int.Parse, so this mapper
                    // has no empty-string guard like the integer fields elsewhere.
                    model.item_prc = Utils.ToDecimal(dr["item_prc"]);
                }

                if (dt.Columns.Contains("prc_type"))
                {
                    model.prc_type = Utils.ToStringEx(dr["prc_type"]);
                }

                lst.Add(model);
            }
            return lst;
        }

        /// <summary>
        /// 货品
        /// </summary>
        private static List<bi_item> ItemToModel(DataTable dt, List<bi_cls> clsLst, List<bi_sup> supLst)
        {
            // Builds one bi_item per row. Each field is copied only when the select * result
            // contains that column, so columns missing from a local bi_item table leave those
            // fields at their defaults instead of throwing.
            List<bi_item> lst = new List<bi_item> ();
            bi_item model = null;
            foreach (DataRow dr in dt.Rows)
            {
                model = new bi_item();
                if (dt.Columns.Contains("softid") && dr["softid"] != null && Utils.ToStringEx(dr["softid"]) != "")
                {
                    model.softid = int.Parse(Utils.ToStringEx(dr["softid"]));
                }
                // item_id uses the same guard-then-parse rule as softid: an empty value leaves the
                // default, and non-numeric text throws from int.Parse.
                if (dt.Columns.Contains("item_id") && dr["item_id"] != null && Utils.ToStringEx(dr["item_id"]) != "")
                {
                    model.item_id = int.Parse(Utils.ToStringEx(dr["item_id"]));
                }
                if (dt.Columns.Contains("cls_no"))
                {
                    model.cls_no = Utils.ToStringEx(dr["cls_no"]);
                    // Finds the class by a linear search of clsLst for each item. The name is null
                    // when clsLst is null or no class matches. For example, a branch terminal
                    // whose class filter dropped class "05" gets clsName null for every item in
                    // "05".
                    model.clsName = clsLst?.Find(p => p.cls_no == model.cls_no)?.cls_name;
                }
                if (dt.Columns.Contains("brand_no"))
                {
                    model.brand_no = Utils.ToStringEx(dr["brand_no"]);
                }
                if (dt.Columns.Contains("item_flag"))
                {
                    model.item_flag = Utils.ToStringEx(dr["item_flag"]);
                }
                if (dt.Columns.Contains("item_subno"))
                {
                    model.item_subno = Utils.ToStringEx(dr["item_subno"]);
                }
                if (dt.Columns.Contains("item_barcode"))
                {
                    model.item_barcode = Utils.ToStringEx(dr["item_barcode"]);
                }
                if (dt.Columns.Contains("item_name"))
                {
                    model.item_name = Utils.ToStringEx(dr["item_name"]);
                }
                if (dt.Columns.Contains("item_alias"))
                {
                    model.item_alias = Utils.ToStringEx(dr["item_alias"]);
                }
                if (dt.Columns.Contains("py_code"))
                {
                    model.py_code = Utils.ToStringEx(dr["py_code"]);
                }
                if (dt.Columns.Contains("unit_no"))
                {
                    model.unit_no = Utils.ToStringEx(dr["unit_no"]);
                }
                if (dt.Columns.Contains("maxunit_no"))
                {
                    model.maxunit_no = Utils.ToStringEx(dr["maxunit_no"]);
                }
                if (dt.Columns.Contains("unit_factor"))
                {
                    // unit_factor relates unit_no to maxunit_no. It is read as a decimal, so
                    // fractional factors are kept.
                    model.unit_factor = Utils.ToDecimal(dr["unit_factor"]);
                }
                if (dt.Columns.Contains("item_size"))
                {
                    model.item_size = Utils.ToStringEx(dr["item_size"]);
                }
                if (dt.Columns.Contains("in_prc"))
                {
                    model.in_prc = Utils.ToDecimal(dr["in_prc"]);
                }
                if (dt.Columns.Contains("sale_prc"))
                {
                    model.sale_prc = Utils.ToDecimal(dr["sale_prc"]);
                }
                if (dt.Columns.Contains("vip_prc"))
                {
                    model.vip_prc = Utils.ToDecimal(dr["vip_prc"]);
                }
                if (dt.Columns.Contains("sup_no"))
                {
                    model.sup_no = Utils.ToStringEx(dr["sup_no"]);
                    // Same lookup as clsName, against supLst. Each item scans the supplier list,
                    // so the cost grows with items times suppliers.
                    model.sup_name = supLst?.Find(p => p.sup_no == model.sup_no)?.sup_name;
                }
                if (dt.Columns.Contains("item_status"))
                {
                    model.item_status = Utils.ToStringEx(dr["item_status"]);
                }
                if (dt.Columns.Contains("integral_rate"))
                {
                    model.integral_rate = Utils.ToDecimal(dr["integral_rate"]);
                }
                if (dt.Columns.Contains("sale_flag"))
                {
                    model.sale_flag = Utils.ToStringEx(dr["sale_flag"]);
                }
                if (dt.Columns.Contains("stock_flag"))
                {
                    model.stock_flag = Utils.ToStringEx(dr["stock_flag"]);
                }
                if (dt.Columns.Contains("zk_flag"))
                {
                    model.zk_flag = Utils.ToStringEx(dr["zk_flag"]);
                }
                if (dt.Columns.Contains("item_sort"))
                {
                    // item_sort is converted with Utils.ToIntEx rather than the
                    // guard-then-int.Parse pattern used for softid and item_id.
                    model.item_sort = Utils.ToIntEx(dr["item_sort"]);
                }

                // The big_ fields hold the barcode and prices for the larger unit, paired with
                // maxunit_no and unit_factor above.
                if (dt.Columns.Contains("big_barcode"))
                {
                    model.big_barcode = Utils.ToStringEx(dr["big_barcode"]);
                }
                if (dt.Columns.Contains("big_inprc"))
                {
                    model.big_inprc = Utils.ToDecimal(dr["big_inprc"]);
                }
                if (dt.Columns.Contains("big_saleprc"))
                {
                    model.big_saleprc = Utils.ToDecimal(dr["big_saleprc"]);
                }
                if (dt.Columns.Contains("big_vipprc"))
                {
                    model.big_vipprc = Utils.ToDecimal(dr["big_vipprc"]);
                }
                if (dt.Columns.Contains("togo_prc"))
                {
                    model.togo_prc = Utils.ToDecimal(dr["togo_prc"]);
                }
                if (dt.Columns.Contains("print_flag"))
                {
                    model.print_flag = Utils.ToStringEx(dr["print_flag"]);
                }
                if (dt.Columns.Contains("itemcs_flag"))
                {
                    model.itemcs_flag = Utils.ToStringEx(dr["itemcs_flag"]);
                }
                if (dt.Columns.Contains("big_togoprc"))
                {
                    model.big_togoprc = Utils.ToDecimal(dr["big_togoprc"]);
                }
                if (dt.Columns.Contains("vip_prc2"))
                {
                    model.vip_prc2 = Utils.ToDecimal(dr["vip_prc2"]);
                }
                if (dt.Columns.Contains("big_vipprc2"))
                {
                    model.big_vipprc2 = Utils.ToDecimal(dr["big_vipprc2"]);
                }
                if (dt.Columns.Contains("vip_prc3"))
                {
                    model.vip_prc3 = Utils.ToDecimal(dr["vip_prc3"]);
                }
                if (dt.Columns.Contains("big_vipprc3"))
                {
                    model.big_vipprc3 = Utils.ToDecimal(dr["big_vipprc3"]);
                }
                if (dt.Columns.Contains("item_area"))
                {
                    model.item_area = Utils.ToStringEx(dr["item_area"]);
                }
                if (dt.Columns.Contains("poison_flag"))
                {
                    model.poison_flag = Utils.ToStringEx(dr["poison_flag"]);
                }
                if (dt.Columns.Contains("nz_no"))
                {
                    model.nz_no = Utils.ToStringEx(dr["nz_no"]);
                }
                if (dt.Columns.Contains("zl_type"))
                {
                    model.zl_type = Utils.ToStringEx(dr["zl_type"]);
                }
                if (dt.Columns.Contains("jx_type"))
                {
                    model.jx_type = Utils.ToStringEx(dr["jx_type"]);
                }
                if (dt.Columns.Contains("birth_com"))
                {
                    model.birth_com = Utils.ToStringEx(dr["birth_com"]);
                }
                if (dt.Columns.Contains("sour_bar"))
                {
                    model.sour_bar = Utils.ToStringEx(dr["sour_bar"]);
                }
                if (dt.Columns.Contains("str_memo1"))
                {
                    model.str_memo1 = Utils.ToStringEx(dr["str_memo1"]);
                }
                if (dt.Columns.Contains("str_memo2"))
                {
                    model.str_memo2 = Utils.ToStringEx(dr["str_memo2"]);
                }
                if (dt.Columns.Contains("str_memo3"))
                {
                    model.str_memo3 = Utils.ToStringEx(dr["str_memo3"]);
                }
                if (dt.Columns.Contains("num_memo1"))
                {
                    model.num_memo1 = Utils.ToDecimal(dr["num_memo1"]);
                }
                if (dt.Columns.Contains("num_memo2"))
                {
                    model.num_memo2 = Utils.ToDecimal(dr["num_memo2"]);
                }
                if (dt.Columns.Contains("num_memo3"))
                {
                    model.num_memo3 = Utils.ToDecimal(dr["num_memo3"]);
                }
                if (dt.Columns.Contains("item_memo"))
                {
                    model.item_memo = Utils.ToStringEx(dr["item_memo"]);
                }
                if (dt.Columns.Contains("item_year"))
                {
                    model.item_year = Utils.ToStringEx(dr["item_year"]);
                }
                if (dt.Columns.Contains("item_season"))
                {
                    model.item_season = Utils.ToStringEx(dr["item_season"]);
                }
                if (dt.Columns.Contains("item_sex"))
                {
                    model.item_sex = Utils.ToStringEx(dr["item_sex"]);
                }
                if (dt.Columns.Contains("fabric"))
                {
                    model.fabric = Utils.ToStringEx(dr["fabric"]);
                }
                if (dt.Columns.Contains("base_fabric"))
                {
                    model.base_fabric = Utils.ToStringEx(dr["base_fabric"]);
                }
                if (dt.Columns.Contains("lowsale_prc"))
                {
                    model.lowsale_prc = Utils.ToDecimal(dr["lowsale_prc"]);
                }
                if (dt.Columns.Contains("cs_flag"))
                {
                    model.cs_flag = Utils.ToStringEx(dr["cs_flag"]);
                }
                // xg_flag is the only flag converted to an int; every other flag field stays as
                // text.
                if (dt.Columns.Contains("xg_flag"))
                {
                    model.xg_flag = Utils.ToIntEx(dr["xg_flag"]);
                }
                if (dt.Columns.Contains("valid_flag"))
                {
                    model.valid_flag = Utils.ToStringEx(dr["valid_flag"]);
                }
                // valid_days is stored as text, so any arithmetic on it needs a conversion first.
                if (dt.Columns.Contains("valid_days"))
                {
                    model.valid_days = Utils.ToStringEx(dr["valid_days"]);
                }
                lst.Add(model);
            }
            return lst;

        }

        /// <summary>
        /// Maps supplier rows, copying each of the ten fields when its column is present. In
        /// LoadCookies only softid, sup_no, sup_name and sup_py are ever present.
        /// </summary>
        private static List<bi_sup> SupToModel(DataTable dt)
        {
            List<bi_sup> lst = new List<bi_sup>();
            bi_sup model = null;
            foreach (DataRow dr in dt.Rows)
            {
                model = new bi_sup();
                if (dt.Columns.Contains("softid") && dr["softid"] != null && Utils.ToStringEx(dr["softid"]) != "")
                {
                    model.softid = int.Parse(Utils.ToStringEx(dr["softid"]));
                }
                // sup_no is the key ItemToModel matches against each item's sup_no, with an exact
                // string comparison.
                if (dt.Columns.Contains("sup_no"))
                {
                    model.sup_no = Utils.ToStringEx(dr["sup_no"]);
                }
                if (dt.Columns.Contains("sup_name"))
                {
                    model.sup_name = Utils.ToStringEx(dr["sup_name"]);
                }
                if (dt.Columns.Contains("sup_py"))
                {
                    model.sup_py = Utils.ToStringEx(dr["sup_py"]);
                }
                if (dt.Columns.Contains("supcls_no"))
                {
                    model.supcls_no = Utils.ToStringEx(dr["supcls_no"]);
                }
                if (dt.Columns.Contains("area_no"))
                {
                    model.area_no = Utils.ToStringEx(dr["area_no"]);
                }
                if (dt.Columns.Contains("taxreg_no"))
                {
                    model.taxreg_no = Utils.ToStringEx(dr["taxreg_no"]);
                }
                if (dt.Columns.Contains("invoice_type"))
                {
                    model.invoice_type = Utils.ToStringEx(dr["invoice_type"]);
                }
                if (dt.Columns.Contains("is_inprclow"))
                {
                    model.is_inprclow = Utils.ToStringEx(dr["is_inprclow"]);
                }
                if (dt.Columns.Contains("is_gylxshz"))
                {
                    model.is_gylxshz = Utils.ToStringEx(dr["is_gylxshz"]);
                }
                lst.Add(model);
            }
            return lst;
        }

        /// <summary>
        /// 分类
        /// </summary>
        private static List<bi_cls> ClsToModel(DataTable dt)
        {
            // Maps class rows in the order of the query, which sorts by cls_no, so the list keeps
            // that order.
            List<bi_cls> lst = new List<bi_cls>();
            bi_cls model = null;
            foreach (DataRow dr in dt.Rows)
            {
                model = new bi_cls();
                if (dt.Columns.Contains("softid") && dr["softid"] != null && Utils.ToStringEx(dr["softid"]) != "")
                {
                    model.softid = int.Parse(Utils.ToStringEx(dr["softid"]));
                }
                // cls_no is the key ItemToModel matches items on. The comparison is an exact
                // string match, so "1" and "01" do not match.
                if (dt.Columns.Contains("cls_no"))
                {
                    model.cls_no = Utils.ToStringEx(dr["cls_no"]);
                }

                if (dt.Columns.Contains("cls_no"))
                {
                    model.cls_no = Utils.ToStringEx(dr["cls_no"]);
                }
                if (dt.Columns.Contains("cls_name"))
                {
                    model.cls_name = Utils.ToStringEx(dr["cls_name"]);
                }
                // parent_no is copied as it is, without building a tree here. Any class hierarchy
                // has to be assembled by callers from cls_no and parent_no.
                if (dt.Columns.Contains("parent_no"))
                {
                    model.parent_no = Utils.ToStringEx(dr["parent_no"]);
                }
                if (dt.Columns.Contains("pos_disp"))
                {
                    model.pos_disp = Utils.ToStringEx(dr["pos_disp"]);
                }
                // cls_sort uses the guard-then-int.Parse rule: an empty value leaves the default,
                // and non-numeric text throws.
                if (dt.Columns.Contains("cls_sort") && dr["cls_sort"] != null && Utils.ToStringEx(dr["cls_sort"]) != "")
                {
                    model.cls_sort = int.Parse(Utils.ToStringEx(dr["cls_sort"]));
                }
                lst.Add(model);
            }
            return lst;
        }



        /// <summary>
        /// 条码
        /// </summary>
        private static List<bi_itembar> ItembarToModel(DataTable dt)
        {
            // Maps barcode rows. Several rows can share one item_id, one per barcode, and each is
            // a separate list entry.
            List<bi_itembar> lst = new List<bi_itembar>();
            bi_itembar model = null;
            foreach (DataRow dr in dt.Rows)
            {
                model = new bi_itembar();
                if (dt.Columns.Contains("softid") && dr["softid"] != null && Utils.ToStringEx(dr["softid"]) != "")
                {
                    model.softid = int.Parse(Utils.ToStringEx(dr["softid"]));
                }
                if (dt.Columns.Contains("item_id") && dr["item_id"] != null && Utils.ToStringEx(dr["item_id"]) != "")
                {
                    model.item_id = int.Parse(Utils.ToStringEx(dr["item_id"]));
                }
                if (dt.Columns.Contains("item_barcode"))
                {
                    model.item_barcode = Utils.ToStringEx(dr["item_barcode"]);
                }
                if (dt.Columns.Contains("unit_type"))
                {
                    model.unit_type = Utils.ToStringEx(dr["unit_type"]);
                }
                if (dt.Columns.Contains("bar_memo"))
                {
                    model.bar_memo = Utils.ToStringEx(dr["bar_memo"]);
                }
                // color_id and cm_id are parsed only when present and not empty, so a barcode that
                // is not tied to a color or size keeps the default ids.
                if (dt.Columns.Contains("color_id") && dr["color_id"] != null && Utils.ToStringEx(dr["color_id"]) != "")
                {
                    model.color_id = int.Parse(Utils.ToStringEx(dr["color_id"]));
                }
                if (dt.Columns.Contains("cm_id") && dr["cm_id"] != null && Utils.ToStringEx(dr["cm_id"]) != "")
                {
                    model.cm_id = int.Parse(Utils.ToStringEx(dr["cm_id"]));
                }
                lst.Add(model);
            }
            return lst;
        }

        /// <summary>
        /// 颜色尺码
        /// </summary>
        private static List<bi_itemcolorcm> ItemcolorcmToModel(DataTable dt)
        {
            // Maps the joined color and size rows. Each entry combines the ids from bi_itemcolorcm
            // with the numbers and names from bi_color and bi_cm.
            List<bi_itemcolorcm> lst = new List<bi_itemcolorcm>();
            bi_itemcolorcm model = null;
            foreach (DataRow dr in dt.Rows)
            {
                model = new bi_itemcolorcm();
                if (dt.Columns.Contains("softid") && dr["softid"] != null && Utils.ToStringEx(dr["softid"]) != "")
                {
                    model.softid = int.Parse(Utils.ToStringEx(dr["softid"]));
                }
                if (dt.Columns.Contains("item_id") && dr["item_id"] != null && Utils.ToStringEx(dr["item_id"]) != "")
                {
                    model.item_id = int.Parse(Utils.ToStringEx(dr["item_id"]));
                }
                // The ids come straight from bi_itemcolorcm, so they are set even when the left
                // join found no color or cm row and the name columns hold the ifnull defaults.
                if (dt.Columns.Contains("color_id") && dr["color_id"] != null && Utils.ToStringEx(dr["color_id"]) != "")
                {
                    model.color_id = int.Parse(Utils.ToStringEx(dr["color_id"]));
                }
                if (dt.Columns.Contains("cm_id") && dr["cm_id"] != null && Utils.ToStringEx(dr["cm_id"]) != "")
                {
                    model.cm_id = int.Parse(Utils.ToStringEx(dr["cm_id"]));
                }

                if (dt.Columns.Contains("colorcm_bar"))
                {
                    model.colorcm_bar = Utils.ToStringEx(dr["colorcm_bar"]);
                }
                // The text columns are never null here, because the query wraps each of them in
                // ifnull.
                if (dt.Columns.Contains("color_no"))
                {
                    model.color_no = Utils.ToStringEx(dr["color_no"]);
                }
                if (dt.Columns.Contains("color_name"))
                {
                    model.color_name = Utils.ToStringEx(dr["color_name"]);
                }
                if (dt.Columns.Contains("cm_no"))
                {
                    model.cm_no = Utils.ToStringEx(dr["cm_no"]);
                }
                if (dt.Columns.Contains("cm_name"))
                {
                    model.cm_name = Utils.ToStringEx(dr["cm_name"]);
                }
                lst.Add(model);
            }
            return lst;
        }
    }
}
