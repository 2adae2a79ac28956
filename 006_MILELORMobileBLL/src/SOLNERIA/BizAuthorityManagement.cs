/*
 * Reads and writes operator authority data in SQL tables: operation types, menus, per-group menu
 * grants, operators and operator groups, each behind an override that returns a Result. Every
 * method first rejects a request whose softid is not -31. Query methods then build a SELECT, map
 * each row into a model object and put the string JsonHelp.ToString makes from the list into
 * oResult. Write methods collect insert, update or delete commands for every item and pass the
 * whole batch in one call to DbHelperSQL.ExecuteSqlTranByUp or ExecuteSqlTran. Upserts choose
 * insert or update per item by counting existing rows before the batch runs. Values embedded
 * directly in SQL text pass through EscapeSql, while batched upserts bind SqlParameter arrays.
 */
using System;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// 权限管理
    /// </summary>
    public class BizAuthorityManagement : IAuthorityManagement
    {
        /// <summary>
        /// Scratch holder for an error code; each method that reports an empty outcome assigns it
        /// just before casting it to int for sErrCode, so between calls it keeps whatever the last
        /// such call on this instance left.
        /// </summary>
        private ErrorCode errorEr;
        /// <summary>
        /// 查询菜单里操作类型集合
        /// </summary>
        public override Result SelectOperTypeList(SelectTypeParam param)
        {
            Result result = new Result();
            List<yd_sys_t_oper_type> _typeList = new List<yd_sys_t_oper_type>();
            DataTable dataTable = new DataTable();
            // bResult starts false so every early return below reports failure; it becomes true
            // only after the query has run, whether or not rows came back.
            result.bResult = false;
            // A null param or any softid other than -31 ends the call before any SQL runs; errMsg
            // carries the message and oResult stays unset.
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            String sql = String.Empty;
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select type_id,type_memo " +
                                " FROM yd_sys_t_oper_type ");
            // A blank or whitespace-only typeId leaves the WHERE clause off, so every operation
            // type is returned; otherwise the value is quote-doubled and matched exactly.
            if (!String.IsNullOrWhiteSpace(param.typeId))
                strSql.AppendFormat(" WHERE type_id='{0}'", EscapeSql(param.typeId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单里操作类型集合 参数sql： " + strSql.ToStringEx());
            dataTable = DbHelperSQL.QueryTable(strSql.ToStringEx());
            // Rows are mapped only when the table has at least one row; the select reads no softid
            // column, so each model gets the fixed -31.
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                yd_sys_t_oper_type _type = null;
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    _type = new yd_sys_t_oper_type();
                    _type.softid = -31;
                    _type.type_id = dataRow["type_id"].ToStringEx();
                    _type.type_memo = dataRow["type_memo"].ToStringEx();
                    _typeList.Add(_type);
                }

                result.oResult = JsonHelp.ToString(_typeList);
                result.errMsg = "查询成功！";
            }
            else
            {
                // No rows is not a failure: sErrCode gets the numeric value of RESULT_EMPTY,
                // errMsg stays unset, and bResult still turns true below.
                errorEr = ErrorCode.RESULT_EMPTY;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 查询菜单集合
        /// </summary>
        public override Result SelectMenuList(SelectParam param)
        {
            Result result = new Result();
            List<yd_sys_t_menu_i> _meunList = new List<yd_sys_t_menu_i>();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select menu_id,menu_name,menu_flag,menu_type,only_id,grant_string " +
                                " FROM yd_sys_t_menu_i ");
            // The WHERE or AND keyword for menuId depends on whether onlyId was added first:
            // onlyId blank and menuId M1 gives " WHERE menu_id='M1'", both set gives " WHERE
            // only_id='X' AND menu_id='M1'", neither set returns every menu.
            if (!string.IsNullOrWhiteSpace(param.onlyId))
                strSql.AppendFormat(" WHERE only_id='{0}'", EscapeSql(param.onlyId));
            if (!string.IsNullOrWhiteSpace(param.menuId))
                strSql.AppendFormat(string.IsNullOrWhiteSpace(param.onlyId) ? " WHERE menu_id='{0}'" : " AND menu_id='{0}'", EscapeSql(param.menuId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单集合 参数sql： " + strSql.ToStringEx());
            dataTable = DbHelperSQL.QueryTable(strSql.ToStringEx());
            // All six selected columns are copied as strings, including menu_flag and menu_type.
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                yd_sys_t_menu_i _menu = null;
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    _menu = new yd_sys_t_menu_i();
                    _menu.softid = -31;
                    _menu.menu_id = dataRow["menu_id"].ToStringEx();
                    _menu.menu_name = dataRow["menu_name"].ToStringEx();
                    _menu.menu_flag = dataRow["menu_flag"].ToStringEx();
                    _menu.menu_type = dataRow["menu_type"].ToStringEx();
                    _menu.only_id = dataRow["only_id"].ToStringEx();
                    _menu.grant_string = dataRow["grant_string"].ToStringEx();
                    _meunList.Add(_menu);
                }

                result.oResult = JsonHelp.ToString(_meunList);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.RESULT_EMPTY;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 查询操作员权限组对菜单类型集合
        /// </summary>
        public override Result SelectOperMenuList(GetOperMenuParam param)
        {
            Result result = new Result();
            List<yd_sa_t_oper_grant> _grantList = new List<yd_sa_t_oper_grant>();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select oper_type,only_id,grant_string,update_time,max_change " +
                                " FROM yd_sa_t_oper_grant ");
            // Without an operType filter every grant row of every group is returned.
            if (!string.IsNullOrWhiteSpace(param.operType))
            {
                strSql.AppendFormat(" WHERE oper_type='{0}'", EscapeSql(param.operType));
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组对菜单类型集合 参数sql： " + strSql.ToStringEx());
            dataTable = DbHelperSQL.QueryTable(strSql.ToStringEx());
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                yd_sa_t_oper_grant _grant = null;
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    _grant = new yd_sa_t_oper_grant();
                    _grant.softid = -31;
                    _grant.oper_type = dataRow["oper_type"].ToStringEx();
                    _grant.only_id = dataRow["only_id"].ToStringEx();
                    _grant.grant_string = dataRow["grant_string"].ToStringEx();
                    _grant.update_time = dataRow["update_time"].ToStringEx();
                    // max_change is the one numeric field, read through ToDecimalEx; every other
                    // column is copied as a string.
                    _grant.max_change = dataRow["max_change"].ToDecimalEx();
                    _grantList.Add(_grant);
                }

                result.oResult = JsonHelp.ToString(_grantList);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.RESULT_EMPTY;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 新增修改操作员权限组对菜单类型
        /// </summary>
        public override Result UpdateOperGrant(YdOperGrantParam param)
        {
            Result result = new Result();
            result.bResult = false;
            // Commands are only collected in the loop below; nothing is written until the whole
            // list is handed to ExecuteSqlTranByUp after it.
            List<CommandInfo> list_updateSql = new List<CommandInfo>();
            SqlParameter[] sqlParams = null;
            if (param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            foreach (yd_sa_t_oper_grant operGrant in param.operGrantList)
            {
                // Existence is keyed on the pair oper_type plus only_id; null values count as
                // empty strings for this check only, while the insert or update below binds the
                // raw values.
                if (DbHelperSQL.GetSingle("select count(1) from yd_sa_t_oper_grant where oper_type=@oper_type and only_id=@only_id",
                    new SqlParameter("@oper_type", operGrant.oper_type ?? string.Empty), new SqlParameter("@only_id", operGrant.only_id ?? string.Empty)).ToIntEx() <= 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_oper_grant (");
                    strSql.Append("oper_type,only_id,grant_string,update_time");
                    // update_time is filled by the server's getdate(); max_change is not written
                    // by this insert.
                    strSql.Append(")VALUES(@oper_type,@only_id,@grant_string,getdate())");
                    sqlParams = new SqlParameter[]{
						                   new SqlParameter("@oper_type", SqlDbType.VarChar,4),
						                   new SqlParameter("@only_id", SqlDbType.VarChar,20),
						                   new SqlParameter("@grant_string", SqlDbType.VarChar,255)};
                    // Values are placed by array index, so each index here must match the order
                    // the parameters were declared in just above.
                    sqlParams[0].Value = operGrant.oper_type;
                    sqlParams[1].Value = operGrant.only_id;
                    sqlParams[2].Value = operGrant.grant_string;
                    list_updateSql.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strSql.ToString());
                }
                else
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_oper_grant set ");
                    // Only grant_string changes on update; update_time and max_change keep their
                    // stored values.
                    strSql.Append(" grant_string=@grant_string  ");
                    strSql.Append(" where only_id=@only_id and oper_type=@oper_type ");
                    // This array's order differs from the insert: index 0 is grant_string, so the
                    // value assignments below follow this order, not the insert's.
                    sqlParams = new SqlParameter[]{
						                   new SqlParameter("@grant_string", SqlDbType.VarChar,255),
						                   new SqlParameter("@only_id", SqlDbType.VarChar,20),
						                   new SqlParameter("@oper_type", SqlDbType.VarChar,4)};
                    sqlParams[0].Value = operGrant.grant_string;
                    sqlParams[1].Value = operGrant.only_id;
                    sqlParams[2].Value = operGrant.oper_type;
                    list_updateSql.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strSql.ToString());
                }
            }
            // list_updateSql is never null here, so only the count matters: an empty operGrantList
            // goes to the else branch and reports success with RESULT_EMPTY.
            if (list_updateSql != null && list_updateSql.Count > 0)
            {
                // A helper result that ToIntEx turns into a value above zero counts as success;
                // zero or less gives 上传失败 with bResult left false.
                if (DbHelperSQL.ExecuteSqlTranByUp(list_updateSql).ToIntEx() > 0)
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
                errorEr = ErrorCode.RESULT_EMPTY;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }

        /// <summary>
        /// 删除操作员权限组对菜单类型
        /// </summary>
        public override Result DeleteOperGrant(YdOperGrantParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<String> strSqlLsit = new List<string>();
            StringBuilder strSql = null;
            if (param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            foreach (yd_sa_t_oper_grant operGrant in param.operGrantList)
            {
                strSql = new StringBuilder();
                strSql.Append("delete from yd_sa_t_oper_grant ");
                // The filter uses oper_type alone, so every grant row of that group is removed
                // whatever its only_id; a null oper_type escapes to null, which string formatting
                // inserts as empty, giving where oper_type=''.
                strSql.AppendFormat(" where oper_type='{0}' ", EscapeSql(operGrant.oper_type));
                strSqlLsit.Add(strSql.ToString());
            }
            // The whole batch is logged as one JSON array before it runs.
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组对菜单类型表 SQL语句：" + JsonHelp.ToString(strSqlLsit));
            // An empty operGrantList yields an empty batch, which skips the database and returns
            // success with RESULT_EMPTY.
            if (strSqlLsit != null && strSqlLsit.Count > 0)
            {
                // Plain SQL strings go to ExecuteSqlTran here, unlike the CommandInfo batches that
                // the upsert methods pass to ExecuteSqlTranByUp.
                if (DbHelperSQL.ExecuteSqlTran(strSqlLsit).ToIntEx() > 0)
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
                errorEr = ErrorCode.RESULT_EMPTY;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }

        /// <summary>
        /// 新增修改操作员
        /// </summary>
        public override Result UpdateOperator(YdOperatorParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> list_updateSql = new List<CommandInfo>();
            SqlParameter[] sqlParams = null;
            if (param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            foreach (yd_sa_t_operator_i operType in param.operatorList)
            {
                // GetCount receives the table name and a WHERE fragment built here, so oper_id is
                // quote-doubled before being embedded; zero or fewer matches picks the insert
                // branch.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i", String.Format(" oper_id='{0}' ", EscapeSql(operType.oper_id))) <= 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    // A new operator row gets only oper_id and oper_type; both parameters are
                    // declared VarChar of length 4.
                    strSql.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    strSql.Append(")VALUES(@oper_id,@oper_type)");
                    sqlParams = new SqlParameter[]{
						                   new SqlParameter("@oper_id", SqlDbType.VarChar,4),
						                   new SqlParameter("@oper_type", SqlDbType.VarChar,4)};
                    sqlParams[0].Value = operType.oper_id;
                    sqlParams[1].Value = operType.oper_type;
                    list_updateSql.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                }
                else
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_operator_i set ");
                    strSql.Append(" oper_type=@oper_type ");
                    // Only oper_type is rewritten, so this branch moves an existing operator to
                    // another group and touches no other column.
                    strSql.Append(" where oper_id=@oper_id ");
                    sqlParams = new SqlParameter[]{
						                   new SqlParameter("@oper_type", SqlDbType.VarChar,4),
						                   new SqlParameter("@oper_id", SqlDbType.VarChar,4)};
                    sqlParams[0].Value = operType.oper_type;
                    sqlParams[1].Value = operType.oper_id;
                    list_updateSql.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                }
            }
            if (list_updateSql != null && list_updateSql.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(list_updateSql).ToIntEx() > 0)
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
                // An empty operatorList reaches here and is reported as success with RESULT_EMPTY
                // rather than as a failure.
                result.bResult = true;
                errorEr = ErrorCode.RESULT_EMPTY;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }

        /// <summary>
        /// 查询操作员权限组
        /// </summary>
        public override Result SelectOperatorType(SelectTypeParam param)
        {
            Result result = new Result();
            List<yd_sa_t_operator_i_type> _typeList = new List<yd_sa_t_operator_i_type>();
            DataTable dataTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string sql = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // The typeId field of SelectTypeParam filters on oper_type here, whereas
            // SelectOperTypeList matches the same field against type_id.
            strSql.Append(" select oper_type,oper_name,oper_status FROM yd_sa_t_operator_i_type ");
            if (!string.IsNullOrWhiteSpace(param.typeId))
                strSql.AppendFormat(" WHERE oper_type='{0}'", EscapeSql(param.typeId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组 参数sql： " + strSql.ToStringEx());
            dataTable = DbHelperSQL.QueryTable(strSql.ToStringEx());
            if (dataTable != null && dataTable.Rows != null && dataTable.Rows.Count > 0)
            {
                yd_sa_t_operator_i_type _type = null;
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    _type = new yd_sa_t_operator_i_type();
                    _type.softid = -31;
                    _type.oper_type = dataRow["oper_type"].ToStringEx();
                    _type.oper_name = dataRow["oper_name"].ToStringEx();
                    _type.oper_status = dataRow["oper_status"].ToStringEx();
                    _typeList.Add(_type);
                }

                result.oResult = JsonHelp.ToString(_typeList);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.RESULT_EMPTY;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 新增修改操作员权限组
        /// </summary>
        public override Result UpdateOperatorType(YdOperatorTypeParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> list_updateSql = new List<CommandInfo>();
            SqlParameter[] sqlParams = null;
            if (param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            foreach (yd_sa_t_operator_i_type operType in param.operatorTypeList)
            {
                // The existence test uses oper_type alone, so an existing group is updated in
                // place instead of being rejected, which is how this method differs from
                // InsertOperatorType.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i_type", String.Format(" oper_type='{0}'", EscapeSql(operType.oper_type))) <= 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strSql.Append("oper_type,oper_name,oper_status");
                    strSql.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    sqlParams = new SqlParameter[]{
						                   new SqlParameter("@oper_type", SqlDbType.VarChar,4),
						                   new SqlParameter("@oper_name", SqlDbType.VarChar,20),
						                   new SqlParameter("@oper_status", SqlDbType.VarChar,1)};
                    sqlParams[0].Value = operType.oper_type;
                    sqlParams[1].Value = operType.oper_name;
                    sqlParams[2].Value = operType.oper_status;
                    list_updateSql.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }
                else
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_operator_i_type set ");
                    // Both oper_name and oper_status are overwritten; a null in either item field
                    // is bound as is.
                    strSql.Append(" oper_name=@oper_name, oper_status=@oper_status ");
                    strSql.Append(" where  oper_type=@oper_type ");
                    sqlParams = new SqlParameter[]{
						                   new SqlParameter("@oper_name", SqlDbType.VarChar,20),
						                   new SqlParameter("@oper_status", SqlDbType.VarChar,1),
						                   new SqlParameter("@oper_type", SqlDbType.VarChar,4)};
                    sqlParams[0].Value = operType.oper_name;
                    sqlParams[1].Value = operType.oper_status;
                    sqlParams[2].Value = operType.oper_type;
                    list_updateSql.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }
            }
            if (list_updateSql != null && list_updateSql.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(list_updateSql).ToIntEx() > 0)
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
                // An empty operatorTypeList gives no commands and returns success with
                // RESULT_EMPTY.
                result.bResult = true;
                errorEr = ErrorCode.RESULT_EMPTY;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }

        /// <summary>
        /// 插入操作员权限组
        /// </summary>
        public override Result InsertOperatorType(YdOperatorTypeParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> list_updateSql = new List<CommandInfo>();
            SqlParameter[] sqlParams = null;
            // This method compares softid with the same value used by the other methods in this
            // class.
            if (param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            foreach (yd_sa_t_operator_i_type item in param.operatorTypeList)
            {
                // The check reads only the database, so two items with the same oper_type in one
                // list both pass and both inserts join the batch.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i_type", String.Format(" oper_type='{0}'", EscapeSql(item.oper_type))) <= 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strSql.Append("oper_type,oper_name,oper_status");
                    strSql.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    sqlParams = new SqlParameter[]{
						new SqlParameter("@oper_type", SqlDbType.VarChar,4),
						new SqlParameter("@oper_name", SqlDbType.VarChar,20),
						new SqlParameter("@oper_status", SqlDbType.VarChar,1)};
                    sqlParams[0].Value = item.oper_type;
                    sqlParams[1].Value = item.oper_name;
                    sqlParams[2].Value = item.oper_status;
                    list_updateSql.Add(new CommandInfo(strSql.ToString(), sqlParams));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }
                else
                {
                    // The first oper_type already present aborts the whole call; inserts queued
                    // for earlier items are discarded because the batch has not run yet, so
                    // nothing is written.
                    result.errMsg = "操作员权限组已存在编号为[" + item.oper_type + "]的组别！";
                    result.bResult = false;
                    return result;
                }
            }
            if (list_updateSql != null && list_updateSql.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(list_updateSql).ToIntEx() > 0)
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
                // Unlike the other write methods, an empty list here returns the plain success
                // message and sets no sErrCode.
                result.errMsg = "上传成功！";
                result.bResult = true;
            }
            return result;
        }

        /// <summary>
        /// 删除操作员权限组
        /// </summary>
        public override Result DelOperatorType(YdOperatorTypeParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<String> strSqlLsit = new List<string>();
            if (param.softid != -31)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            foreach (yd_sa_t_operator_i_type operType in param.operatorTypeList)
            {
                // Operators in the group are moved to oper_type '0' rather than deleted, so their
                // rows survive the removal of the group.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update yd_sa_t_operator_i set ");
                strSql.Append(" oper_type='0' ");
                strSql.AppendFormat(" where oper_type='{0}' ", EscapeSql(operType.oper_type));
                strSqlLsit.Add(strSql.ToString());
                // The group's grant rows are removed next, matching on oper_type only, so every
                // menu grant of the group goes.
                StringBuilder strSql2 = new StringBuilder();
                strSql2.Append("delete from yd_sa_t_oper_grant ");
                strSql2.AppendFormat(" where oper_type='{0}' ", EscapeSql(operType.oper_type));
                strSqlLsit.Add(strSql2.ToString());
                // The group row itself is deleted last; each item adds three statements in this
                // order, so two items give a six-statement batch.
                StringBuilder strSql3 = new StringBuilder();
                strSql3.Append("delete from yd_sa_t_operator_i_type ");
                strSql3.AppendFormat(" where oper_type='{0}' ", EscapeSql(operType.oper_type));
                strSqlLsit.Add(strSql3.ToString());
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组 SQL语句：" + JsonHelp.ToString(strSqlLsit));
            // An empty operatorTypeList produces no statements and returns success with
            // RESULT_EMPTY without touching the database.
            if (strSqlLsit != null && strSqlLsit.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTran(strSqlLsit).ToIntEx() > 0)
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
                result.bResult = true;
                errorEr = ErrorCode.RESULT_EMPTY;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Each single quote is doubled so the value stays inside a quoted SQL literal: a'b
            // becomes a''b; null is returned unchanged.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
