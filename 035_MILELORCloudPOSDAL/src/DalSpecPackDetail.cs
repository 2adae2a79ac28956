/*
 * Loads the spec_packdetail rows that belong to one master_id, joined to bi_item, and maps them to
 * bi_item models. Each model carries both the item's catalogue data and the row's own quantity and
 * prices. GetPackDetailModels builds and runs the query on DbOperate.DefaultConn and passes the
 * result to GetMold. DataRowToModel is a separate public mapper that turns a spec_packdetail table
 * into spec_packdetail models. Both mappers read columns by name, so any table given to them must
 * contain every column they index.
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
    public class DalSpecPackDetail
    {
        /// <summary>
        /// Returns null when master_id has no rows. Otherwise it returns one entry per
        /// spec_packdetail row whose item exists in bi_item under the same softid; rows without a
        /// matching item are dropped by the inner join.
        /// </summary>
        public List<bi_item> GetPackDetailModels(int softid, int master_id)
        {
            StringBuilder anSql = new StringBuilder();
            
            using (DbHelperSQLite anDb = new DbHelperSQLite(DbOperate.DefaultConn))
            {
                // sale_prc and the three vip prices come from spec_packdetail (a), so each entry
                // carries the price stored on the detail row. in_prc and the descriptive fields
                // come from the item record (b).
                anSql.Append(" select a.softid,a.master_id,a.item_id,a.item_qty,a.sale_prc,a.vip_prc,a.vip_prc2,a.vip_prc3, ");
                anSql.Append(" b.cls_no,b.brand_no,b.item_flag,b.item_subno,b.item_barcode,b.item_name,b.item_alias,b.item_memo,b.str_memo1,b.str_memo2,b.str_memo3,b.num_memo1,b.num_memo2,b.num_memo3,");
                anSql.Append(" b.py_code,b.unit_no,b.maxunit_no,b.unit_factor,b.item_size,b.in_prc,b.integral_rate,b.poison_flag,b.nz_no,b.zl_type,b.jx_type,b.birth_com,b.sour_bar, b.stock_flag  ");
                anSql.Append(" from spec_packdetail a,bi_item b where a.softid=b.softid and a.item_id=b.item_id");
                // The filter on both softid and master_id limits the result to a single master's
                // rows for a single softid.
                anSql.Append(" and a.softid=@softid and a.master_id=@master_id  ");
                SQLiteParameter[] parameters ={
                                    new SQLiteParameter("@softid",DbType.Int32,4),
                                   new SQLiteParameter("@master_id",DbType.Int32,4)
                                  };
                parameters[0].Value = softid;
                parameters[1].Value = master_id;
                spec_packdetail model = new spec_packdetail();
                // Mapping happens while the helper is still inside the using block; returning from
                // within the block still disposes it.
                DataTable dt = anDb.ExecuteDataTable(anSql.ToString(), parameters);
                if (dt.Rows.Count > 0)
                {
                    return GetMold(dt);
                }
                return null;
            }
        }

        /// <summary>
		/// 通过DataRow序列化成Model
		/// </summary>
        /// <param name="dt"></param>
		public List<bi_item> GetMold(DataTable dt)
        {
            // Maps each row to a bi_item. Guarded fields follow the DBNull rule: a NULL cell turns
            // into empty text, which the != "" checks skip, so numeric fields keep their defaults.
            // decimal.Parse and int.Parse use the current culture and throw on text they cannot
            // read. The unguarded reads further down assume the query selected those columns.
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
                    if (dr["py_code"] != null)
                    {
                        model.py_code = dr["py_code"].ToString();
                    }
                    if (dr["unit_no"] != null)
                    {
                        model.unit_no = dr["unit_no"].ToString();
                    }
                    if (dr["unit_factor"] != null && dr["unit_factor"].ToString() != "")
                    {
                        model.unit_factor = decimal.Parse(dr["unit_factor"].ToString());
                    }
                    if (dr["item_size"] != null)
                    {
                        model.item_size = dr["item_size"].ToString();
                    }
                    if (dr["in_prc"] != null && dr["in_prc"].ToString() != "")
                    {
                        model.in_prc = decimal.Parse(dr["in_prc"].ToString());
                    }
                    if (dr["sale_prc"] != null && dr["sale_prc"].ToString() != "")
                    {
                        model.sale_prc = decimal.Parse(dr["sale_prc"].ToString());
                    }


                    if (dr["vip_prc"] != null && dr["vip_prc"].ToString() != "")
                    {
                        model.vip_prc = decimal.Parse(dr["vip_prc"].ToString());
                    }
                    if (dr["integral_rate"] != null && dr["integral_rate"].ToString() != "")
                    {
                        model.integral_rate = decimal.Parse(dr["integral_rate"].ToString());
                    }
                    // itemcs_flag "1" marks each entry as coming from a spec_packdetail row,
                    // unlike the "0" that DalItemSize assigns to its entries.
                    model.itemcs_flag = "1";
                    // vip_prc2, vip_prc3, item_qty and master_id pass straight to the ToDecimal
                    // and ToIntEx extensions without the empty-text check used above, so their
                    // NULL handling depends on those helpers.
                    model.vip_prc2 = dr["vip_prc2"].ToDecimal();
                    model.vip_prc3 = dr["vip_prc3"].ToDecimal();
                    // item_qty is kept as a field rather than used to repeat the entry. A detail
                    // row with item_qty 2 and sale_prc 5 yields one entry holding both values.
                    model.item_qty = dr["item_qty"].ToDecimal();

                    model.master_id = dr["master_id"].ToIntEx();
                    // These text fields use ToStringEx behind a != null check that always passes
                    // for a selected column.
                    if (dr["poison_flag"] != null)
                    {
                        model.poison_flag = dr["poison_flag"].ToStringEx();
                    }
                    if (dr["nz_no"] != null)
                    {
                        model.nz_no = dr["nz_no"].ToStringEx();
                    }
                    if (dr["zl_type"] != null)
                    {
                        model.zl_type = dr["zl_type"].ToStringEx();
                    }
                    if (dr["jx_type"] != null)
                    {
                        model.jx_type = dr["jx_type"].ToStringEx();
                    }
                    if (dr["sour_bar"] != null)
                    {
                        model.sour_bar = dr["sour_bar"].ToStringEx();
                    }
                    if (dr["birth_com"] != null)
                    {
                        model.birth_com = dr["birth_com"].ToStringEx();
                    }
                    // The memo strings use plain ToString, so a NULL memo becomes an empty string.
                    // The numeric memos and stock_flag go through the extension helpers.
                    model.item_memo = dr["item_memo"].ToString();
                    model.str_memo1 = dr["str_memo1"].ToString();
                    model.str_memo2 = dr["str_memo2"].ToString();
                    model.str_memo3 = dr["str_memo3"].ToString();
                    model.num_memo1 = dr["num_memo1"].ToDecimal();
                    model.num_memo2 = dr["num_memo2"].ToDecimal();
                    model.num_memo3 = dr["num_memo3"].ToDecimal();
                    model.stock_flag = dr["stock_flag"].ToStringEx();
                    lst.Add(model);
                }
            }
            return lst;
        }

        /// <summary>
        /// 由一个DataRow序列化为Model
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<spec_packdetail> DataRowToModel(DataTable dts)
        {
            // Expects a table with softid, master_id, item_id, item_qty, sale_prc, the three vip
            // prices and sheet_sort. The GetPackDetailModels query selects no sheet_sort, so a
            // table from that query makes the sheet_sort lookup throw. Each field is parsed only
            // when its cell has text, so NULLs leave defaults.
            List<spec_packdetail> lst = new List<spec_packdetail>();
            
            spec_packdetail model = null;
            foreach (DataRow dr in dts.Rows)
            {
                // A new model is created for each row before the null check, and it is added to
                // the list only inside that check.
                model = new spec_packdetail();
                if (dr != null)
                {
                    if (dr["softid"] != null && dr["softid"].ToString() != "")
                    {
                        model.softid = int.Parse(dr["softid"].ToString());
                    }
                    if (dr["master_id"] != null && dr["master_id"].ToString() != "")
                    {
                        model.master_id = int.Parse(dr["master_id"].ToString());
                    }
                    if (dr["item_id"] != null && dr["item_id"].ToString() != "")
                    {
                        model.item_id = int.Parse(dr["item_id"].ToString());
                    }
                    if (dr["item_qty"] != null && dr["item_qty"].ToString() != "")
                    {
                        model.item_qty = decimal.Parse(dr["item_qty"].ToString());
                    }
                    if (dr["sale_prc"] != null && dr["sale_prc"].ToString() != "")
                    {
                        model.sale_prc = decimal.Parse(dr["sale_prc"].ToString());
                    }
                    if (dr["vip_prc"] != null && dr["vip_prc"].ToString() != "")
                    {
                        model.vip_prc = decimal.Parse(dr["vip_prc"].ToString());
                    }
                    if (dr["vip_prc2"] != null && dr["vip_prc2"].ToString() != "")
                    {
                        model.vip_prc2 = decimal.Parse(dr["vip_prc2"].ToString());
                    }
                    if (dr["vip_prc3"] != null && dr["vip_prc3"].ToString() != "")
                    {
                        model.vip_prc3 = decimal.Parse(dr["vip_prc3"].ToString());
                    }
                    // sheet_sort is the only field mapped here that GetMold does not map; it is
                    // parsed as an integer when present.
                    if (dr["sheet_sort"] != null && dr["sheet_sort"].ToString() != "")
                    {
                        model.sheet_sort = int.Parse(dr["sheet_sort"].ToString());
                    }
                    lst.Add(model);
                }
            }
            return lst;
        }

    }
}
