/*
 * Serves the operator permission screens: it lists operation types, menus, operator groups and
 * group-to-menu grants, and it saves or deletes groups, grants and operator-to-group assignments.
 * Each public method rejects the request unless softid equals -8. Queries are built as SQL text,
 * with optional filters passed through SqlEscape. Each row is mapped to a model stamped with
 * softid -8, and the list is returned as JSON in oResult. Saves check each item's key against the
 * table, queue a parameterized insert or update, and hand the whole list to DbHelperSQL in one
 * call. Deletes queue plain SQL strings instead.
 */
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Text;
using System;
using System.Data;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    ///  权限管理业务层
    /// </summary>
    public class BizAuthorityManagement : IAuthorityManagement
    {
        /// <summary>
        /// 错误码
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义拼接到SQL语句中的字符串值
        /// </summary>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' literal; for example,
            // ab'c becomes ab''c. Null comes back as null, which string.Format and AppendFormat
            // write as nothing, so the literal becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询操作类型集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOperTypeList(SelectTypeParam param)
        {
            var result = new Result();
            var forstList = new List<yd_sys_t_oper_type>();
            DataTable tTable = new DataTable();
            // Starts as failure so that the softid check below returns a failed Result. It is set
            // true only after the query has run.
            result.bResult = false;
            // A null request or any softid other than -8 ends here with a message and no query.
            if (param == null || param.softid != -8)
            {
                // Same message and early return as every method in this class; bResult stays false
                // from the line above.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strs = new StringBuilder();
            strs.Append(" select type_id,type_memo  FROM yd_sys_t_oper_type ");
            // Without a typeId every operation type is returned. With one, the escaped value
            // becomes the only filter.
            if (!string.IsNullOrWhiteSpace(param.typeId))
                strs.AppendFormat(" WHERE type_id='{0}'", SqlEscape(param.typeId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单里操作类型集合 参数sql： " + strs.ToStringEx());
            tTable = DbHelperSQL.QueryTable(strs.ToStringEx());
            // An empty or missing table takes the else branch, which leaves oResult unset and
            // reports NotFoundError instead.
            if (tTable != null && tTable.Rows != null && tTable.Rows.Count > 0)
            {
                yd_sys_t_oper_type ydMenu = null;
                foreach (DataRow dr in tTable.Rows)
                {
                    ydMenu = new yd_sys_t_oper_type();
                    // The enterprise id is not a column of the query, so each model is stamped
                    // with the same -8 the request was checked against.
                    ydMenu.softid = -8;
                    ydMenu.type_id = UtilityHandler.ToStringEx(dr["type_id"]);
                    ydMenu.type_memo = UtilityHandler.ToStringEx(dr["type_memo"]);
                    forstList.Add(ydMenu);
                }

                result.oResult = JsonHelp.ToString<List<yd_sys_t_oper_type>>(forstList);
                result.errMsg = "查询成功！";
            }
            else
            {
                // errorEr is an instance field, so the last code chosen stays on the object
                // between calls. Only NotFoundError is ever stored in it.
                errorEr = ErrorCode.NotFoundError;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            // Set true on both branches: no rows is still a successful call, told apart only by
            // sErrCode.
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
            var result = new Result();
            var forstList = new List<yd_sys_t_menu_i>();
            DataTable tTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strs = new StringBuilder();
            strs.Append(" select menu_id,menu_name,menu_flag,menu_type,only_id,grant_string FROM yd_sys_t_menu_i ");
            if (!string.IsNullOrWhiteSpace(param.onlyId))
                strs.AppendFormat(" WHERE only_id='{0}'", SqlEscape(param.onlyId));
            // The menuId filter opens with WHERE only when no onlyId filter was written. OnlyId A1
            // plus menuId M2 gives WHERE only_id='A1' AND menu_id='M2', while menuId M2 alone
            // gives WHERE menu_id='M2'.
            if (!string.IsNullOrWhiteSpace(param.menuId))
                strs.AppendFormat(string.IsNullOrWhiteSpace(param.onlyId) ? " WHERE menu_id='{0}'" : " AND menu_id='{0}'", SqlEscape(param.menuId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单集合 参数sql： " + strs.ToStringEx());
            tTable = DbHelperSQL.QueryTable(strs.ToStringEx());
            if (tTable != null && tTable.Rows != null && tTable.Rows.Count > 0)
            {
                yd_sys_t_menu_i ydMenu = null;
                foreach (DataRow dr in tTable.Rows)
                {
                    ydMenu = new yd_sys_t_menu_i();
                    ydMenu.softid = -8;
                    ydMenu.menu_id = UtilityHandler.ToStringEx(dr["menu_id"]);
                    ydMenu.menu_name = UtilityHandler.ToStringEx(dr["menu_name"]);
                    ydMenu.menu_flag = UtilityHandler.ToStringEx(dr["menu_flag"]);
                    ydMenu.menu_type = UtilityHandler.ToStringEx(dr["menu_type"]);
                    ydMenu.only_id = UtilityHandler.ToStringEx(dr["only_id"]);
                    ydMenu.grant_string = UtilityHandler.ToStringEx(dr["grant_string"]);
                    forstList.Add(ydMenu);
                }

                result.oResult = JsonHelp.ToString<List<yd_sys_t_menu_i>>(forstList);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.NotFoundError;
                result.sErrCode = ((int)errorEr).ToStringEx();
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
            var result = new Result();
            var forstList = new List<yd_sa_t_oper_grant>();
            DataTable tTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strs = new StringBuilder();
            strs.Append(" select oper_type,only_id,grant_string,update_time,max_change FROM yd_sa_t_oper_grant ");
            // Only oper_type can filter here; without it, every grant row in the table comes back.
            if (!string.IsNullOrWhiteSpace(param.operType))
            {
                strs.AppendFormat(" WHERE oper_type='{0}'", SqlEscape(param.operType));
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组对菜单类型集合 参数sql： " + strs.ToStringEx());
            tTable = DbHelperSQL.QueryTable(strs.ToStringEx());
            if (tTable != null && tTable.Rows != null && tTable.Rows.Count > 0)
            {
                yd_sa_t_oper_grant oper_grant = null;
                foreach (DataRow dr in tTable.Rows)
                {
                    oper_grant = new yd_sa_t_oper_grant();
                    oper_grant.softid = -8;
                    oper_grant.oper_type = UtilityHandler.ToStringEx(dr["oper_type"]);
                    oper_grant.only_id = UtilityHandler.ToStringEx(dr["only_id"]);
                    oper_grant.grant_string = UtilityHandler.ToStringEx(dr["grant_string"]);
                    oper_grant.update_time = UtilityHandler.ToStringEx(dr["update_time"]);
                    // max_change is the one numeric field and goes through ToDecimalEx, while
                    // update_time is carried as text.
                    oper_grant.max_change = UtilityHandler.ToDecimalEx(dr["max_change"]);
                    forstList.Add(oper_grant);
                }

                result.oResult = JsonHelp.ToString<List<yd_sa_t_oper_grant>>(forstList);
                result.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.NotFoundError;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 操作员权限分配组 保存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperGrant(YdOperGrantParam param)
        {
            var result = new Result();
            result.bResult = false;
            var list = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Every item is checked against the table before any queued command runs. So two items
            // with the same oper_type and only_id that are both absent from the table are both
            // queued as inserts.
            foreach (yd_sa_t_oper_grant item in param.operGrantList)
            {
                // A grant row is keyed by the pair oper_type and only_id. Null fields are counted
                // as empty strings so both parameters carry a value.
                if (DbHelperSQL.GetSingle("select count(1) from yd_sa_t_oper_grant where oper_type=@oper_type and only_id=@only_id",
                    new SqlParameter("@oper_type", item.oper_type ?? string.Empty), new SqlParameter("@only_id", item.only_id ?? string.Empty)).ToIntEx() <= 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_oper_grant (");
                    strSql.Append("oper_type,only_id,grant_string,update_time");
                    // update_time is filled from the database clock on insert; the update branch
                    // below leaves it unchanged.
                    strSql.Append(")VALUES(@oper_type,@only_id,@grant_string,getdate())");
                    // Parameter sizes follow the column widths: oper_type 4, only_id 20 and
                    // grant_string 255 characters.
                    parameters = new[]{
					                  new SqlParameter("@oper_type", SqlDbType.VarChar,4),
					                  new SqlParameter("@only_id", SqlDbType.VarChar,20),
					                  new SqlParameter("@grant_string", SqlDbType.VarChar,255)};
                    parameters[0].Value = item.oper_type;
                    parameters[1].Value = item.only_id;
                    parameters[2].Value = item.grant_string;


                    // 获取执行insert的sql语句
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strSql.ToString());
                    // Skips the update branch so each item yields exactly one command.
                    continue;
                }
                StringBuilder str = new StringBuilder();
                str.Append("update yd_sa_t_oper_grant set ");
                str.Append(" grant_string=@grant_string  ");
                str.Append(" where only_id=@only_id and oper_type=@oper_type ");
                // The update matches on the same key pair and changes only grant_string. SqlClient
                // binds parameters by name, so their order differing from the insert has no
                // effect.
                parameters = new[]{
					new SqlParameter("@grant_string", SqlDbType.VarChar,255),
					new SqlParameter("@only_id", SqlDbType.VarChar,20),
					new SqlParameter("@oper_type", SqlDbType.VarChar,4)};
                parameters[0].Value = item.grant_string;
                parameters[1].Value = item.only_id;
                parameters[2].Value = item.oper_type;

                // 获取执行update的sql语句
                list.Add(new CommandInfo(str.ToString(), parameters));
                Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + str.ToString());
            }
            // An empty operGrantList queues nothing and is answered as success carrying
            // NotFoundError, without touching the database.
            if (list != null && list.Count > 0)
            {
                // All queued inserts and updates go to ExecuteSqlTranByUp in one call; a returned
                // count above zero counts as success.
                if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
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
                errorEr = ErrorCode.NotFoundError;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }
        /// <summary>
        /// 操作员权限分配组别 保存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override  Result UpdateOperator(YdOperatorParam param)
        {
            var result = new Result();
            result.bResult = false;
            var list = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            foreach (yd_sa_t_operator_i item in param.operatorList)
            {
                // Operators are keyed by oper_id alone. The check goes through GetCount with an
                // escaped WHERE fragment rather than parameters.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i",
                                         string.Format(" oper_id='{0}' ", SqlEscape(item.oper_id))) <= 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    // A new operator row is written with only oper_id and oper_type.
                    strSql.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    strSql.Append(")VALUES(@oper_id,@oper_type)");
                    // Both oper_id and oper_type are sized to 4 characters.
                    parameters = new[]{
					                  new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					                  new SqlParameter("@oper_type", SqlDbType.VarChar,4)};
                    parameters[0].Value = item.oper_id;
                    parameters[1].Value = item.oper_type;

                    // 获取执行insert的sql语句
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                    continue;
                }
                // An existing operator only has its group changed; oper_id itself is never
                // rewritten.
                StringBuilder str = new StringBuilder();
                str.Append("update yd_sa_t_operator_i set ");
                str.Append(" oper_type=@oper_type ");
                str.Append(" where oper_id=@oper_id ");
                parameters = new[]{
					 new SqlParameter("@oper_type", SqlDbType.VarChar,4),
					 new SqlParameter("@oper_id", SqlDbType.VarChar,4)};
                parameters[0].Value = item.oper_type;
                parameters[1].Value = item.oper_id;

                // 获取执行update的sql语句
                list.Add(new CommandInfo(str.ToString(), parameters));
                Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + str.ToString());
            }
            if (list != null && list.Count > 0)
            {
                // As in UpdateOperGrant, the queued commands run together, and a count above zero
                // counts as success.
                if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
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
                // An empty operatorList is reported as success with NotFoundError, and nothing is
                // sent to the database.
                result.bResult = true;
                errorEr = ErrorCode.NotFoundError;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }
        /// <summary>
        /// 操作员菜单权限 : 删除
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override  Result DeleteOperGrant(YdOperGrantParam param)
        {
            var result = new Result();
            result.bResult = false;
            var forstList = new List<string>();
            StringBuilder strs = null;
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Each item removes every grant row of its oper_type whatever its only_id, so
            // oper_type is the only field read from the items.
            foreach (yd_sa_t_oper_grant item in param.operGrantList)
            {
                strs = new StringBuilder();
                strs.Append("delete from yd_sa_t_oper_grant ");
                strs.AppendFormat(" where oper_type='{0}' ", SqlEscape(item.oper_type));
                forstList.Add(strs.ToString());
            }
            // The statements are logged as a JSON array before they run.
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组对菜单类型表 SQL语句：" + JsonHelp.ToString<List<string>>(forstList));
            if (forstList != null && forstList.Count > 0)
            {
                // These plain statements go through ExecuteSqlTran, not the parameterized
                // ExecuteSqlTranByUp used by the save methods.
                if (DbHelperSQL.ExecuteSqlTran(forstList).ToIntEx() > 0)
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
                errorEr = ErrorCode.NotFoundError;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }
        /// <summary>
        /// 查询 操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOperatorType(SelectTypeParam param)
        {
            var result = new Result();
            var forstList = new List<yd_sa_t_operator_i_type>();
            DataTable tTable = new DataTable();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strs = new StringBuilder();
            strs.Append(" select oper_type,oper_name,oper_status FROM yd_sa_t_operator_i_type ");
            // The request's typeId is matched against oper_type, the group code, rather than
            // against an operation type id.
            if (!string.IsNullOrWhiteSpace(param.typeId))
                strs.AppendFormat(" WHERE oper_type='{0}'", SqlEscape(param.typeId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组 参数sql： " + strs.ToStringEx());
            tTable = DbHelperSQL.QueryTable(strs.ToStringEx());
            if (tTable != null && tTable.Rows != null && tTable.Rows.Count > 0)
            {
                yd_sa_t_operator_i_type li_type = null;
                foreach (DataRow dr in tTable.Rows)
                {
                    li_type = new yd_sa_t_operator_i_type();
                    li_type.softid = -8;
                    li_type.oper_type = UtilityHandler.ToStringEx(dr["oper_type"]);
                    li_type.oper_name = UtilityHandler.ToStringEx(dr["oper_name"]);
                    li_type.oper_status = UtilityHandler.ToStringEx(dr["oper_status"]);
                    forstList.Add(li_type);
                }

                result.oResult = JsonHelp.ToString<List<yd_sa_t_operator_i_type>>(forstList);
                result.errMsg = "查询成功！";
            }
            else
            {
                // No rows leaves bResult true with NotFoundError, as in the other queries.
                errorEr = ErrorCode.NotFoundError;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// 操作员权限分配组 保存
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperatorType(YdOperatorTypeParam param)
        {
            var result = new Result();
            result.bResult = false;
            var list = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            foreach (yd_sa_t_operator_i_type item in param.operatorTypeList)
            {
                // Groups are keyed by oper_type. A new group is inserted with all three fields,
                // while an existing group has its name and status replaced.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i_type",
                                         string.Format(" oper_type='{0}'", SqlEscape(item.oper_type))) <= 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strSql.Append("oper_type,oper_name,oper_status");
                    strSql.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    // oper_type is sized to 4 characters, oper_name to 20 and oper_status to a
                    // single character.
                    parameters = new[]{
					                  new SqlParameter("@oper_type", SqlDbType.VarChar,4),
					                  new SqlParameter("@oper_name", SqlDbType.VarChar,20),
					                  new SqlParameter("@oper_status", SqlDbType.VarChar,1)};
                    parameters[0].Value = item.oper_type;
                    parameters[1].Value = item.oper_name;
                    parameters[2].Value = item.oper_status;

                    // 获取执行insert的sql语句
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                    continue;
                }
                // Only oper_name and oper_status change; oper_type stays the key.
                StringBuilder str = new StringBuilder();
                str.Append("update yd_sa_t_operator_i_type set ");
                str.Append(" oper_name=@oper_name, oper_status=@oper_status ");
                str.Append(" where  oper_type=@oper_type ");
                parameters = new[]{
					new SqlParameter("@oper_name", SqlDbType.VarChar,20),
					new SqlParameter("@oper_status", SqlDbType.VarChar,1),
					new SqlParameter("@oper_type", SqlDbType.VarChar,4)};
                parameters[0].Value = item.oper_name;
                parameters[1].Value = item.oper_status;
                parameters[2].Value = item.oper_type;

                // 获取执行update的sql语句
                list.Add(new CommandInfo(str.ToString(), parameters));
                Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + str.ToString());
            }
            if (list != null && list.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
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
                errorEr = ErrorCode.NotFoundError;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }

            return result;
        }
        /// <summary>
        /// 操作员权限分配组 保存 只做新增操作
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result InsertOperatorType(YdOperatorTypeParam param)
        {
            var result = new Result();
            result.bResult = false;
            var list = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            foreach (yd_sa_t_operator_i_type item in param.operatorTypeList)
            {
                // Same existence check as UpdateOperatorType, but here a match is an error rather
                // than an update.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i_type",
                                         string.Format(" oper_type='{0}'", SqlEscape(item.oper_type))) <= 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strSql.Append("oper_type,oper_name,oper_status");
                    strSql.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    parameters = new[]{
					                  new SqlParameter("@oper_type", SqlDbType.VarChar,4),
					                  new SqlParameter("@oper_name", SqlDbType.VarChar,20),
					                  new SqlParameter("@oper_status", SqlDbType.VarChar,1)};
                    parameters[0].Value = item.oper_type;
                    parameters[1].Value = item.oper_name;
                    parameters[2].Value = item.oper_status;

                    // 获取执行insert的sql语句
                    list.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                    continue;
                }
                // The first oper_type already in the table ends the call with a failure naming it.
                // Queued commands only run after the loop, so nothing from this request is
                // written, including earlier new groups.
                result.errMsg = "操作员权限组已存在编号为[" + item.oper_type + "]的组别！";
                result.bResult = false;
                return result;

            }
            if (list != null && list.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(list).ToIntEx() > 0)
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
                // An empty operatorTypeList is reported as a plain success, without the
                // NotFoundError code the other save methods set.
                result.errMsg = "上传成功！";
                result.bResult = true;
            }

            return result;
        }

        /// <summary>
        /// 操作员权限分配组 删除
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelOperatorType(YdOperatorTypeParam param)
        {
            var result = new Result();
            result.bResult = false;
            var forstList = new List<string>();
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Each group yields three statements in this order: operators in the group are moved
            // to group '0', its menu grants are deleted, then the group row itself is deleted. For
            // example, oper_type 03 gives one update of yd_sa_t_operator_i and two deletes, all
            // filtered on oper_type='03'.
            foreach (yd_sa_t_operator_i_type item in param.operatorTypeList)
            {
                StringBuilder strs = new StringBuilder();
                // Reassigning first means no operator row is left pointing at a group whose row is
                // removed later in the same list.
                strs.Append("update yd_sa_t_operator_i set ");
                strs.Append(" oper_type='0' ");
                strs.AppendFormat(" where oper_type='{0}' ", SqlEscape(item.oper_type));
                forstList.Add(strs.ToString());
                StringBuilder str = new StringBuilder();
                str.Append("delete from yd_sa_t_oper_grant ");
                str.AppendFormat(" where oper_type='{0}' ", SqlEscape(item.oper_type));
                forstList.Add(str.ToString());
                StringBuilder strss = new StringBuilder();
                strss.Append("delete from yd_sa_t_operator_i_type ");
                strss.AppendFormat(" where oper_type='{0}' ", SqlEscape(item.oper_type));
                forstList.Add(strss.ToString());
            }

            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组 SQL语句：" + JsonHelp.ToString<List<string>>(forstList));
            if (forstList != null && forstList.Count > 0)
            {
                // The whole list runs through ExecuteSqlTran in one call; a count above zero
                // counts as success.
                if (DbHelperSQL.ExecuteSqlTran(forstList).ToIntEx() > 0)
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
                // An empty operatorTypeList reaches here and is reported as success carrying
                // NotFoundError.
                result.bResult = true;
                errorEr = ErrorCode.NotFoundError;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            return result;
        }
    }
}
