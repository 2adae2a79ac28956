/*
 * Maps sale-area rows to bi_saleareaParam models, one per row in row order; a null table gives an
 * empty list.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    public class SaleAreaCommon : BaseCommon
    {
        /// <summary>
        /// This method is protected but not virtual, so subclasses can call the mapping but cannot
        /// override it.
        /// </summary>
        protected List<bi_saleareaParam> ToModel(DataTable dts)
        {
            List<bi_saleareaParam> models = new List<bi_saleareaParam>();
            bi_saleareaParam model = null;

            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    // A new model per row keeps list entries distinct.
                    model = new bi_saleareaParam();
                    // Only softid and branch_name are optional; the other seven columns are read
                    // unconditionally, so the table must have them or the DataRow indexer throws
                    // ArgumentException.
                    if (dts.Columns.Contains("softid"))
                    {
                        model.softid = Utils.ToIntEx(dr["softid"]);
                    }

                    model.branch_jg = Utils.ToStringEx(dr["branch_jg"]);
                    model.salearea_no = Utils.ToStringEx(dr["salearea_no"]);
                    model.salearea_name = Utils.ToStringEx(dr["salearea_name"]);
                    model.salearea_memo = Utils.ToStringEx(dr["salearea_memo"]);

                    if (dts.Columns.Contains("branch_name"))
                    {
                        model.branch_name = Utils.ToStringEx(dr["branch_name"]);
                    }
                    model.print_no1 = Utils.ToStringEx(dr["print_no1"]);
                    model.print_no2 = Utils.ToStringEx(dr["print_no2"]);
                    model.print_no3 = Utils.ToStringEx(dr["print_no3"]);

                    models.Add(model);
                }
            }

            return models;
        }
    }
}
