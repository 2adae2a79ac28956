/*
 * Reads and maintains operator groups, menus, operation types, operators and group-to-menu grants
 * in SQL tables, and returns each outcome as a Result whose payload is a JSON string. Every public
 * method first requires softid to equal -7. Read methods build SELECT text with EscapeSql-escaped
 * filter values formatted into it, run it through DbHelperSQL.QueryTable, and map each row into a
 * model list serialized by JsonHelp. Write methods queue one or more commands per list item and
 * run the whole queue in a single DbHelperSQL call after the loop; the upsert methods query the
 * database for each item first to choose between INSERT and UPDATE. The only shared state is
 * errorEr, which the empty-result branches set before copying its integer value into sErrCode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.DBUtility;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Every public method overrides a member of IAuthorityManagement, and each call builds its own
    /// Result, so methods do not depend on being called in any order.
    /// </summary>
    public class BizAuthorityManagement : IAuthorityManagement
    {
        /// <summary>
        /// Assigned only in the empty-result branches and converted to an integer in sErrCode
        /// straight away; no method reads it otherwise, so whatever it holds between calls has no
        /// effect.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Doubles each single quote so that a value formatted between quotes in SQL text stays one
        /// literal, e.g. O'Neil becomes O''Neil. Null is returned as null, and AppendFormat or
        /// string.Format then writes nothing, giving a condition such as type_id=''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询菜单里操作类型集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOperTypeList(SelectTypeParam param)
        {
            Result result = new Result();
            List<yd_sys_t_oper_type> list = new List<yd_sys_t_oper_type>();
            DataTable dtResult = new DataTable();

            // bResult starts false so that the validation return below reports failure; it is set
            // true only after the query has run.
            result.bResult = false;
            // A null param or any softid other than -7 returns at once with the enterprise-ID
            // error message, and no SQL runs.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select type_id,type_memo  FROM yd_sys_t_oper_type ");
            // The type filter is optional: a null, empty or whitespace typeId returns every row.
            // With typeId "A1" the text ends in WHERE type_id='A1'.
            if (!string.IsNullOrWhiteSpace(param.typeId)) strSql.AppendFormat(" WHERE type_id='{0}'",
                                                                              EscapeSql(param.typeId));
            // The complete SQL text, including the filter value, is written to the debug log
            // before it runs.
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单里操作类型集合 参数sql： " + UtilityHandler.ToStringEx(strSql));

            dtResult = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));

            // A null table, a null row collection and zero rows all go to the empty branch.
            if (dtResult != null && dtResult.Rows != null && dtResult.Rows.Count > 0)
            {
                yd_sys_t_oper_type operObj = null;
                foreach (DataRow dr in dtResult.Rows)
                {
                    operObj = new yd_sys_t_oper_type();
                    // softid is set to the constant -7, the only value the guard accepts; it is
                    // not read from the row.
                    operObj.softid = -7;
                    operObj.type_id = UtilityHandler.ToStringEx(dr["type_id"]);
                    operObj.type_memo = UtilityHandler.ToStringEx(dr["type_memo"]);
                    list.Add(operObj);
                }
                // oResult carries the list as a JSON string, not as objects; errMsg is set only
                // when rows were found.
                result.oResult = JsonHelp.ToString(list);
                result.errMsg = "查询成功！";
            }
            else
            {
                // An empty result still ends with bResult true (see below), so callers tell "no
                // data" apart by sErrCode holding the integer of InfoEmpty, with oResult and
                // errMsg left unset.
                errorEr = ErrorCode.InfoEmpty;
                result.sErrCode = UtilityHandler.ToStringEx(((int)errorEr));
            }
            // Set true on both the found and the empty path; only the softid guard returns false.
            result.bResult = true;
            return result;
        }
                /// <summary>
        /// 查询菜单集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectMenuList(SelectParam param)
        {
            Result result = new Result();
            List<yd_sys_t_menu_i> list = new List<yd_sys_t_menu_i>();
            DataTable dtResult = new DataTable();

            result.bResult = false;
            // Same guard as the other read methods: null param or a softid other than -7 returns
            // failure before any query.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select menu_id,menu_name,menu_flag,menu_type,only_id,grant_string FROM yd_sys_t_menu_i ");
            // The two optional filters combine. onlyId "M01" alone gives WHERE only_id='M01';
            // adding menuId "X" gives WHERE only_id='M01' AND menu_id='X'; menuId "X" alone gives
            // WHERE menu_id='X'.
            if (!string.IsNullOrWhiteSpace(param.onlyId)) strSql.AppendFormat(" WHERE only_id='{0}'",
                                                                              EscapeSql(param.onlyId));
            // The WHERE-or-AND choice must use the same test as the onlyId line above, otherwise
            // the text gets two WHERE keywords or an AND with no WHERE.
            if (!string.IsNullOrWhiteSpace(param.menuId)) strSql.AppendFormat(string.IsNullOrWhiteSpace(param.onlyId) ? " WHERE menu_id='{0}'" : " AND menu_id='{0}'",
                                                                              EscapeSql(param.menuId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单集合 参数sql： " + UtilityHandler.ToStringEx(strSql));

            dtResult = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));

            if (dtResult != null && dtResult.Rows != null && dtResult.Rows.Count > 0)
            {
                yd_sys_t_menu_i menuObj = null;
                foreach (DataRow dr in dtResult.Rows)
                {
                    menuObj = new yd_sys_t_menu_i();
                    menuObj.softid = -7;
                    menuObj.menu_id = UtilityHandler.ToStringEx(dr["menu_id"]);
                    menuObj.menu_name = UtilityHandler.ToStringEx(dr["menu_name"]);
                    menuObj.menu_flag = UtilityHandler.ToStringEx(dr["menu_flag"]);
                    menuObj.menu_type = UtilityHandler.ToStringEx(dr["menu_type"]);
                    menuObj.only_id = UtilityHandler.ToStringEx(dr["only_id"]);
                    // grant_string is copied through as text and not interpreted here.
                    menuObj.grant_string = UtilityHandler.ToStringEx(dr["grant_string"]);
                    list.Add(menuObj);
                }
                // All six columns of every row are included in the JSON list.
                result.oResult = JsonHelp.ToString(list);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.InfoEmpty;
                result.sErrCode = UtilityHandler.ToStringEx(((int)errorEr));
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 查询操作员权限组对菜单类型集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOperMenuList(GetOperMenuParam param)
        {
            Result result = new Result();
            List<yd_sa_t_oper_grant> list = new List<yd_sa_t_oper_grant>();
            DataTable dtResult = new DataTable();

            result.bResult = false;
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select oper_type,only_id,grant_string,update_time,max_change FROM yd_sa_t_oper_grant ");
            // Without an operType every group's grant rows are returned; with one, only that
            // group's rows.
            if (!string.IsNullOrWhiteSpace(param.operType))
            {
                strSql.AppendFormat(" WHERE oper_type='{0}'",
                                                                              EscapeSql(param.operType));
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组对菜单类型集合 参数sql： " + UtilityHandler.ToStringEx(strSql));

            dtResult = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));

            if (dtResult != null && dtResult.Rows != null && dtResult.Rows.Count > 0)
            {
                yd_sa_t_oper_grant operGrantObj = null;
                foreach (DataRow dr in dtResult.Rows)
                {
                    operGrantObj = new yd_sa_t_oper_grant();
                    operGrantObj.softid = -7;
                    operGrantObj.oper_type = UtilityHandler.ToStringEx(dr["oper_type"]); 
                    operGrantObj.only_id = UtilityHandler.ToStringEx(dr["only_id"]);
                    operGrantObj.grant_string = UtilityHandler.ToStringEx(dr["grant_string"]);
                    // update_time is returned as a string, so its format is whatever ToStringEx
                    // produces for the column value.
                    operGrantObj.update_time = UtilityHandler.ToStringEx(dr["update_time"]);
                    // max_change is the only non-string field; it is converted with ToDecimalEx.
                    operGrantObj.max_change = UtilityHandler.ToDecimalEx(dr["max_change"]);
                    list.Add(operGrantObj);
                }
                result.oResult = JsonHelp.ToString(list);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.InfoEmpty;
                result.sErrCode = UtilityHandler.ToStringEx(((int)errorEr));
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 新增或者修改操作员权限组对应的菜单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperGrant(YdOperGrantParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            SqlParameter[] paras = null;
            // softid must be -7; any other value returns failure before any database access or
            // queued command.
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql;
            // Each grant is keyed by the pair (oper_type, only_id); the key decides whether that
            // item queues an INSERT or an UPDATE.
            foreach (yd_sa_t_oper_grant operGrant in param.operGrantList)
            {
                // The existence check runs immediately against the current table, with parameters,
                // and a null key part is looked up as an empty string. Queued commands only run
                // after the loop, so two items with the same key pair in one list both find no row
                // and both queue an INSERT.
                if (DbHelperSQL.GetSingle("select count(1) from yd_sa_t_oper_grant where oper_type=@oper_type and only_id=@only_id",
                    new SqlParameter("@oper_type", operGrant.oper_type ?? string.Empty), new SqlParameter("@only_id", operGrant.only_id ?? string.Empty)).ToIntEx() <= 0)//新增
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_oper_grant (");
                    strSql.Append("oper_type,only_id,grant_string,update_time");
                    // update_time is filled by getdate() only when inserting; the update branch
                    // changes grant_string alone and leaves update_time and max_change as they
                    // were.
                    strSql.Append(")VALUES(@oper_type,@only_id,@grant_string,getdate())");
                    // Parameter sizes: oper_type VarChar(4), only_id VarChar(20), grant_string
                    // VarChar(255).
                    paras = new[]
                                {
                            new SqlParameter("@oper_type", SqlDbType.VarChar, 4),
                            new SqlParameter("@only_id", SqlDbType.VarChar, 20),
                            new SqlParameter("@grant_string", SqlDbType.VarChar, 255)};
                    // Values are assigned by array index, so the order here must match the order
                    // in which the parameters were created above.
                    paras[0].Value = operGrant.oper_type;
                    paras[1].Value = operGrant.only_id;
                    paras[2].Value = operGrant.grant_string;
                    sqllist.Add(new CommandInfo(strSql.ToString(), paras));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strSql.ToString());
                }
                else //修改
                {
                    strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_oper_grant set ");
                    strSql.Append(" grant_string=@grant_string  ");
                    strSql.Append(" where only_id=@only_id and oper_type=@oper_type ");
                    // The update array puts grant_string first, unlike the insert array; the index
                    // assignments below follow this order.
                    paras = new[]{  new SqlParameter("@grant_string", SqlDbType.VarChar, 255),
                            new SqlParameter("@only_id", SqlDbType.VarChar, 20),
                            new SqlParameter("@oper_type", SqlDbType.VarChar, 4) };
                    paras[0].Value = operGrant.grant_string;
                    paras[1].Value = operGrant.only_id;
                    paras[2].Value = operGrant.oper_type;
                    sqllist.Add(new CommandInfo(strSql.ToString(), paras));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strSql.ToString());
                }
            }
            // sqllist is never null, and its count is zero only when operGrantList is empty, since
            // each item queues exactly one command.
            if (sqllist != null && sqllist.Count > 0)
            {
                // The queued commands run in one ExecuteSqlTranByUp call, and its return value,
                // converted to int, must be above zero for the upload to count as successful.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                // An empty grant list counts as success, with sErrCode set to InfoEmpty and errMsg
                // left unset.
                result.bResult = true;
                errorEr = ErrorCode.InfoEmpty;
                result.sErrCode = UtilityHandler.ToStringEx(((int)errorEr));
            }

            return result;
        }
        /// <summary>
        /// 新增或者修改操作员权限所有组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperator(YdOperatorParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            SqlParameter[] paras = null;
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql;
            // Each operator is keyed by oper_id alone; an existing operator only has its group
            // reassigned.
            foreach (yd_sa_t_operator_i oper in param.operatorList)
            {
                // The existence check passes a WHERE fragment built from the escaped oper_id to
                // GetCount, rather than parameters as in UpdateOperGrant; a count of zero or less
                // queues an INSERT.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", EscapeSql(oper.oper_id))) <= 0)//新增
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    strSql.Append(")VALUES(@oper_id,@oper_type)");
                    // oper_id and oper_type are both sent as VarChar(4).
                    paras = new[]
                                {
                            new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
                            new SqlParameter("@oper_type", SqlDbType.VarChar, 4)
                            };
                    paras[0].Value = oper.oper_id;
                    paras[1].Value = oper.oper_type;
                    sqllist.Add(new CommandInfo(strSql.ToString(), paras));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                }
                else //修改
                {
                    strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_operator_i set ");
                    strSql.Append(" oper_type=@oper_type ");
                    strSql.Append(" where oper_id=@oper_id ");
                    // Only oper_type is updated; the parameters are matched by name in the text
                    // and filled by index below.
                    paras = new[]{  new SqlParameter("@oper_type", SqlDbType.VarChar, 4),
                            new SqlParameter("@oper_id", SqlDbType.VarChar, 4) };
                    paras[0].Value = oper.oper_type;
                    paras[1].Value = oper.oper_id;
                    sqllist.Add(new CommandInfo(strSql.ToString(), paras));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                }
            }
            // Zero commands means operatorList was empty, since each operator queues exactly one
            // command.
            if (sqllist != null && sqllist.Count > 0)
            {
                // Success requires the converted return value of ExecuteSqlTranByUp to be above
                // zero; otherwise the upload-failed message is returned with bResult false.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                // An empty operator list is reported as success with the InfoEmpty code.
                result.bResult = true;
                errorEr = ErrorCode.InfoEmpty;
                result.sErrCode = UtilityHandler.ToStringEx(((int)errorEr));
            }
            return result;
        }
        /// <summary>
        /// 删除操作员权限组对菜单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DeleteOperGrant(YdOperGrantParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<string> operGrantSqlList = new List<string>();
            StringBuilder strSql = null;

            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The delete is keyed on oper_type only, so each item removes every grant row of that
            // group whatever its only_id: an item with oper_type "01" and only_id "M05" deletes
            // all rows where oper_type is '01'.
            foreach (yd_sa_t_oper_grant operGrant in param.operGrantList)
            {
                strSql = new StringBuilder();
                strSql.Append("delete from yd_sa_t_oper_grant ");
                strSql.AppendFormat(" where oper_type='{0}' ", EscapeSql(operGrant.oper_type));
                operGrantSqlList.Add(strSql.ToString());
            }
            // The whole list of statements is logged as JSON before anything runs.
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组对菜单类型表 SQL语句：" + JsonHelp.ToString(operGrantSqlList));
            // The list is empty only when operGrantList had no items; that case returns success
            // with InfoEmpty and runs no SQL.
            if (operGrantSqlList != null && operGrantSqlList.Count > 0)
            {
                // The plain SQL strings run together in one ExecuteSqlTran call, whose converted
                // return value must be above zero to report success.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTran(operGrantSqlList)) > 0)
                {
                    result.errMsg = "删除成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "删除失败！";
                }
            }
            else
            {
                result.bResult = true;
                errorEr = ErrorCode.InfoEmpty;
                result.sErrCode = UtilityHandler.ToStringEx(((int)errorEr));
            }
            return result;
        }
        
        /// <summary>
        /// 查询操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOperatorType(SelectTypeParam param)
        {
            Result result = new Result();
            List<yd_sa_t_operator_i_type> list = new List<yd_sa_t_operator_i_type>();
            DataTable dtResult = new DataTable();

            result.bResult = false;
            // Null param or any softid other than -7 returns failure before the query.
            if (param == null || param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select oper_type,oper_name,oper_status FROM yd_sa_t_operator_i_type ");
            // typeId filters on the oper_type column; without it every group is returned.
            if (!string.IsNullOrWhiteSpace(param.typeId)) strSql.AppendFormat(" WHERE oper_type='{0}'",
                                                                              EscapeSql(param.typeId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组 参数sql： " + UtilityHandler.ToStringEx(strSql));

            dtResult = DbHelperSQL.QueryTable(UtilityHandler.ToStringEx(strSql));

            if (dtResult != null && dtResult.Rows != null && dtResult.Rows.Count > 0)
            {
                yd_sa_t_operator_i_type operTypeObj = null;
                foreach (DataRow dr in dtResult.Rows)
                {
                    operTypeObj = new yd_sa_t_operator_i_type();
                    operTypeObj.softid = -7;
                    operTypeObj.oper_type = UtilityHandler.ToStringEx(dr["oper_type"]);
                    operTypeObj.oper_name = UtilityHandler.ToStringEx(dr["oper_name"]);
                    // oper_status is returned as a string, as read from the row.
                    operTypeObj.oper_status = UtilityHandler.ToStringEx(dr["oper_status"]);
                    list.Add(operTypeObj);
                }
                // The list is serialized only when at least one group row came back.
                result.oResult = JsonHelp.ToString(list);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.InfoEmpty;
                result.sErrCode = UtilityHandler.ToStringEx(((int)errorEr));
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 新增或者修改操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperatorType(YdOperatorTypeParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            SqlParameter[] paras = null;
            // softid must be -7; otherwise the method returns before any lookup.
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql;
            foreach (yd_sa_t_operator_i_type operType in param.operatorTypeList)
            {
                // Groups are keyed by oper_type; the count query runs per item before anything is
                // written, so repeated oper_type values in one list all queue INSERTs.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i_type", string.Format(" oper_type='{0}'", EscapeSql(operType.oper_type))) <= 0)//新增
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strSql.Append("oper_type,oper_name,oper_status");
                    strSql.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    // oper_type VarChar(4), oper_name VarChar(20), oper_status VarChar(1).
                    paras = new[]
                                {
                            new SqlParameter("@oper_type", SqlDbType.VarChar, 4),
                            new SqlParameter("@oper_name", SqlDbType.VarChar, 20),
                            new SqlParameter("@oper_status", SqlDbType.VarChar, 1)};
                    paras[0].Value = operType.oper_type;
                    paras[1].Value = operType.oper_name;
                    paras[2].Value = operType.oper_status;
                    sqllist.Add(new CommandInfo(strSql.ToString(), paras));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }
                else //修改
                {
                    strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_operator_i_type set ");
                    // An existing group has both its name and its status overwritten by the
                    // supplied values.
                    strSql.Append(" oper_name=@oper_name, oper_status=@oper_status ");
                    strSql.Append(" where  oper_type=@oper_type ");
                    paras = new[]{  new SqlParameter("@oper_name", SqlDbType.VarChar, 20),
                            new SqlParameter("@oper_status", SqlDbType.VarChar, 1),
                            new SqlParameter("@oper_type", SqlDbType.VarChar, 4) };
                    paras[0].Value = operType.oper_name;
                    paras[1].Value = operType.oper_status;
                    paras[2].Value = operType.oper_type;
                    sqllist.Add(new CommandInfo(strSql.ToString(), paras));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }
            }
            // Zero commands means the list was empty; each group otherwise queues exactly one
            // command.
            if (sqllist != null && sqllist.Count > 0)
            {
                // All queued INSERT and UPDATE commands run in one ExecuteSqlTranByUp call.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                result.bResult = true;
                errorEr = ErrorCode.InfoEmpty;
                result.sErrCode = UtilityHandler.ToStringEx(((int)errorEr));
            }
            return result;
        }
        /// <summary>
        /// 新增操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result InsertOperatorType(YdOperatorTypeParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            SqlParameter[] paras = null;
            // softid must be -7, as in the other methods.
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql;
            foreach (yd_sa_t_operator_i_type operType in param.operatorTypeList)
            {
                // Insert-only variant: the first oper_type that already exists stops the method.
                // With the list [A (new), B (exists)], A's INSERT is queued but never executed,
                // and the error names B.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i_type", string.Format(" oper_type='{0}'", EscapeSql(operType.oper_type))) <= 0)//新增
                {
                    strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strSql.Append("oper_type,oper_name,oper_status");
                    strSql.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    paras = new[]
                                {
                            new SqlParameter("@oper_type", SqlDbType.VarChar, 4),
                            new SqlParameter("@oper_name", SqlDbType.VarChar, 20),
                            new SqlParameter("@oper_status", SqlDbType.VarChar, 1)};
                    paras[0].Value = operType.oper_type;
                    paras[1].Value = operType.oper_name;
                    paras[2].Value = operType.oper_status;
                    sqllist.Add(new CommandInfo(strSql.ToString(), paras));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }
                else //已存在
                {
                    // The existing oper_type is placed in the message as received, without
                    // escaping.
                    result.errMsg = "操作员权限组已存在编号为[" + operType.oper_type + "]的组别！";
                    result.bResult = false;
                    return result;
                }
            }
            if (sqllist != null && sqllist.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                // An empty list reports the upload-success message with bResult true and no
                // InfoEmpty code, unlike the other write methods.
                result.errMsg = "上传成功！";
                result.bResult = true;
            }
            return result;
        }
        /// <summary>
        /// 删除操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelOperatorType(YdOperatorTypeParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<string> operSql = new List<string>();
            // softid must be -7; no statements are built otherwise.
            if (param.softid != -7)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Each group queues three statements in order: operators in the group are moved to
            // oper_type '0', the group's grant rows are deleted, then the group row itself is
            // deleted.
            foreach (yd_sa_t_operator_i_type operType in param.operatorTypeList)
            {
                StringBuilder strSql1 = new StringBuilder();
                strSql1.Append("update yd_sa_t_operator_i set ");
                // '0' is the literal value given to operators whose group is being removed.
                strSql1.Append(" oper_type='0' ");
                strSql1.AppendFormat(" where oper_type='{0}' ", EscapeSql(operType.oper_type));
                operSql.Add(strSql1.ToString());

                StringBuilder strSql2 = new StringBuilder();
                strSql2.Append("delete from yd_sa_t_oper_grant ");
                strSql2.AppendFormat(" where oper_type='{0}' ", EscapeSql(operType.oper_type));
                // Grant rows are removed by oper_type alone, the same way DeleteOperGrant removes
                // them.
                operSql.Add(strSql2.ToString());

                StringBuilder strSql3 = new StringBuilder();
                strSql3.Append("delete from yd_sa_t_operator_i_type ");
                strSql3.AppendFormat(" where oper_type='{0}' ", EscapeSql(operType.oper_type));
                operSql.Add(strSql3.ToString());
            }
            // The full statement list for all groups is logged as JSON before execution.
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组 SQL语句：" + JsonHelp.ToString(operSql));
            if (operSql != null && operSql.Count > 0)
            {
                // Statements for every group run in one ExecuteSqlTran call, in the order they
                // were queued; a converted return value above zero means success.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTran(operSql)) > 0)
                {
                    result.errMsg = "删除成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "删除失败！";
                    result.bResult = false;
                }
            }
            else
            {
                // An empty group list runs no SQL and returns success with the InfoEmpty code.
                result.bResult = true;
                errorEr = ErrorCode.InfoEmpty;
                result.sErrCode = UtilityHandler.ToStringEx(((int)errorEr));
            }
            return result;
        }

    }
}
