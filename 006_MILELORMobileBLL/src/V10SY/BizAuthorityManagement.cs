/*
 * Reads and writes the authority tables behind a menu and permission screen: operation types,
 * menus, the grant strings each operator group holds per menu item, the operator groups
 * themselves, and which group each operator belongs to. Every public method first requires
 * param.softid to equal -2 and otherwise returns bResult false with an error message and no
 * database access. Query methods build a SELECT with an optional quoted filter, map each row into
 * a model with softid set to -2, and return the list as a JSON string in oResult. Write methods
 * first queue every command for the whole input list and then run the queue in one call to a
 * DbHelperSQL transaction helper, treating a positive return as success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Text;

namespace MILELOR.Mobile.BLL.V10SY
{
    public class BizAuthorityManagement : IAuthorityManagement
    {
        /// <summary>
        /// Written only on the empty-result paths, where it is set to ErrorCode.NoRows and
        /// converted to its integer text for sErrCode; no method reads it before writing it.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a value can sit inside a '...' literal in the
            // string-built filters below, for example a'b becomes a''b and yields type_id='a''b'.
            // A null input gives back null.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 查询菜单里操作类型集合

        /// <summary>
        ///  查询菜单里操作类型集合
        /// </summary>
        /// <returns></returns>
        public override Result SelectOperTypeList(SelectTypeParam param)
        {
            Result objResult = new Result();
            List<yd_sys_t_oper_type> operList = new List<yd_sys_t_oper_type>();
            DataTable dt = new DataTable();
            objResult.bResult = false;
            // A null param or any softid other than -2 ends the call here with bResult false.
            if (param == null || param.softid != -2)
            {
                objResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return objResult;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select type_id,type_memo  FROM yd_sys_t_oper_type ");
            // Without a typeId every row of the table is returned; blank or whitespace-only values
            // count as no filter.
            if (!string.IsNullOrWhiteSpace(param.typeId))
                strSql.AppendFormat(" WHERE type_id='{0}'", EscapeSql(param.typeId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单里操作类型集合 参数sql： " + strSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(strSql.ToStringEx());
            // Only a table with at least one row is mapped; a null table or zero rows falls to the
            // NoRows branch.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                yd_sys_t_oper_type oper = null;
                foreach (DataRow item in dt.Rows)
                {
                    oper = new yd_sys_t_oper_type();
                    // The returned models carry the fixed softid -2 rather than anything read from
                    // the row.
                    oper.softid = -2;
                    oper.type_id = item["type_id"].ToStringEx();
                    oper.type_memo = item["type_memo"].ToStringEx();
                    operList.Add(oper);
                }
                // oResult holds the serialized list as a string; on the NoRows branch it is left
                // as the new Result had it.
                objResult.oResult = JsonHelp.ToString(operList);
                objResult.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.NoRows;
                objResult.sErrCode = ((int)errorEr).ToStringEx();
            }
            // bResult ends true whether or not rows were found, so callers tell an empty result
            // apart by sErrCode, not by bResult.
            objResult.bResult = true;
            return objResult;
        }
        #endregion

        #region 查询操作类型集合

        /// <summary>
        ///  查询操作类型集合
        /// </summary>
        /// <returns></returns>
        public override Result SelectMenuList(SelectParam param)
        {
            Result objResult = new Result();
            List<yd_sys_t_menu_i> menuList = new List<yd_sys_t_menu_i>();
            DataTable dt = new DataTable();
            objResult.bResult = false;
            if (param == null || param.softid != -2)
            {
                objResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return objResult;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select menu_id,menu_name,menu_flag,menu_type,only_id,grant_string FROM yd_sys_t_menu_i ");
            // Both filters are optional and combine with AND. When onlyId is x and menuId is y the
            // text becomes WHERE only_id='x' AND menu_id='y'; with only menuId set it becomes
            // WHERE menu_id='y'.
            if (!string.IsNullOrWhiteSpace(param.onlyId))
                strSql.AppendFormat(" WHERE only_id='{0}'", EscapeSql(param.onlyId));
            if (!string.IsNullOrWhiteSpace(param.menuId))
                strSql.AppendFormat(string.IsNullOrWhiteSpace(param.onlyId) ? " WHERE menu_id='{0}'" : " AND menu_id='{0}'", EscapeSql(param.menuId));

            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作类型集合 参数sql： " + strSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(strSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                yd_sys_t_menu_i menu = null;
                foreach (DataRow item in dt.Rows)
                {
                    menu = new yd_sys_t_menu_i();
                    menu.softid = -2;
                    menu.menu_id = item["menu_id"].ToStringEx();
                    menu.menu_name = item["menu_name"].ToStringEx();
                    menu.menu_flag = item["menu_flag"].ToStringEx();
                    menu.menu_type = item["menu_type"].ToStringEx();
                    menu.only_id = item["only_id"].ToStringEx();
                    menu.grant_string = item["grant_string"].ToStringEx();
                    menuList.Add(menu);
                }
                objResult.oResult = JsonHelp.ToString(menuList);
                objResult.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.NoRows;
                objResult.sErrCode = ((int)errorEr).ToStringEx();
            }
            objResult.bResult = true;
            return objResult;
        }

        #endregion

        #region 查询操作员权限组集合

        /// <summary>
        /// 查询操作员权限组集合
        /// </summary>
        /// <returns></returns>
        public override Result SelectOperMenuList(GetOperMenuParam param)
        {
            Result objResult = new Result();
            List<yd_sa_t_oper_grant> menuList = new List<yd_sa_t_oper_grant>();
            DataTable dt = new DataTable();
            objResult.bResult = false;
            if (param == null || param.softid != -2)
            {
                objResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return objResult;
            }
            string sWhere = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select oper_type,only_id,grant_string,update_time,max_change FROM yd_sa_t_oper_grant ");
            // Filters on operator group only; with no operType the grants of all groups and all
            // menu items are returned.
            if (!string.IsNullOrWhiteSpace(param.operType))
            {
                strSql.AppendFormat(" WHERE oper_type='{0}'", EscapeSql(param.operType));
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组对菜单类型集合 参数sql： " + strSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(strSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                yd_sa_t_oper_grant menu = null;
                foreach (DataRow item in dt.Rows)
                {
                    menu = new yd_sa_t_oper_grant();
                    menu.softid = -2;
                    menu.oper_type = item["oper_type"].ToStringEx();
                    menu.only_id = item["only_id"].ToStringEx();
                    menu.grant_string = item["grant_string"].ToStringEx();
                    menu.update_time = item["update_time"].ToStringEx();
                    // max_change is the only numeric column here and is converted with ToDecimalEx
                    // instead of being kept as text.
                    menu.max_change = item["max_change"].ToDecimalEx();
                    menuList.Add(menu);
                }
                objResult.oResult = JsonHelp.ToString(menuList);
                objResult.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.NoRows;
                objResult.sErrCode = ((int)errorEr).ToStringEx();
            }
            objResult.bResult = true;
            return objResult;
        }
        #endregion

        #region 添加修改操作员权限组对菜单类型

        /// <summary>
        /// 添加修改操作员权限组对菜单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperGrant(YdOperGrantParam param)
        {
            Result objResult = new Result();
            objResult.bResult = false;
            List<CommandInfo> cmdTranList = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            // Unlike the query methods this check does not test param for null first.
            if (param.softid != -2)
            {
                objResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return objResult;
            }
            #region 修改操作员权限组

            // Each grant is an upsert keyed on the pair oper_type and only_id. The existence check
            // reads the table before any queued command runs, so two list items with the same pair
            // are both judged by the table as it was before the call.
            foreach (yd_sa_t_oper_grant grant in param.operGrantList)
            {
                // Null key values are sent as empty strings so the count query always gets a value
                // for both parameters.
                if (!(DbHelperSQL.GetSingle("select count(1) from yd_sa_t_oper_grant where oper_type=@oper_type and only_id=@only_id",
                    new SqlParameter("@oper_type", grant.oper_type ?? string.Empty), new SqlParameter("@only_id", grant.only_id ?? string.Empty)).ToIntEx() > 0))
                {
                    StringBuilder strUp = new StringBuilder();
                    strUp.Append("INSERT INTO yd_sa_t_oper_grant (");
                    strUp.Append("oper_type,only_id,grant_string,update_time");
                    // A new grant row gets its update_time from the server clock through
                    // getdate().
                    strUp.Append(")VALUES(@oper_type,@only_id,@grant_string,getdate())");

                    // This array is rebuilt for every item, so each queued CommandInfo keeps its
                    // own parameters even though the variable is reused.
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@oper_type", SqlDbType.VarChar,4),
						new SqlParameter("@only_id", SqlDbType.VarChar,20),
						new SqlParameter("@grant_string", SqlDbType.VarChar,255)};
                    parameters[0].Value = grant.oper_type;
                    parameters[1].Value = grant.only_id;
                    parameters[2].Value = grant.grant_string;

                    cmdTranList.Add(new CommandInfo(strUp.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strUp.ToString());
                }
                else
                {
                    StringBuilder strUp = new StringBuilder();
                    strUp.Append("update yd_sa_t_oper_grant set ");
                    strUp.Append(" grant_string=@grant_string  ");
                    // The update changes only grant_string; update_time and max_change stay as
                    // they were.
                    strUp.Append(" where only_id=@only_id and oper_type=@oper_type ");

                    // The declared order here differs from the insert branch, so the Value
                    // assignments below follow the indexes of this array, not of the one above.
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@grant_string", SqlDbType.VarChar,255),
                        new SqlParameter("@only_id", SqlDbType.VarChar,20),
						new SqlParameter("@oper_type", SqlDbType.VarChar,4)};
                    parameters[0].Value = grant.grant_string;
                    parameters[1].Value = grant.only_id;
                    parameters[2].Value = grant.oper_type;
                    cmdTranList.Add(new CommandInfo(strUp.ToString(), parameters));

                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strUp.ToString());
                }
            }
            #endregion
            #region 执行最终sql语句

            // Nothing runs until the loop has finished; all queued inserts and updates go to
            // ExecuteSqlTranByUp together.
            if (cmdTranList != null && cmdTranList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(cmdTranList).ToIntEx() > 0)
                {
                    objResult.errMsg = "上传成功！";
                    objResult.bResult = true;
                }
                else
                {
                    objResult.errMsg = "上传失败！";
                }
            }
            else
            {
                // An empty operGrantList counts as success with the NoRows code and no database
                // write.
                objResult.bResult = true;
                errorEr = ErrorCode.NoRows;
                objResult.sErrCode = ((int)errorEr).ToStringEx();
            }
            #endregion
            return objResult;
        }

        #endregion

        #region 删除操作员权限组对菜单类型
        /// <summary>
        /// 删除操作员权限组对菜单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DeleteOperGrant(YdOperGrantParam param)
        {
            Result objResult = new Result();
            objResult.bResult = false;
            List<string> cmdTranList = new List<string>();
            StringBuilder strSql = null;
            if (param.softid != -2)
            {
                objResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return objResult;
            }
            #region 删除语句
            // The delete is keyed on oper_type alone, so every menu grant of that group is removed
            // whatever only_id the item carries.
            foreach (yd_sa_t_oper_grant grant in param.operGrantList)
            {
                strSql = new StringBuilder();
                strSql.Append("delete from yd_sa_t_oper_grant ");
                strSql.AppendFormat(" where oper_type='{0}' ", EscapeSql(grant.oper_type));
                // These are plain SQL strings, so the group value goes through EscapeSql and the
                // list is run with ExecuteSqlTran instead of the CommandInfo variant.
                cmdTranList.Add(strSql.ToString());
            }
            // The logged text is the full list of statements, serialized as JSON.
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组对菜单类型表 SQL语句：" + JsonHelp.ToString(cmdTranList));
            #endregion
            #region 执行最终sql语句

            if (cmdTranList != null && cmdTranList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTran(cmdTranList).ToIntEx() > 0)
                {
                    objResult.errMsg = "删除成功！";
                    objResult.bResult = true;
                }
                else
                {
                    objResult.errMsg = "删除失败！";
                }
            }
            else
            {
                objResult.bResult = true;
                errorEr = ErrorCode.NoRows;
                objResult.sErrCode = ((int)errorEr).ToStringEx();
            }
            #endregion
            return objResult;
        }
        #endregion

        #region 修改操作员的权限组
        /// <summary>
        /// 修改操作员的权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperator(YdOperatorParam param)
        {
            Result objResult = new Result();
            objResult.bResult = false;
            List<CommandInfo> cmdTranList = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -2)
            {
                objResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return objResult;
            }
            #region 修改操作员权限组

            // Each operator is an upsert keyed on oper_id: an unknown id is inserted with its
            // group, a known one only has its oper_type changed.
            foreach (yd_sa_t_operator_i oper in param.operatorList)
            {
                // GetCount receives the table name and a WHERE fragment built from the escaped id;
                // a count of zero selects the insert branch.
                if (!(DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", EscapeSql(oper.oper_id))) > 0))
                {
                    StringBuilder strUp = new StringBuilder();
                    strUp.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    strUp.Append(")VALUES(@oper_id,@oper_type)");

                    parameters = new SqlParameter[]
					{
						new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						new SqlParameter("@oper_type", SqlDbType.VarChar,4)};
                    parameters[0].Value = oper.oper_id;
                    parameters[1].Value = oper.oper_type;
                    cmdTranList.Add(new CommandInfo(strUp.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strUp.ToString());
                }
                else
                {
                    StringBuilder strUp = new StringBuilder();
                    strUp.Append("update yd_sa_t_operator_i set ");
                    strUp.Append(" oper_type=@oper_type ");
                    strUp.Append(" where oper_id=@oper_id ");

                    // The update parameters are declared as oper_type then oper_id, matching the
                    // index order of the Value assignments below.
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@oper_type", SqlDbType.VarChar,4),
                        new SqlParameter("@oper_id", SqlDbType.VarChar,4)};

                    parameters[0].Value = oper.oper_type;
                    parameters[1].Value = oper.oper_id;

                    cmdTranList.Add(new CommandInfo(strUp.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strUp.ToString());
                }
            }
            #endregion
            #region 执行最终sql语句

            // As in the other upserts, a positive return from the transaction helper is the only
            // path that sets bResult true after queuing.
            if (cmdTranList != null && cmdTranList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(cmdTranList).ToIntEx() > 0)
                {
                    objResult.errMsg = "上传成功！";
                    objResult.bResult = true;
                }
                else
                {
                    objResult.errMsg = "上传失败！";
                }
            }
            else
            {
                objResult.bResult = true;
                errorEr = ErrorCode.NoRows;
                objResult.sErrCode = ((int)errorEr).ToStringEx();
            }
            #endregion
            return objResult;
        }

        #endregion

        #region 查询操作员权限组
        /// <summary>
        /// 查询操作员权限组
        /// </summary>
        /// <returns></returns>
        public override Result SelectOperatorType(SelectTypeParam param)
        {
            Result objResult = new Result();
            List<yd_sa_t_operator_i_type> typeList = new List<yd_sa_t_operator_i_type>();
            DataTable dt = new DataTable();
            objResult.bResult = false;
            if (param == null || param.softid != -2)
            {
                objResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return objResult;
            }

            string sWhere = string.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select oper_type,oper_name,oper_status FROM yd_sa_t_operator_i_type ");
            // Same optional single filter as the operation type query, here applied to oper_type.
            if (!string.IsNullOrWhiteSpace(param.typeId))
                strSql.AppendFormat(" WHERE oper_type='{0}'", EscapeSql(param.typeId));

            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组 参数sql： " + strSql.ToStringEx());
            dt = DbHelperSQL.QueryTable(strSql.ToStringEx());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                yd_sa_t_operator_i_type type = null;
                foreach (DataRow item in dt.Rows)
                {
                    type = new yd_sa_t_operator_i_type();
                    type.softid = -2;
                    type.oper_type = item["oper_type"].ToStringEx();
                    type.oper_name = item["oper_name"].ToStringEx();
                    type.oper_status = item["oper_status"].ToStringEx();
                    typeList.Add(type);
                }
                objResult.oResult = JsonHelp.ToString(typeList);
                objResult.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.NoRows;
                objResult.sErrCode = ((int)errorEr).ToStringEx();
            }
            objResult.bResult = true;
            return objResult;
        }
        #endregion

        #region 修改操作员权限组

        /// <summary>
        /// 修改操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperatorType(YdOperatorTypeParam param)
        {
            Result objResult = new Result();
            objResult.bResult = false;
            List<CommandInfo> cmdTranList = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -2)
            {
                objResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return objResult;
            }
            #region 修改操作员权限组

            // Each group is an upsert on oper_type; an existing group has its name and status
            // replaced by the incoming values.
            foreach (yd_sa_t_operator_i_type type in param.operatorTypeList)
            {
                if (!(DbHelperSQL.GetCount("yd_sa_t_operator_i_type", string.Format(" oper_type='{0}'", EscapeSql(type.oper_type))) > 0))
                {
                    StringBuilder strUp = new StringBuilder();
                    strUp.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strUp.Append("oper_type,oper_name,oper_status");
                    strUp.Append(")VALUES(@oper_type,@oper_name,@oper_status)");

                    parameters = new SqlParameter[]
					{
						new SqlParameter("@oper_type", SqlDbType.VarChar,4),
						new SqlParameter("@oper_name", SqlDbType.VarChar,20),
						new SqlParameter("@oper_status", SqlDbType.VarChar,1)};
                    parameters[0].Value = type.oper_type;
                    parameters[1].Value = type.oper_name;
                    parameters[2].Value = type.oper_status;
                    cmdTranList.Add(new CommandInfo(strUp.ToString(), parameters));

                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strUp.ToString());
                }
                else
                {
                    StringBuilder strUp = new StringBuilder();
                    strUp.Append("update yd_sa_t_operator_i_type set ");
                    strUp.Append(" oper_name=@oper_name, oper_status=@oper_status ");
                    strUp.Append(" where  oper_type=@oper_type ");

                    // Parameters follow the SET and WHERE order of the statement: name, status,
                    // then the key.
                    parameters = new SqlParameter[]
					{
						new SqlParameter("@oper_name", SqlDbType.VarChar,20),
                        new SqlParameter("@oper_status", SqlDbType.VarChar,1),
						new SqlParameter("@oper_type", SqlDbType.VarChar,4)};

                    parameters[0].Value = type.oper_name;
                    parameters[1].Value = type.oper_status;
                    parameters[2].Value = type.oper_type;

                    cmdTranList.Add(new CommandInfo(strUp.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strUp.ToString());
                }
            }
            #endregion
            #region 执行最终sql语句

            if (cmdTranList != null && cmdTranList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(cmdTranList).ToIntEx() > 0)
                {
                    objResult.errMsg = "上传成功！";
                    objResult.bResult = true;
                }
                else
                {
                    objResult.errMsg = "上传失败！";
                }
            }
            else
            {
                objResult.bResult = true;
                errorEr = ErrorCode.NoRows;
                objResult.sErrCode = ((int)errorEr).ToStringEx();
            }
            #endregion
            return objResult;
        }

        #endregion

        #region 插入操作员权限组

        /// <summary>
        /// 插入操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result InsertOperatorType(YdOperatorTypeParam param)
        {
            Result objResult = new Result();
            objResult.bResult = false;
            List<CommandInfo> cmdTranList = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -2)
            {
                objResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return objResult;
            }
            #region 插入操作员权限组

            // Insert-only variant: any item whose oper_type already exists ends the call with an
            // error.
            foreach (yd_sa_t_operator_i_type type in param.operatorTypeList)
            {
                // Existence is checked against the table before anything is executed, so an
                // existing group found on any item aborts the whole batch.
                if (!(DbHelperSQL.GetCount("yd_sa_t_operator_i_type", string.Format(" oper_type='{0}'", EscapeSql(type.oper_type))) > 0))
                {
                    StringBuilder strUp = new StringBuilder();
                    strUp.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strUp.Append("oper_type,oper_name,oper_status");
                    strUp.Append(")VALUES(@oper_type,@oper_name,@oper_status)");

                    parameters = new SqlParameter[]
					{
						new SqlParameter("@oper_type", SqlDbType.VarChar,4),
						new SqlParameter("@oper_name", SqlDbType.VarChar,20),
						new SqlParameter("@oper_status", SqlDbType.VarChar,1)};
                    parameters[0].Value = type.oper_type;
                    parameters[1].Value = type.oper_name;
                    parameters[2].Value = type.oper_status;
                    cmdTranList.Add(new CommandInfo(strUp.ToString(), parameters));

                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strUp.ToString());
                }
                else
                {
                    // Returning here skips the execution step, so inserts already queued for
                    // earlier items in the list are never run.
                    objResult.errMsg = "操作员权限组已存在编号为[" + type.oper_type + "]的组别！";
                    objResult.bResult = false;
                    return objResult;
                }
            }
            #endregion
            #region 执行最终sql语句

            if (cmdTranList != null && cmdTranList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(cmdTranList).ToIntEx() > 0)
                {
                    objResult.errMsg = "上传成功！";
                    objResult.bResult = true;
                }
                else
                {
                    objResult.errMsg = "上传失败！";
                }
            }
            else
            {
                // An empty operatorTypeList is reported as a plain success, not with the NoRows
                // code the other write methods use.
                objResult.errMsg = "上传成功！";
                objResult.bResult = true;
            }
            #endregion
            return objResult;
        }
        #endregion

        #region 删除权限组

        /// <summary>
        /// 删除权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelOperatorType(YdOperatorTypeParam param)
        {
            Result objResult = new Result();
            objResult.bResult = false;
            List<string> cmdTranList = new List<string>();
            if (param.softid != -2)
            {
                objResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return objResult;
            }
            #region 删除操作员权限组

            // Each removed group produces three statements in this order: move its operators to
            // group '0', delete its menu grants, then delete the group row itself.
            foreach (yd_sa_t_operator_i_type type in param.operatorTypeList)
            {
                StringBuilder strUp = new StringBuilder();
                strUp.Append("update yd_sa_t_operator_i set ");
                // Operators are not deleted; they are reassigned to the group code '0'.
                strUp.Append(" oper_type='0' ");
                strUp.AppendFormat(" where oper_type='{0}' ", EscapeSql(type.oper_type));

                cmdTranList.Add(strUp.ToString());


                StringBuilder strDel = new StringBuilder();
                strDel.Append("delete from yd_sa_t_oper_grant ");
                // As in DeleteOperGrant, all grants of the group go regardless of menu item.
                strDel.AppendFormat(" where oper_type='{0}' ", EscapeSql(type.oper_type));

                cmdTranList.Add(strDel.ToString());

                StringBuilder strUpType = new StringBuilder();
                strUpType.Append("delete from yd_sa_t_operator_i_type ");
                strUpType.AppendFormat(" where oper_type='{0}' ", EscapeSql(type.oper_type));
                cmdTranList.Add(strUpType.ToString());
            }
            // All three statements of every group are collected into one list before the single
            // ExecuteSqlTran call.
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组 SQL语句：" + JsonHelp.ToString(cmdTranList));
            #endregion
            #region 执行最终sql语句

            if (cmdTranList != null && cmdTranList.Count > 0)
            {
                // A positive return is treated as success, and the failure branch sets bResult
                // false explicitly, though it already was.
                if (DbHelperSQL.ExecuteSqlTran(cmdTranList).ToIntEx() > 0)
                {
                    objResult.errMsg = "删除成功！";
                    objResult.bResult = true;
                }
                else
                {
                    objResult.errMsg = "删除失败！";
                    objResult.bResult = false;
                }
            }
            else
            {
                // An empty operatorTypeList leads here: success with the NoRows code and nothing
                // executed.
                objResult.bResult = true;
                errorEr = ErrorCode.NoRows;
                objResult.sErrCode = ((int)errorEr).ToStringEx();
            }
            #endregion
            return objResult;
        }

        #endregion


    }
}
