/*
 * Converts item quantity query results to bi_itemnothingParam lists in two ways: a generic
 * JsonHelp mapping, and a fixed column-by-column mapping that rounds quantities.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 菜品不分价格表优化 公共方法
    /// </summary>
    public class ItemNothingCommon : BaseCommon
    {
        protected virtual List<bi_itemnothingParam> To(DataTable dt)
        {
            // A null table or one with no rows yields an empty list, never null.
            if (dt?.Rows?.Count > 0)
            {
                return JsonHelp.DataTableChangeList<bi_itemnothingParam>(dt);
            }
            return new List<bi_itemnothingParam>();
        }

        protected virtual List<bi_itemnothingParam> ToModels(DataTable dts)
        {
            List<bi_itemnothingParam> ModelList = new List<bi_itemnothingParam>();
            bi_itemnothingParam model = null;
            // Unlike To, a null table here returns null rather than an empty list.
            if (dts == null)
            {
                return null;
            }
            foreach (DataRow dr in dts.Rows)
            {
                model = new bi_itemnothingParam();
                // Every listed column must exist, because the DataRow indexer throws for a missing
                // one.
                model.item_id = Utils.ToIntEx(dr["item_id"]);
                model.branch_jg = Utils.ToStringEx(dr["branch_jg"]);
                model.item_subno = Utils.ToStringEx(dr["item_subno"]);
                model.item_name = Utils.ToStringEx(dr["item_name"]);
                // unit_name is filled from the unit_no column.
                model.unit_name = Utils.ToStringEx(dr["unit_no"]);
                model.item_size = Utils.ToStringEx(dr["item_size"]); //单品价格表有规格这一个字段
                // Quantities are rounded to two places by formatting and parsing back. For
                // example, 3.14159 becomes "3.14" and then 3.14.
                model.kq_qty = Utils.ToDecimal(Utils.ToDecimal(dr["kq_qty"]).ToString("0.00"));
                model.use_qty = Utils.ToDecimal(Utils.ToDecimal(dr["use_qty"]).ToString("0.00"));
                model.odd_qty = Utils.ToDecimal(Utils.ToDecimal(dr["odd_qty"]).ToString("0.00"));
                ModelList.Add(model);
            }
            return ModelList;
        }
    }
}
