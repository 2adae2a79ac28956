/*
 * Turns the rows of a DataTable into a list of pos_orderlock models, one model per row, in row
 * order. Each of the five fields is copied only when its column exists, so a query that selects
 * fewer columns still maps without error.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.DAL.Interface;
using System.Data;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ConvertToModel
{
    /// <summary>
    /// 预约Common
    /// </summary>
    public class OrderLockCommon : BaseCommon
    {
        #region 转换model
        /// <summary>
        /// Virtual, so a derived class can replace the mapping. A null table or a null Rows
        /// collection gives an empty list, never null.
        /// </summary>
        protected virtual List<pos_orderlock> ToModel(DataTable dt)
        {            
            List<pos_orderlock> result = new List<pos_orderlock>();
            if (dt == null || dt.Rows == null)
                return result;
            pos_orderlock tmpmodel = null;
            foreach (DataRow dr in dt.Rows)
            {
                tmpmodel = new pos_orderlock();
                // Columns are looked up on the row's own table. A missing column leaves that
                // property at whatever value a new pos_orderlock has.
                if (dr.Table.Columns.Contains("softid"))
                {
                    tmpmodel.softid = Utils.ToIntEx(dr["softid"]);
                }
                if (dr.Table.Columns.Contains("sheet_no"))
                {
                    tmpmodel.sheet_no = Utils.ToStringEx(dr["sheet_no"]);
                }
                if (dr.Table.Columns.Contains("jh_no"))
                {
                    tmpmodel.jh_no = Utils.ToStringEx(dr["jh_no"]);
                }
                if (dr.Table.Columns.Contains("openid"))
                {
                    tmpmodel.openid = Utils.ToStringEx(dr["openid"]);
                }
                if (dr.Table.Columns.Contains("ismanual"))
                {
                    tmpmodel.ismanual = Utils.ToIntEx(dr["ismanual"]);
                }
                result.Add(tmpmodel);
            }
            return result;
        }
        #endregion
    }
}
