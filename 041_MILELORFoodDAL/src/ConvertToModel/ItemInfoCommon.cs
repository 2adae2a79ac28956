/*
 * Turns a DataTable of item rows into a list of bi_itemParam models, one per row, in table order.
 * Each field is copied only when the table has a column of that name, so one converter serves
 * queries that select different column sets, and absent fields keep the model's defaults. Before
 * the loop it loads the spec current-price results once for the given softid. Items whose
 * currentprc_flag is "1" then get their matching entry attached by item_id. A few values are
 * derived per row: isPrimary from itemcs_flag, item_qty from cs_qty with a default of 1, and a
 * floor of 1 on unit_factor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Food.Model.spec;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ConvertToModel
{
    /// <summary>
    /// 品项档
    /// </summary>
    public class ItemInfoCommon : BaseCommon
    {
        /// <summary>
        /// Protected, so derived data-access classes call it on their own query results; softid
        /// selects which spec price list is loaded. It returns null, not an empty list, when dts is
        /// null, so callers must check the result for null.
        /// </summary>
        protected List<bi_itemParam> ToModel(DataTable dts, int softid = 0, string branch_jg = "0000")
        {
            // Fixed at 1 and used only as the lower bound for unit_factor at the end of each row.
            var sTotalRow = 1;
            var list = new List<bi_itemParam>();
            bi_itemParam model = null;
            // The null check comes before the spec lookup, so a null table returns null without
            // querying the spec price list.
            if (dts == null) return null;
            // Loaded once for the whole table rather than per row; every row flagged for current
            // pricing searches this same list by item_id.
            var lstSpec_currentprice_result = Manager.Spec.GetListSpec_currentprice_result(softid);
            foreach (DataRow dr in dts.Rows)
            {
                // A fresh model per row; fields whose columns are missing keep whatever
                // bi_itemParam initializes them to.
                model = new bi_itemParam();
                // Each column is tested with Contains before it is read, because indexing a
                // DataRow by a missing column name throws ArgumentException; this lets the
                // converter accept partial result sets.
                if (dr.Table.Columns.Contains("softid"))
                    model.softid = dr["softid"].ToIntEx();
                if (dr.Table.Columns.Contains("item_id"))
                    model.item_id = dr["item_id"].ToIntEx();
                if (dr.Table.Columns.Contains("cls_no"))
                    model.cls_no = dr["cls_no"].ToStringEx();
                if (dr.Table.Columns.Contains("brand_no"))
                    model.brand_no = dr["brand_no"].ToStringEx();
                if (dr.Table.Columns.Contains("item_flag"))
                    model.item_flag = dr["item_flag"].ToStringEx();
                if (dr.Table.Columns.Contains("item_subno"))
                    model.item_subno = dr["item_subno"].ToStringEx();
                if (dr.Table.Columns.Contains("item_barcode"))
                    model.item_barcode = dr["item_barcode"].ToStringEx();
                if (dr.Table.Columns.Contains("item_name"))
                    model.item_name = dr["item_name"].ToStringEx();
                if (dr.Table.Columns.Contains("item_alias"))
                    model.item_alias = dr["item_alias"].ToStringEx();
                if (dr.Table.Columns.Contains("py_code"))
                    model.py_code = dr["py_code"].ToStringEx();
                if (dr.Table.Columns.Contains("unit_no"))
                    model.unit_no = dr["unit_no"].ToStringEx();
                if (dr.Table.Columns.Contains("maxunit_no"))
                    model.maxunit_no = dr["maxunit_no"].ToStringEx();
                if (dr.Table.Columns.Contains("unit_factor"))
                    model.unit_factor = dr["unit_factor"].ToDecimal();
                // item_size, and later the dcb and many_flag fields, use plain object ToString
                // instead of ToStringEx; for a database null the DataRow returns DBNull.Value,
                // whose ToString is an empty string.
                if (dr.Table.Columns.Contains("item_size"))
                    model.item_size = dr["item_size"].ToString();
                // in_prc through out_prc5 are each read independently with ToDecimal; nothing here
                // derives one price from another.
                if (dr.Table.Columns.Contains("in_prc"))
                    model.in_prc = dr["in_prc"].ToDecimal();
                if (dr.Table.Columns.Contains("sale_prc"))
                    model.sale_prc = dr["sale_prc"].ToDecimal();
                if (dr.Table.Columns.Contains("vipdesk_prc"))
                    model.vipdesk_prc = dr["vipdesk_prc"].ToDecimal();
                if (dr.Table.Columns.Contains("togo_prc"))
                    model.togo_prc = dr["togo_prc"].ToDecimal();
                if (dr.Table.Columns.Contains("house_prc"))
                    model.house_prc = dr["house_prc"].ToDecimal();
                if (dr.Table.Columns.Contains("viphouse_prc"))
                    model.viphouse_prc = dr["viphouse_prc"].ToDecimal();
                if (dr.Table.Columns.Contains("base_prc"))
                    model.base_prc = dr["base_prc"].ToDecimal();
                if (dr.Table.Columns.Contains("dist_prc"))
                    model.dist_prc = dr["dist_prc"].ToDecimal();
                if (dr.Table.Columns.Contains("out_prc1"))
                    model.out_prc1 = dr["out_prc1"].ToDecimal();
                if (dr.Table.Columns.Contains("out_prc2"))
                    model.out_prc2 = dr["out_prc2"].ToDecimal();
                if (dr.Table.Columns.Contains("out_prc3"))
                    model.out_prc3 = dr["out_prc3"].ToDecimal();
                if (dr.Table.Columns.Contains("out_prc4"))
                    model.out_prc4 = dr["out_prc4"].ToDecimal();
                if (dr.Table.Columns.Contains("out_prc5"))
                    model.out_prc5 = dr["out_prc5"].ToDecimal();
                if (dr.Table.Columns.Contains("sup_no"))
                    model.sup_no = dr["sup_no"].ToStringEx();
                if (dr.Table.Columns.Contains("item_status"))
                    model.item_status = dr["item_status"].ToStringEx();
                if (dr.Table.Columns.Contains("integral_rate"))
                    model.integral_rate = dr["integral_rate"].ToDecimal();
                if (dr.Table.Columns.Contains("sale_flag"))
                    model.sale_flag = dr["sale_flag"].ToStringEx();
                if (dr.Table.Columns.Contains("stock_flag"))
                    model.stock_flag = dr["stock_flag"].ToStringEx();
                if (dr.Table.Columns.Contains("zk_flag"))
                    model.zk_flag = dr["zk_flag"].ToStringEx();
                if (dr.Table.Columns.Contains("item_sort"))
                    model.item_sort = dr["item_sort"].ToIntEx();
                if (dr.Table.Columns.Contains("product_area"))
                    model.product_area = dr["product_area"].ToStringEx();
                if (dr.Table.Columns.Contains("do_time"))
                    model.do_time = dr["do_time"].ToDecimal();
                if (dr.Table.Columns.Contains("temp_flag"))
                    model.temp_flag = dr["temp_flag"].ToStringEx();
                if (dr.Table.Columns.Contains("snack_flag"))
                    model.snack_flag = dr["snack_flag"].ToStringEx();
                // The value "1" later triggers the spec price lookup; any other value, or a
                // missing column, leaves spec_currentprice untouched.
                if (dr.Table.Columns.Contains("currentprc_flag"))
                    model.currentprc_flag = dr["currentprc_flag"].ToStringEx();

                if (dr.Table.Columns.Contains("foodcssc_flag"))
                    model.foodcssc_flag = dr["foodcssc_flag"].ToStringEx();

                if (dr.Table.Columns.Contains("big_barcode"))
                    model.big_barcode = dr["big_barcode"].ToStringEx();
                if (dr.Table.Columns.Contains("big_inprc"))
                    model.big_inprc = dr["big_inprc"].ToDecimal();
                if (dr.Table.Columns.Contains("big_saleprc"))
                    model.big_saleprc = dr["big_saleprc"].ToDecimal();
                if (dr.Table.Columns.Contains("big_vipprc"))
                    model.big_vipprc = dr["big_vipprc"].ToDecimal();
                if (dr.Table.Columns.Contains("big_baseprc"))
                    model.big_baseprc = dr["big_baseprc"].ToDecimal();
                if (dr.Table.Columns.Contains("big_distprc"))
                    model.big_distprc = dr["big_distprc"].ToDecimal();
                if (dr.Table.Columns.Contains("print_flag"))
                    model.print_flag = dr["print_flag"].ToStringEx();
                if (dr.Table.Columns.Contains("print_lable"))
                    model.print_lable = dr["print_lable"].ToStringEx();
                if (dr.Table.Columns.Contains("weigh_flag"))
                    model.weigh_flag = dr["weigh_flag"].ToStringEx();
                if (dr.Table.Columns.Contains("cs_flag"))
                    model.cs_flag = dr["cs_flag"].ToStringEx();

                // isPrimary is set only inside this block, so without an itemcs_flag column it
                // keeps the model default. With the column, exactly the string "1" gives true, and
                // anything else, including "01" or empty, gives false.
                if (dr.Table.Columns.Contains("itemcs_flag"))
                {
                    model.itemcs_flag = dr["itemcs_flag"].ToStringEx();
                    model.isPrimary = model.itemcs_flag == "1" ? true : false;
                }
                if (dr.Table.Columns.Contains("item_memo"))
                    model.item_memo = dr["item_memo"].ToStringEx();
                // cs_qty fills item_qty, not a field of the same name. When the column is absent
                // the quantity defaults to 1: a plain item query yields item_qty 1, while a row
                // carrying cs_qty 2.5 yields 2.5.
                if (dr.Table.Columns.Contains("cs_qty"))
                    model.item_qty = dr["cs_qty"].ToDecimal();
                else
                    model.item_qty = 1;
                if (dr.Table.Columns.Contains("sup_name"))
                    model.sup_name = dr["sup_name"].ToStringEx();

                if (dr.Table.Columns.Contains("cls_name"))
                    model.cls_name = dr["cls_name"].ToStringEx();

                if (dr.Table.Columns.Contains("brand_name"))
                    model.brand_name = dr["brand_name"].ToStringEx();

                if (dr.Table.Columns.Contains("dcb_flag"))
                    model.dcb_flag = dr["dcb_flag"].ToString();
                if (dr.Table.Columns.Contains("dcb_no"))
                    model.dcb_no = dr["dcb_no"].ToString();
                if (dr.Table.Columns.Contains("child_dcb_no"))
                    model.child_dcb_no = dr["child_dcb_no"].ToString();
                if (dr.Table.Columns.Contains("many_flag"))
                    model.many_flag = dr["many_flag"].ToString();
                //配方附加项
                if (dr.Table.Columns.Contains("csprn_flag"))
                    model.csprn_flag = dr["csprn_flag"].ToString();
                if (dr.Table.Columns.Contains("child_id"))
                    model.child_id = dr["child_id"].ToIntEx();
                if (dr.Table.Columns.Contains("output_flag"))
                    model.output_flag = dr["output_flag"].ToStringEx();
                if (dr.Table.Columns.Contains("manyprn_flag"))
                    model.manyprn_flag = dr["manyprn_flag"].ToStringEx();
                if (dr.Table.Columns.Contains("cls_sort"))
                    model.cls_sort = dr["cls_sort"].ToStringEx();
                if (dr.Table.Columns.Contains("sup_man"))
                    model.sup_man = dr["sup_man"].ToStringEx();
                if (dr.Table.Columns.Contains("sup_addr"))
                    model.sup_addr = dr["sup_addr"].ToStringEx();
                if (dr.Table.Columns.Contains("sup_email"))
                    model.sup_email = dr["sup_email"].ToStringEx();
                if (dr.Table.Columns.Contains("sup_fax"))
                    model.sup_fax = dr["sup_fax"].ToStringEx();
                if (dr.Table.Columns.Contains("sup_mobile"))
                    model.sup_mobile = dr["sup_mobile"].ToStringEx();
                if (dr.Table.Columns.Contains("sup_tel"))
                    model.sup_tel = dr["sup_tel"].ToStringEx();
                if (dr.Table.Columns.Contains("sup_status"))
                    model.sup_status = dr["sup_status"].ToStringEx();
                if (dr.Table.Columns.Contains("is_tmpfood"))
                    model.is_tmpfood = dr["is_tmpfood"].ToStringEx();
                if (dr.Table.Columns.Contains("menu_no"))
                    model.menu_no = dr["menu_no"].ToStringEx();
                if (dr.Table.Columns.Contains("menu_cls_no"))
                    model.menu_cls_no = dr["menu_cls_no"].ToStringEx();


                // Raises unit_factor to at least 1, so 0 or 0.5 becomes 1 while 12 stays 12.
                // Because this runs after the column reads, it also applies when no unit_factor
                // column was present.
                if (model.unit_factor <= sTotalRow)
                    model.unit_factor = sTotalRow;

                // Only rows whose currentprc_flag is exactly "1" look up a spec price.
                if (model.currentprc_flag == "1")
                {
                    // The first entry whose item_id equals this row's item_id is taken; when the
                    // search yields null nothing is assigned, and spec_currentprice stays as it
                    // was.
                    var _spec_currentprice_result = lstSpec_currentprice_result.Find(x => x.item_id == model.item_id);
                    if (_spec_currentprice_result != null)
                        model.spec_currentprice = _spec_currentprice_result;
                }

                // Rows are added in DataTable order, so the result keeps the query's ordering.
                list.Add(model);
            }
            // A non-null table with no rows yields an empty list, unlike the null result for a
            // null table.
            return list;
        }
    }
}
