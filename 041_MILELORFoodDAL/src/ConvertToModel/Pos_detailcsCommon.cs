/*
 * Maps POS formula detail rows into pos_detailcs models in table order and returns an empty list
 * for a null table; only diffPrc is optional, and every other column must be present.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ConvertToModel
{
    /// <summary>
    /// POS出库配方表结构类
    /// </summary>
    public class Pos_detailcsCommon : BaseCommon
    {
        protected List<pos_detailcs> ToModel(DataTable dts)
        {
            var list = new List<pos_detailcs>();
            if (dts == null || dts.Rows == null) return list;
            pos_detailcs model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new pos_detailcs();

                model.softid = dr["softid"].ToIntEx();
                model.sheet_no = dr["sheet_no"].ToStringEx();
                model.sheet_sort = dr["sheet_sort"].ToIntEx();
                model.child_id = dr["child_id"].ToIntEx();
                model.cs_qty = dr["cs_qty"].ToDecimal();
                model.cost_prc = dr["cost_prc"].ToDecimal();
                // Several columns land under different property names: item_name becomes
                // child_name, item_barcode becomes input_bar and print_flag becomes is_print, so
                // the query must supply them under the item-table names.
                model.child_name = dr["item_name"].ToStringEx();
                model.input_bar = dr["item_barcode"].ToStringEx();
                model.unit_no = dr["unit_no"].ToStringEx();
                model.add_range = dr["add_range"].ToDecimal();
                model.post_flag = dr["post_flag"].ToStringEx();
                model.post_time = dr["post_time"].ToDateTimeEx();
                model.child_sort = dr["child_sort"].ToIntEx();
                model.Item_Type = dr["Item_Type"].ToStringEx();
                model.is_print = dr["print_flag"].ToStringEx();
                model.org_range = dr["org_range"].ToDecimal();
                // Without a diffPrc column, diffprc keeps the model's initial value.
                if (dts.Columns.Contains("diffPrc"))
                    model.diffprc = dr["diffPrc"].ToDecimal();
                list.Add(model);
            }
            return list;
        }
    }
}
