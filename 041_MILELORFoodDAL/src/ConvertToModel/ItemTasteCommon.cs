/*
 * Maps each row of an item taste table to a bi_itemtasteParam in row order; a null table returns
 * null and an empty table returns an empty list.
 */
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ConvertToModel
{
    /// <summary>
    /// 品项配件档
    /// </summary>
    public class ItemTasteCommon : BaseCommon
    {
        protected List<bi_itemtasteParam> ToModel(DataTable dts)
        {
            var list = new List<bi_itemtasteParam>();
            bi_itemtasteParam model = null;
            if (dts == null) return null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new bi_itemtasteParam();
                // Columns are read without Contains checks, so every listed column must be present
                // or the DataRow indexer throws ArgumentException; add_range is the only decimal,
                // and taste_sort and item_id are integers.
                model.softid = dr["softid"].ToIntEx();
                model.taste_no = dr["taste_no"].ToStringEx();
                model.taste_name = dr["taste_name"].ToStringEx();
                model.taste_type = dr["taste_type"].ToStringEx();
                model.qty_dou = dr["qty_dou"].ToStringEx();
                model.add_type = dr["add_type"].ToStringEx();
                model.add_range = dr["add_range"].ToDecimal();
                model.taste_sort = dr["taste_sort"].ToIntEx();
                model.addchg_flag = dr["addchg_flag"].ToStringEx();
                model.item_id = dr["item_id"].ToIntEx();
                list.Add(model);
            }
            return list;
        }
    }
}
