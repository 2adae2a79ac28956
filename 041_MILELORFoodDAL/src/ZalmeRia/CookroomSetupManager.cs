/*
 * Reads the cb_no values of setup_type 2 rows in bi_cookroom_setup for one item, branch and tenant
 * by running a built SQL string on that tenant's DbHelper, then maps the rows with the inherited
 * ToModel.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ConvertToModel;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Model.SrvModel;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class CookroomSetupManager : CookroomSetupCommon, ICookroomSetupManager
    {
        #region 扩展方法
        /// <summary>
        /// 获取厨打方式 非固定厨房
        /// </summary>
        public List<bi_cookroomParam> GetCb_No(int? softid, int? Item_id, string branch_no)
        {
            global::System.Text.StringBuilder strSql = new global::System.Text.StringBuilder();
            // branch_no becomes empty when null, and its backslashes and single quotes are doubled
            // because it sits inside a quoted literal; a null Item_id concatenates as an empty
            // string, giving item_id=''.
            strSql.Append("select cb_no from bi_cookroom_setup " +
                " where item_id='" + Item_id + "' and setup_type='2' and branch_no='" + (branch_no ?? "").Replace("\\", "\\\\").Replace("'", "''") + "' and softid=" + softid);
            DataTable dt = new DbHelper((int)softid).QueryTable(Utils.ToStringEx(strSql));

            return ToModel(dt);
        }

        #endregion
    }
}
