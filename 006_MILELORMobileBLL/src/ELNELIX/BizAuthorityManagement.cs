/*
 * Reads and writes authority data in five tables: operation types, menus, per-group menu grants,
 * operators and operator groups. Each public method first rejects a request whose softid is not
 * -5. Query methods then build one SELECT, map each row to a model object stamped with softid -5,
 * and serialize the list to JSON in result.oResult. Write methods instead collect one or more
 * commands per item and pass the whole list to DbHelperSQL in a single call, so nothing is written
 * until every item has been examined. Where a write chooses between insert and update, a count
 * query made while looping over the items decides it, before any command in that list runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data.SqlClient;
using System.Data;
namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 权限管理
    /// </summary>
    public class BizAuthorityManagement : IAuthorityManagement
    {
        /// <summary>
        /// Scratch holder for code 5001, set just before the code is turned into sErrCode. Because
        /// it is an instance field, calls on the same instance overwrite it; no method reads it
        /// except to fill sErrCode straight afterwards.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, so
            // O'Neil becomes O''Neil. A null value stays null, and AppendFormat formats a null
            // argument as an empty string, so the filter then compares against ''.
            return value == null ? null : value.Replace("'", "''");
        }

        #region 获取操作类型列表
        /// <summary>
        /// 获取操作类型列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOperTypeList(SelectTypeParam param)
        {
            Result result = new Result();
            List<yd_sys_t_oper_type> Yd_Sys_T_Oper_TypeList = new List<yd_sys_t_oper_type>();
            DataTable mDt = new DataTable();
            // bResult starts false so the validation return below reports failure. It is set true
            // only after the query has run, whether or not any rows came back.
            result.bResult = false;
            #region 业务操作
            // Only softid -5 passes. A null param or any other value returns at once with the
            // message and bResult false, before any SQL is built.
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sql = new StringBuilder();
            sql.Append(" select type_id,type_memo  FROM yd_sys_t_oper_type ");
            // A null, empty or whitespace-only typeId leaves the statement unfiltered, so every
            // operation type is returned. For example, "A1" gives "... FROM yd_sys_t_oper_type
            // WHERE type_id='A1'".
            if (!string.IsNullOrWhiteSpace(param.typeId))
                sql.AppendFormat(" WHERE type_id='{0}'", EscapeSql(param.typeId));
            // The full statement text, including the escaped filter value, is written to the debug
            // log before it runs.
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单里操作类型集合 参数sql： " + sql.ToStringEx());
            mDt = DbHelperSQL.QueryTable(sql.ToStringEx());
            // Rows are mapped only when the table is non-null and holds at least one row.
            // Otherwise oResult is left unset.
            if (mDt != null && mDt.Rows != null && mDt.Rows.Count > 0)
            {
                yd_sys_t_oper_type m_oper_Type = null;
                foreach (DataRow dr in mDt.Rows)
                {
                    m_oper_Type = new yd_sys_t_oper_type();
                    // softid is not read from the row; each object gets -5, the same value the
                    // request was required to carry.
                    m_oper_Type.softid = -5;
                    m_oper_Type.type_id = dr["type_id"].ToStringEx();
                    m_oper_Type.type_memo = dr["type_memo"].ToStringEx();
                    Yd_Sys_T_Oper_TypeList.Add(m_oper_Type);
                }
                // The list is serialized to JSON text, so callers receive a string in oResult
                // rather than objects.
                result.oResult = JsonHelp.ToString<List<yd_sys_t_oper_type>>(Yd_Sys_T_Oper_TypeList);
                result.errMsg = "查询成功！";
            }
            else
            {
                //未查询到记录
                result.sErrCode = 5001.ToStringEx();
            }
            result.bResult = true;
            #endregion 业务操作完成
            return result;
        }
        #endregion
        #region 获取菜单列表【云端使用】
        /// <summary>
        /// 获取菜单列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectMenuList(SelectParam param)
        {
            Result result = new Result();
            List<yd_sys_t_menu_i> Yd_Sys_T_Menu_IList = new List<yd_sys_t_menu_i>();
            DataTable mDt = new DataTable();
            result.bResult = false;
            #region 业务操作
            // Same gate as the other query methods: a null param or a softid other than -5 fails
            // before any SQL runs.
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sql = new StringBuilder();
            sql.Append(" select menu_id,menu_name,menu_flag,menu_type,only_id,grant_string FROM yd_sys_t_menu_i ");
            // The only_id filter, if present, is placed first. The menu_id filter then opens with
            // WHERE or AND, depending on whether only_id was given.
            if (!string.IsNullOrWhiteSpace(param.onlyId))
                sql.AppendFormat(" WHERE only_id='{0}'", EscapeSql(param.onlyId));
            if (!string.IsNullOrWhiteSpace(param.menuId))
                sql.AppendFormat(string.IsNullOrWhiteSpace(param.onlyId) ? " WHERE menu_id='{0}'" : " AND menu_id='{0}'", EscapeSql(param.menuId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单集合 参数sql： " + sql.ToStringEx());
            mDt = DbHelperSQL.QueryTable(sql.ToStringEx());
            if (mDt != null && mDt.Rows != null && mDt.Rows.Count > 0)
            {
                yd_sys_t_menu_i m_menu_i = null;
                foreach (DataRow dr in mDt.Rows)
                {
                    m_menu_i = new yd_sys_t_menu_i();
                    // Each menu object is stamped with softid -5. Every column, including
                    // menu_flag and menu_type, is carried as a string.
                    m_menu_i.softid = -5;
                    m_menu_i.menu_id = dr["menu_id"].ToStringEx();
                    m_menu_i.menu_name = dr["menu_name"].ToStringEx();
                    m_menu_i.menu_flag = dr["menu_flag"].ToStringEx();
                    m_menu_i.menu_type = dr["menu_type"].ToStringEx();
                    m_menu_i.only_id = dr["only_id"].ToStringEx();
                    m_menu_i.grant_string = dr["grant_string"].ToStringEx();
                    Yd_Sys_T_Menu_IList.Add(m_menu_i);
                }
                result.oResult = JsonHelp.ToString<List<yd_sys_t_menu_i>>(Yd_Sys_T_Menu_IList);
                result.errMsg = "查询成功！";
            }
            else
            {
                //未查询到记录
                result.sErrCode = 5001.ToStringEx();
            }
            result.bResult = true;
            #endregion 业务操作完成
            return result;
        }
        #endregion
        #region 查询操作员权限组对菜单类型
        /// <summary>
        /// 查询操作员权限组对菜单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOperMenuList(GetOperMenuParam param)
        {
            Result result = new Result();
            List<yd_sa_t_oper_grant> yd_Sa_T_Oper_GrantList = new List<yd_sa_t_oper_grant>();
            DataTable mDt = new DataTable();
            result.bResult = false;
            #region 业务操作
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sql = new StringBuilder();
            sql.Append(" select oper_type,only_id,grant_string,update_time,max_change FROM yd_sa_t_oper_grant ");
            // The only filter is oper_type. One group therefore returns its grant rows for every
            // only_id, and no filter returns the grants of all groups.
            if (!string.IsNullOrWhiteSpace(param.operType))
            {
                sql.AppendFormat(" WHERE oper_type='{0}'", EscapeSql(param.operType));
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组对菜单类型集合 参数sql： " + sql.ToStringEx());
            mDt = DbHelperSQL.QueryTable(sql.ToStringEx());
            if (mDt != null && mDt.Rows != null && mDt.Rows.Count > 0)
            {
                yd_sa_t_oper_grant oper_Grant = null;
                foreach (DataRow dr in mDt.Rows)
                {
                    oper_Grant = new yd_sa_t_oper_grant();
                    oper_Grant.softid = -5;
                    oper_Grant.oper_type = dr["oper_type"].ToStringEx();
                    oper_Grant.only_id = dr["only_id"].ToStringEx();
                    oper_Grant.grant_string = dr["grant_string"].ToStringEx();
                    oper_Grant.update_time = dr["update_time"].ToStringEx();
                    // max_change is the one numeric field, converted with ToDecimalEx. The other
                    // columns, update_time included, are returned as strings.
                    oper_Grant.max_change = dr["max_change"].ToDecimalEx();
                    yd_Sa_T_Oper_GrantList.Add(oper_Grant);
                }
                result.oResult = JsonHelp.ToString<List<yd_sa_t_oper_grant>>(yd_Sa_T_Oper_GrantList);
                result.errMsg = "查询成功！";
            }
            else
            {
                //未查询到记录
                result.sErrCode = 5001.ToStringEx();
            }
            result.bResult = true;
            #endregion 业务操作完成
            return result;
        }
        #endregion
        #region 新增或修改操作员权限组对菜单类型
        /// <summary>
        /// 新增或修改操作员权限组对菜单类型(若只有指定两个条件无论新增修改都成功)
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperGrant(YdOperGrantParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> nListSql = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            //创建SQL参数数组
            if (param.softid != -5)
            {
                // A softid other than -5 ends the call with bResult false before any database
                // access.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Each item is classified by counting rows with the same oper_type and only_id pair.
            // Null keys are sent as empty strings for this count.
            foreach (yd_sa_t_oper_grant item in param.operGrantList)
            {
                // Every count runs while commands are still being collected, before any of them
                // executes. So two items with the same pair that is not yet in the table both
                // become INSERTs.
                if (!(DbHelperSQL.GetSingle("select count(1) from yd_sa_t_oper_grant where oper_type=@oper_type and only_id=@only_id",
                    new SqlParameter("@oper_type", item.oper_type ?? string.Empty), new SqlParameter("@only_id", item.only_id ?? string.Empty)).ToIntEx() > 0))   //插入
                {
                    //构造Sql语句
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_oper_grant (");
                    strSql.Append("oper_type,only_id,grant_string,update_time");
                    // The insert stamps update_time with the database server's getdate(). The
                    // update branch below leaves update_time unchanged.
                    strSql.Append(")VALUES(@oper_type,@only_id,@grant_string,getdate())");
                    // A fresh array is created for each item, so each CommandInfo keeps its own
                    // parameters. The declared sizes are 4, 20 and 255 for oper_type, only_id and
                    // grant_string.
                    parameters = new SqlParameter[]
                                 {
                                     new SqlParameter("@oper_type", SqlDbType.VarChar, 4),
                                     new SqlParameter("@only_id", SqlDbType.VarChar, 20),
                                     new SqlParameter("@grant_string", SqlDbType.VarChar, 255)
                                 };
                    // Values are assigned by position, so their order must match the parameter
                    // array above.
                    parameters[0].Value = item.oper_type;
                    parameters[1].Value = item.only_id;
                    parameters[2].Value = item.grant_string;
                    nListSql.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strSql.ToString());
                }
                else    //修改
                {
                    //构造Sql语句
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_oper_grant set ");
                    // Only grant_string is rewritten. The WHERE clause uses the same pair that the
                    // existence count checked.
                    strSql.Append(" grant_string=@grant_string  ");
                    strSql.Append(" where only_id=@only_id and oper_type=@oper_type ");
                    parameters = new SqlParameter[]
                                 {
                                     new SqlParameter("@grant_string", SqlDbType.VarChar, 255),
                                     new SqlParameter("@only_id", SqlDbType.VarChar, 20),
                                     new SqlParameter("@oper_type", SqlDbType.VarChar, 4)
                                 };
                    parameters[0].Value = item.grant_string;
                    parameters[1].Value = item.only_id;
                    parameters[2].Value = item.oper_type;
                    nListSql.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strSql.ToString());
                }

            }
            #region 掉数据库
            //新增活着修改如果没有修改的也返回成功
            if (nListSql != null && nListSql.Count > 0)
            {
                // All collected commands go to ExecuteSqlTranByUp in one call. A return that
                // ToIntEx turns into a positive number means success; anything else gives the
                // failure message with bResult false.
                if (DbHelperSQL.ExecuteSqlTranByUp(nListSql).ToIntEx() > 0)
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
                // An empty operGrantList builds no commands. The call still reports success, with
                // code 5001 and no errMsg.
                result.bResult = true;
                errorEr = (ErrorCode)5001;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            #endregion
            return result;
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
            Result result = new Result();
            result.bResult = false;
            List<string> sqlList = new List<string>();
            StringBuilder strSql = null;
            //创建SQL参数数组
            if (param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            foreach (yd_sa_t_oper_grant item in param.operGrantList)
            {
                //构造Sql语句
                strSql = new StringBuilder();
                strSql.Append("delete from yd_sa_t_oper_grant ");
                // The delete matches on oper_type only, and the item's only_id is ignored. Every
                // grant row of that group is removed, and two items with the same oper_type yield
                // two identical statements.
                strSql.AppendFormat(" where oper_type='{0}' ", EscapeSql(item.oper_type));
                sqlList.Add(strSql.ToString());
            }
            // The statements are logged together as one JSON array of strings.
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组对菜单类型表 SQL语句：" + JsonHelp.ToString<List<string>>(sqlList));
            #region 掉数据库
            if (sqlList != null && sqlList.Count > 0)
            {
                // Plain SQL strings, with no parameters, go to ExecuteSqlTran in one call. A
                // positive result counts as success.
                if (DbHelperSQL.ExecuteSqlTran(sqlList).ToIntEx() > 0)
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
                // No items means no statements: success with code 5001.
                result.bResult = true;
                errorEr = (ErrorCode)5001;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            #endregion
            return result;
        }
        #endregion
        #region 新增或修改操作员
        /// <summary>
        /// 新增或修改操作员
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperator(YdOperatorParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> nListSql = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            //创建SQL参数数组
            if (param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            foreach (yd_sa_t_operator_i item in param.operatorList)
            {
                // Existence is decided by oper_id alone, through GetCount with a literal WHERE
                // fragment. An existing operator therefore keeps its row, and only its oper_type
                // is replaced.
                if (!(DbHelperSQL.GetCount("yd_sa_t_operator_i", " oper_id='" + EscapeSql(item.oper_id) + "' ") > 0))   //插入
                {
                    //构造Sql语句
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    strSql.Append(")VALUES(@oper_id,@oper_type)");
                    // Both oper_id and oper_type are declared VarChar of size 4. Values are
                    // assigned by position in the lines that follow.
                    parameters = new SqlParameter[]
                                 {
                                     new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
                                     new SqlParameter("@oper_type", SqlDbType.VarChar, 4)
                                 };
                    parameters[0].Value = item.oper_id;
                    parameters[1].Value = item.oper_type;
                    nListSql.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                }
                else    //修改
                {
                    //构造Sql语句
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_operator_i set ");
                    // The update changes only the operator's group; no other column of
                    // yd_sa_t_operator_i is touched.
                    strSql.Append(" oper_type=@oper_type ");
                    strSql.Append(" where oper_id=@oper_id ");
                    parameters = new SqlParameter[]
                                 {
                                     new SqlParameter("@oper_type", SqlDbType.VarChar, 4),
                                     new SqlParameter("@oper_id", SqlDbType.VarChar, 4)
                                 };
                    parameters[0].Value = item.oper_type;
                    parameters[1].Value = item.oper_id;
                    nListSql.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                }

            }
            #region 掉数据库
            //新增活着修改如果没有修改的也返回成功
            if (nListSql != null && nListSql.Count > 0)
            {
                // Inserts and updates for all operators are sent together. A positive result from
                // ExecuteSqlTranByUp is required for bResult to become true.
                if (DbHelperSQL.ExecuteSqlTranByUp(nListSql).ToIntEx() > 0)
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
                // An empty operatorList succeeds with code 5001, as UpdateOperGrant does.
                result.bResult = true;
                errorEr = (ErrorCode)5001;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            #endregion
            return result;
        }
        #endregion
        #region 获取操作类型列表
        /// <summary>
        /// 获取操作类型列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOperatorType(SelectTypeParam param)
        {
            Result result = new Result();
            List<yd_sa_t_operator_i_type> yd_Sa_T_Operator_I_TypeList = new List<yd_sa_t_operator_i_type>();
            DataTable mDt = new DataTable();
            result.bResult = false;
            #region 业务操作
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder sql = new StringBuilder();
            sql.Append(" select oper_type,oper_name,oper_status FROM yd_sa_t_operator_i_type ");
            // typeId is matched against oper_type here. When typeId is blank, every group is
            // returned with its name and status.
            if (!string.IsNullOrWhiteSpace(param.typeId))
                sql.AppendFormat(" WHERE oper_type='{0}'", EscapeSql(param.typeId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组 参数sql： " + sql.ToStringEx());
            mDt = DbHelperSQL.QueryTable(sql.ToStringEx());
            if (mDt != null && mDt.Rows != null && mDt.Rows.Count > 0)
            {
                yd_sa_t_operator_i_type oper_I_Type = null;
                foreach (DataRow dr in mDt.Rows)
                {
                    oper_I_Type = new yd_sa_t_operator_i_type();
                    oper_I_Type.softid = -5;
                    oper_I_Type.oper_type = dr["oper_type"].ToStringEx();
                    oper_I_Type.oper_name = dr["oper_name"].ToStringEx();
                    oper_I_Type.oper_status = dr["oper_status"].ToStringEx();
                    yd_Sa_T_Operator_I_TypeList.Add(oper_I_Type);
                }
                result.oResult = JsonHelp.ToString<List<yd_sa_t_operator_i_type>>(yd_Sa_T_Operator_I_TypeList);
                result.errMsg = "查询成功！";
            }
            else
            {
                //未查询到记录
                errorEr = (ErrorCode)5001;
                // No rows: the code 5001 passes through errorEr before reaching sErrCode, and
                // bResult is still set true below.
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.bResult = true;
            #endregion 业务操作完成
            return result;
        }
        #endregion
        #region 新增或修改操作员权限组
        /// <summary>
        /// 新增或修改操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperatorType(YdOperatorTypeParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> nListSql = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            //创建SQL参数数组
            if (param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            foreach (yd_sa_t_operator_i_type item in param.operatorTypeList)
            {
                // Existence is keyed on oper_type alone. An existing group is updated in place,
                // and a new code is inserted.
                if (!(DbHelperSQL.GetCount("yd_sa_t_operator_i_type", " oper_type='" + EscapeSql(item.oper_type) + "'") > 0))   //插入
                {
                    //构造Sql语句
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strSql.Append("oper_type,oper_name,oper_status");
                    strSql.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    parameters = new SqlParameter[]
                                 {
                                     new SqlParameter("@oper_type", SqlDbType.VarChar, 4),
                                     new SqlParameter("@oper_name", SqlDbType.VarChar, 20),
                                     new SqlParameter("@oper_status", SqlDbType.VarChar, 1)
                                 };
                    parameters[0].Value = item.oper_type;
                    parameters[1].Value = item.oper_name;
                    parameters[2].Value = item.oper_status;
                    nListSql.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }
                else    //修改
                {
                    //构造Sql语句
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_operator_i_type set ");
                    // The update rewrites name and status for the given group code. oper_status is
                    // declared as a single character.
                    strSql.Append(" oper_name=@oper_name, oper_status=@oper_status ");
                    strSql.Append(" where  oper_type=@oper_type ");
                    parameters = new SqlParameter[]
                                 {
                                     new SqlParameter("@oper_name", SqlDbType.VarChar, 20),
                                     new SqlParameter("@oper_status", SqlDbType.VarChar, 1),
                                     new SqlParameter("@oper_type", SqlDbType.VarChar, 4)
                                 };
                    parameters[0].Value = item.oper_name;
                    parameters[1].Value = item.oper_status;
                    parameters[2].Value = item.oper_type;
                    nListSql.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }

            }
            #region 掉数据库
            //新增修改成功
            if (nListSql != null && nListSql.Count > 0)
            {
                // The whole batch of group inserts and updates goes to ExecuteSqlTranByUp in one
                // call.
                if (DbHelperSQL.ExecuteSqlTranByUp(nListSql).ToIntEx() > 0)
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
                // An empty operatorTypeList reports success with bResult true but sets no error
                // code. UpdateOperGrant and UpdateOperator add 5001 in this case.
                result.errMsg = "上传成功！";
                result.bResult = true;
            }

            #endregion
            return result;
        }

        /// <summary>
        /// 初始化参数开户
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result InsertOperatorType(YdOperatorTypeParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> nListSql = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            //创建SQL参数数组
            if (param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            foreach (yd_sa_t_operator_i_type item in param.operatorTypeList)
            {
                // This method only inserts. It rejects the whole request as soon as any supplied
                // oper_type already exists.
                if (!(DbHelperSQL.GetCount("yd_sa_t_operator_i_type", " oper_type='" + EscapeSql(item.oper_type) + "'") > 0))   //插入
                {
                    //构造Sql语句
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strSql.Append("oper_type,oper_name,oper_status");
                    strSql.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    parameters = new SqlParameter[]
                                 {
                                     new SqlParameter("@oper_type", SqlDbType.VarChar, 4),
                                     new SqlParameter("@oper_name", SqlDbType.VarChar, 20),
                                     new SqlParameter("@oper_status", SqlDbType.VarChar, 1)
                                 };
                    parameters[0].Value = item.oper_type;
                    parameters[1].Value = item.oper_name;
                    parameters[2].Value = item.oper_status;
                    nListSql.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }
                else
                {
                    // The return comes before the batch runs, so no item is written. For example,
                    // with the list [A, B] and B already present, nothing is inserted, errMsg
                    // names B, and bResult is false.
                    result.errMsg = "操作员权限组已存在编号为[" + item.oper_type + "]的组别！";
                    result.bResult = false;
                    return result;
                }

            }
            #region 掉数据库
            //新增修改成功
            if (nListSql != null && nListSql.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(nListSql).ToIntEx() > 0)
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
                // An empty list reports success without touching the database.
                result.errMsg = "上传成功！";
                result.bResult = true;
            }
            #endregion
            return result;
        }
        #endregion

        #region 删除操作员权限组
        /// <summary>
        /// 删除操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelOperatorType(YdOperatorTypeParam param)
        {
            Result result = new Result();
            result.bResult = false;
            List<string> sqlList = new List<string>();
            //创建SQL参数数组
            if (param.softid != -5)
            {
                // The softid gate runs before any statement is built.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            foreach (yd_sa_t_operator_i_type item in param.operatorTypeList)
            {
                //构造Sql语句
                StringBuilder strSql = new StringBuilder();
                // For each group, three statements are appended in order. First, operators in the
                // group are moved to oper_type '0'; then the group's grant rows are deleted; then
                // the group row itself is deleted. Group "03" yields all three with
                // oper_type='03'.
                strSql.Append("update yd_sa_t_operator_i set ");
                // The literal '0' is written as the new group code for the affected operators.
                strSql.Append(" oper_type='0' ");
                strSql.AppendFormat(" where oper_type='{0}' ", EscapeSql(item.oper_type));
                sqlList.Add(strSql.ToString());

                StringBuilder strSql1 = new StringBuilder();
                strSql1.Append("delete from yd_sa_t_oper_grant ");
                strSql1.AppendFormat(" where oper_type='{0}' ", EscapeSql(item.oper_type));
                sqlList.Add(strSql1.ToString());

                StringBuilder strSql2 = new StringBuilder();
                strSql2.Append("delete from yd_sa_t_operator_i_type ");
                strSql2.AppendFormat(" where oper_type='{0}' ", EscapeSql(item.oper_type));
                sqlList.Add(strSql2.ToString());
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组 SQL语句：" + JsonHelp.ToString<List<string>>(sqlList));
            #region 掉数据库
            if (sqlList != null && sqlList.Count > 0)
            {
                // The whole list, three statements per group, goes to ExecuteSqlTran in one call.
                // A positive result is treated as success.
                if (DbHelperSQL.ExecuteSqlTran(sqlList).ToIntEx() > 0)
                {
                    result.errMsg = "删除成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "删除失败！";
                    // bResult is set false explicitly here, although it already starts false.
                    result.bResult = false;
                }
            }
            else
            {
                // An empty operatorTypeList builds no statements. The call succeeds with code
                // 5001.
                result.bResult = true;
                errorEr = (ErrorCode)5001;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            #endregion
            return result;
        }
        #endregion
    }
}
