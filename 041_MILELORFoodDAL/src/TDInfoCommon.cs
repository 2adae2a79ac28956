/*
 * Maps rows that describe table fields into TDStructure objects. Unlike the neighbouring mappers,
 * this class does not derive from BaseCommon.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model.TDPrintModel;
using MILELOR.Utility;
namespace MILELOR.Food.DAL
{
    public class TDInfoCommon 
    {
        protected virtual List<TDStructure> ToModel(DataTable dt)
        {
            List<TDStructure> resutl = new List<TDStructure>();
            // The null-conditional chain sends a null table, or a table with no rows, straight to
            // returning the empty list.
            if (dt?.Rows?.Count > 0)
            {
                // Any exception while reading rows, such as one from a missing column, is logged,
                // and the rows converted before it are still returned.
                try
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // IsDisplay is false only when display_flag is exactly "0", and any other
                        // text, such as "1", makes it true.
                        resutl.Add(new TDStructure()
                        {
                            TableName = Utils.ToStringEx(dr["tableName"]),
                            FieldName = Utils.ToStringEx(dr["fieldName"]),
                            Description = Utils.ToStringEx(dr["fieldDesc"]),
                            IsDisplay = Utils.ToStringEx(dr["display_flag"]) == "0" ? false : true,
                            FieldOrder = Utils.ToIntEx(dr["field_order"]),
                            DataType = Utils.ToStringEx(dr["data_type"]),
                            ReportType = Utils.ToStringEx(dr["reportType"]),
                        });
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), ex);
                }
            }
            return resutl;

        }

    }
}
