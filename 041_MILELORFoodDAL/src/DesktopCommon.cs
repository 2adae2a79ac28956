/*
 * Turns a menu query result into a list of sys_menu_userParam models, one per row, with every
 * field read as a string through Utils.ToStringEx.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;

namespace MILELOR.Food.DAL
{
    public class DesktopCommon : BaseCommon
    {
        /// <summary>
        /// 组装成model集合
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        protected virtual List<sys_menu_userParam> ToModles(DataTable dts)
        {
            List<sys_menu_userParam> models = new List<sys_menu_userParam>();
            sys_menu_userParam model = null;
            // A null table gives null, not an empty list, so callers must test for null before
            // iterating.
            if (dts == null)
            {
                return null;
            }

            // No column check is made: a table missing any of the five columns makes the DataRow
            // indexer throw ArgumentException.
            foreach (DataRow dr in dts.Rows)
            {
                model = new sys_menu_userParam();
                model.menu_name = Utils.ToStringEx(dr["menu_name"]);
                model.menu_id = Utils.ToStringEx(dr["menu_id"]);
                model.menu_module = Utils.ToStringEx(dr["menu_module"]);
                model.display_flag = Utils.ToStringEx(dr["display_flag"]);
                model.module_name = Utils.ToStringEx(dr["module_name"]);
                models.Add(model);
            }
            return models;
        }
    }
}
