/*
 * Reads the size variants of one item from the local SQLite database and turns them into a list of
 * bi_item models, with the item's base record at the front. GetItemSizeLst builds one query
 * joining bi_size to bi_item and runs it on DbOperate.DefaultConn. For each size, every price is
 * first looked up as a branch-specific entry in bi_distsize and otherwise taken from a stored
 * price. The private GetMold maps the rows field by field, and the base item fetched through
 * DalItemInfo is then inserted ahead of them. The branch comes from the shared SysPara.BranchNo,
 * so that value must be set before a call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using MILELOR.DBUtility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalItemSize
    {
        /// <summary>
        /// Returns null when the item has no bi_size rows. Otherwise index 0 holds the base item
        /// and each later entry is one size, so an item with sizes S and L yields three entries.
        /// Every entry ends up with isPrimary true and itemcs_flag "0".
        /// </summary>
        public List<bi_item> GetItemSizeLst(int softid, int item_id)
        {
            StringBuilder sqla = new StringBuilder();
            DataTable dt = new DataTable();
            DalItemInfo itemDal = new DalItemInfo();
            // The list keeps its null value unless the query returns rows, which is why callers
            // get null rather than an empty list for an item without sizes.
            List<bi_item> list = null;

            // Each price column below is a scalar subquery on bi_distsize for the current branch,
            // this item, this row's size and one prc_type code. ifnull falls back when no such row
            // exists or its item_prc is NULL, and SQLite takes the first row if several match. For
            // example, if bi_distsize holds prc_type 'AS' with item_prc 12 for size L, then L's
            // sale_prc is 12; otherwise it is a.sale_prc.
            sqla.Append("  select a.softid,a.item_id,a.item_size,");
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AS' and item_size=a.item_size ),a.sale_prc) as sale_prc,");
            // The in_prc fallback and every big_* fallback come from bi_item (b), so all sizes
            // share those defaults. The sale, togo and three vip prices fall back to the size row
            // (a) instead.
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AI' and item_size=a.item_size ),b.in_prc) as in_prc,");
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AT' and item_size=a.item_size ),a.togo_prc) as togo_prc,");
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AV' and item_size=a.item_size ),a.vip_prc) as vip_prc,");
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AV2' and item_size=a.item_size ),a.vip_prc2) as vip_prc2, ");
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='AV3' and item_size=a.item_size ),a.vip_prc3) as vip_prc3, ");
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BS' and item_size=a.item_size ),b.big_saleprc) as big_saleprc,");
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BI' and item_size=a.item_size ),b.big_inprc) as big_inprc, ");
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BT' and item_size=a.item_size ),b.big_togoprc) as big_togoprc,");
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BV' and item_size=a.item_size ),b.big_vipprc) as big_vipprc, ");
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BV2' and item_size=a.item_size ),b.big_vipprc2) as big_vipprc2,");
            sqla.Append("  ifnull((select item_prc from bi_distsize where softid=@softid and branch_no=@branch_no and item_id=@item_id and prc_type='BV3' and item_size=a.item_size ),b.big_vipprc3) as big_vipprc3,");
            // The remaining columns are item-level attributes from bi_item, repeated unchanged on
            // every size row of the same item.
            sqla.Append("  b.cls_no,b.brand_no,b.item_flag,");
            sqla.Append("  b.item_subno,b.item_barcode,b.item_name,b.item_alias,b.py_code,b.unit_no,b.maxunit_no,");
            sqla.Append("  b.unit_factor,b.item_size,b.sup_no,b.item_status,b.integral_rate,b.sale_flag,");
            sqla.Append("  b.stock_flag,b.zk_flag,b.item_sort,b.big_barcode, b.itemcs_flag,b.print_flag");
            // Inner join on softid and item_id: a size row whose item is absent from bi_item is
            // dropped, and an item without any size rows returns nothing.
            sqla.Append("  from bi_size a,bi_item b where a.softid=b.softid and a.item_id=b.item_id");
            sqla.Append(" and a.softid=@softid and a.item_id=@item_id  ");
            // @softid and @item_id appear both in the outer filter and inside every subquery, so
            // each is bound once here and reused by name throughout the statement.
            SQLiteParameter[] parameters ={
                                     new SQLiteParameter("@softid",DbType.Int32,4),
                                    new SQLiteParameter("@branch_no",DbType.String,4),
                                    new SQLiteParameter("@item_id",DbType.Int32,4)
                                          };
            parameters[0].Value = softid;
            // Price entries are matched only for the branch held in SysPara.BranchNo at call time,
            // so changing that value selects a different set of bi_distsize rows.
            parameters[1].Value = SysPara.BranchNo;
            parameters[2].Value = item_id;

            // The helper is disposed as soon as the query returns, so the rows are mapped and the
            // base item is fetched after the database helper has been released.
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.DefaultConn))
            {
                dt = db.ExecuteDataTable(sqla.ToStringEx(), parameters);
            }

            if (dt != null && dt.Rows.Count > 0)
            {
                list = GetMold(dt);
                // The base item comes from DalItemInfo with item_id passed as text. It is
                // prepended after the sizes are mapped, so Insert(0) shifts every size entry down
                // by one position.
                bi_item item = itemDal.GetItemInfo(softid, item_id.ToStringEx());
                // These two assignments give the base item the same itemcs_flag and isPrimary
                // values that GetMold gives each size entry.
                item.itemcs_flag = "0";
                item.isPrimary = true;
                list.Insert(0, item);
            }
            return list;
        }

        /// <summary>
        /// Builds one bi_item per row. A NULL cell is DBNull.Value, whose ToString is empty, so the
        /// != "" checks leave numeric fields at their defaults and the string fields receive an
        /// empty string. The != null checks always pass for an existing column, while naming a
        /// column the table lacks throws. int.Parse throws on text that is not an integer.
        /// </summary>
        private List<bi_item> GetMold(DataTable dt)
        {
            List<bi_item> lst = new List<bi_item>();
            bi_item model;
            foreach (DataRow dr in dt.Rows)
            {
                if (dr != null)
                {
                    model = new bi_item();

                    if (dr["softid"] != null && dr["softid"].ToString() != "")
                    {
                        model.softid = int.Parse(dr["softid"].ToString());
                    }
                    if (dr["item_id"] != null && dr["item_id"].ToString() != "")
                    {
                        model.item_id = int.Parse(dr["item_id"].ToString());
                    }
                    if (dr["cls_no"] != null)
                    {
                        model.cls_no = dr["cls_no"].ToString();
                    }
                    if (dr["brand_no"] != null)
                    {
                        model.brand_no = dr["brand_no"].ToString();
                    }
                    if (dr["item_flag"] != null)
                    {
                        model.item_flag = dr["item_flag"].ToString();
                    }
                    if (dr["item_subno"] != null)
                    {
                        model.item_subno = dr["item_subno"].ToString();
                    }
                    if (dr["item_barcode"] != null)
                    {
                        model.item_barcode = dr["item_barcode"].ToString();
                    }
                    if (dr["item_name"] != null)
                    {
                        model.item_name = dr["item_name"].ToString();
                    }
                    if (dr["item_alias"] != null)
                    {
                        model.item_alias = dr["item_alias"].ToString();
                    }
                    if (dr["py_code"] != null)
                    {
                        model.py_code = dr["py_code"].ToString();
                    }
                    if (dr["unit_no"] != null)
                    {
                        model.unit_no = dr["unit_no"].ToString();
                    }
                    if (dr["maxunit_no"] != null)
                    {
                        model.maxunit_no = dr["maxunit_no"].ToString();
                    }
                    // unit_factor and the price fields go through the ToDecimal extension only
                    // when the cell has text, so a NULL price keeps the model's default.
                    if (dr["unit_factor"] != null && dr["unit_factor"].ToString() != "")
                    {
                        model.unit_factor = dr["unit_factor"].ToDecimal();
                    }
                    if (dr["item_size"] != null)
                    {
                        model.item_size = dr["item_size"].ToString();
                    }
                    if (dr["in_prc"] != null && dr["in_prc"].ToString() != "")
                    {
                        model.in_prc = dr["in_prc"].ToDecimal();
                    }
                    if (dr["sale_prc"] != null && dr["sale_prc"].ToString() != "")
                    {
                        model.sale_prc = dr["sale_prc"].ToDecimal();
                    }
                    if (dr["vip_prc"] != null && dr["vip_prc"].ToString() != "")
                    {
                        model.vip_prc = dr["vip_prc"].ToDecimal();
                    }
                    if (dr["sup_no"] != null)
                    {
                        model.sup_no = dr["sup_no"].ToString();
                    }
                    if (dr["item_status"] != null)
                    {
                        model.item_status = dr["item_status"].ToString();
                    }
                    if (dr["integral_rate"] != null && dr["integral_rate"].ToString() != "")
                    {
                        model.integral_rate = dr["integral_rate"].ToDecimal();
                    }
                    if (dr["sale_flag"] != null)
                    {
                        model.sale_flag = dr["sale_flag"].ToString();
                    }
                    if (dr["stock_flag"] != null)
                    {
                        model.stock_flag = dr["stock_flag"].ToString();
                    }
                    if (dr["zk_flag"] != null)
                    {
                        model.zk_flag = dr["zk_flag"].ToString();
                    }
                    if (dr["item_sort"] != null && dr["item_sort"].ToString() != "")
                    {
                        model.item_sort = dr["item_sort"].ToIntEx();
                    }
                    if (dr["big_inprc"] != null && dr["big_inprc"].ToString() != "")
                    {
                        model.big_inprc = dr["big_inprc"].ToDecimal();
                    }
                    if (dr["big_saleprc"] != null && dr["big_saleprc"].ToString() != "")
                    {
                        model.big_saleprc = dr["big_saleprc"].ToDecimal();
                    }
                    if (dr["big_vipprc"] != null && dr["big_vipprc"].ToString() != "")
                    {
                        model.big_vipprc = dr["big_vipprc"].ToDecimal();
                    }
                    // Size entries are marked itemcs_flag "0", unlike the "1" that
                    // DalSpecPackDetail sets on the rows it maps.
                    model.itemcs_flag = "0";
                    // print_flag and big_barcode are read without any check, so the query must
                    // keep selecting both columns or the lookup throws.
                    model.print_flag = dr["print_flag"].ToStringEx();
                    model.big_barcode = dr["big_barcode"].ToStringEx(); 

                    // The second and third vip tiers, for both the unit and the big prices, keep
                    // whatever value the query resolved, whether that came from bi_distsize or a
                    // fallback.
                    if (dr["vip_prc2"] != null && dr["vip_prc2"].ToString() != "")
                    {
                        model.vip_prc2 = dr["vip_prc2"].ToDecimal();
                    }
                    if (dr["big_vipprc2"] != null && dr["big_vipprc2"].ToString() != "")
                    {
                        model.big_vipprc2 = dr["big_vipprc2"].ToDecimal();
                    }
                    if (dr["vip_prc3"] != null && dr["vip_prc3"].ToString() != "")
                    {
                        model.vip_prc3 = dr["vip_prc3"].ToDecimal();
                    }
                    if (dr["big_vipprc3"] != null && dr["big_vipprc3"].ToString() != "")
                    {
                        model.big_vipprc3 = dr["big_vipprc3"].ToDecimal();
                    }
                    // isPrimary is set on every size entry, matching the base item that
                    // GetItemSizeLst inserts at the front.
                    model.isPrimary = true;
                    lst.Add(model);
                }
            }
            return lst;
        }
    }
}
