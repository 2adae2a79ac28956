/*
 * Maps each row of a table to a pos_reminder_flowParam, in row order, and returns the list; a null
 * table gives an empty list.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 到货提醒
    /// </summary>
    public class ReminderFlowCommon  : BaseCommon
    {
        /// <summary>
        /// 组装成model集合
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        protected virtual List<pos_reminder_flowParam> DataRowToModel(DataTable dataTable)
        {
            List<pos_reminder_flowParam> models =new List<pos_reminder_flowParam>();

            if (dataTable != null)
            {
                // Unlike the mappers that test Columns.Contains, all eight columns are read
                // unconditionally, so the table must contain each of them or the DataRow indexer
                // throws ArgumentException.
                foreach (DataRow row in dataTable.Rows)
                {
                    // oper_date goes through Utils.ToDateTimeEx and item_id through Utils.ToIntEx;
                    // the other six fields are read as strings.
                    models.Add(new pos_reminder_flowParam
                    {
                        branch_no =Utils.ToStringEx(row["branch_no"]),
                        oper_id = Utils.ToStringEx(row["oper_id"]),
                        oper_date =Utils.ToDateTimeEx(row["oper_date"]),
                        item_name = Utils.ToStringEx(row["item_name"]),
                        sheet_no =Utils.ToStringEx(row["sheet_no"]),
                        oper_type =Utils.ToStringEx(row["oper_type"]),
                        item_subno = Utils.ToStringEx(row["item_subno"]),
                        item_id =Utils.ToIntEx(row["item_id"])
                 
                    });
                
                }
            }
            return models;
        }
    }
}
