/*
 * Maps brand rows from a DataTable to bi_brandParam objects, copying brand_no, brand_name and
 * brand_py only when each column is present.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MILELOR.Food.DAL
{
    public class BrandCommon : BaseCommon
    {
        #region DataTableToModel
        /// <summary>
        /// Unlike the branch mapper, a null table gives an empty list, not null, so callers can
        /// enumerate the result without a null check.
        /// </summary>
        protected virtual List<bi_brandParam> ToModel(DataTable dts)
        {
            List<bi_brandParam> lstbrand = new List<bi_brandParam>();

            bi_brandParam brand = null;
            if (dts != null)
            {
                foreach (DataRow dr in dts.Rows)
                {
                    brand = new bi_brandParam();
                    if (dts.Columns.Contains("brand_no"))
                    {
                        brand.brand_no = dr["brand_no"].ToStringEx();
                    }
                    if (dts.Columns.Contains("brand_name"))
                    {
                        brand.brand_name = dr["brand_name"].ToStringEx();
                    }
                    if (dts.Columns.Contains("brand_py"))
                    {
                        brand.brand_py = dr["brand_py"].ToStringEx();
                    }
                    // One object is added per row even when none of the three columns exists; all
                    // its fields then stay at their defaults.
                    lstbrand.Add(brand);
                }
            }
            return lstbrand;
        }
        #endregion
    }
}
