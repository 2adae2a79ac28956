/*
 * Handles the permission-group side of the app: the menu operation types, the menus, each group's
 * menu grants, the groups themselves and which group each operator belongs to. Every public method
 * first rejects any request whose softid is not -4. Query methods then run one SELECT, map each
 * row to a model object and return the list as JSON in Result.oResult. Write methods queue one
 * command per list item and run the whole queue in a single DbHelperSQL transaction call.
 * Insert-or-update choices rest on a row count read before that batch runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// Each public method builds a fresh Result that starts with bResult false, so an early return
    /// leaves the request marked as failed. The reason goes into errMsg, while an empty outcome is
    /// signalled through sErrCode.
    /// </summary>
    public class BizAuthorityManagement : IAuthorityManagement
    {
        /// <summary>
        /// Instance-level error-code slot; every assignment in this class stores RESULT_EMPTY and
        /// is followed at once by copying its integer value, as text, into sErrCode.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal in
            // string-built SQL, e.g. ab'c becomes ab''c. Null comes back as null, which
            // string.Format renders as an empty string, giving a comparison such as type_id=''.
            return value == null ? null : value.Replace("'", "''");
        }
        /// <summary>
        /// 查询菜单里操作类型集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOperTypeList(SelectTypeParam param)
        {
            Result rlt = new Result();
            List<yd_sys_t_oper_type> operTypeList = new List<yd_sys_t_oper_type>();
            DataTable dt = new DataTable();
            // Starts as failure so the softid rejection below returns with bResult false; it
            // becomes true only after the query has run, whether or not rows came back.
            rlt.bResult = false;
            // Only softid -4 is accepted; a null param or any other id returns the validation
            // message without touching the database.
            if (null == param || param.softid != -4)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(@" select type_id,type_memo  FROM yd_sys_t_oper_type ");
            // Without a typeId the whole table is returned; with one, the escaped value is quoted
            // into a WHERE clause, e.g. typeId 01 gives WHERE type_id='01'.
            if (!string.IsNullOrWhiteSpace(param.typeId))
                sb.AppendFormat(" WHERE type_id='{0}'", SqlValue(param.typeId));

            // The complete SQL text is logged before execution, so the debug log shows the exact
            // filter that was applied.
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单里操作类型集合 参数sql： " + sb.ToStringEx());
            dt = DbHelperSQL.QueryTable(sb.ToStringEx());
            // A null table, a null row collection and zero rows all fall into the empty branch
            // below.
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                yd_sys_t_oper_type grantData = null;
                foreach (DataRow dr in dt.Rows)
                {
                    grantData = new yd_sys_t_oper_type();
                    // softid is not a selected column; each mapped row is stamped with the same -4
                    // the request was checked against.
                    grantData.softid = -4;
                    grantData.type_id = dr["type_id"].ToStringEx();
                    grantData.type_memo = dr["type_memo"].ToStringEx();
                    operTypeList.Add(grantData);
                }
                // oResult carries the list as a JSON string produced by JsonHelp, not as objects.
                rlt.oResult = JsonHelp.ToString(operTypeList);
                rlt.errMsg = "查询成功！";
            }
            else
            {
                // An empty result is not a failure: bResult still ends true, errMsg stays unset,
                // and the caller tells the cases apart by sErrCode holding the RESULT_EMPTY
                // number.
                this.errorEr = ErrorCode.RESULT_EMPTY;
                rlt.sErrCode = ((int)errorEr).ToStringEx();
            }
            rlt.bResult = true;
            return rlt;
        }
        /// <summary>
        /// 查询菜单集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectMenuList(SelectParam param)
        {
            Result rlt = new Result();
            List<yd_sys_t_menu_i> menuList = new List<yd_sys_t_menu_i>();
            DataTable dt = new DataTable();
            rlt.bResult = false;
            if (null == param || param.softid != -4)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(@" select menu_id,menu_name,menu_flag,menu_type,only_id,grant_string FROM yd_sys_t_menu_i ");
            if (!string.IsNullOrWhiteSpace(param.onlyId))
                sb.AppendFormat(" WHERE only_id='{0}'", SqlValue(param.onlyId));
            // The keyword depends on whether the only_id filter was already added: onlyId A with
            // menuId B gives WHERE only_id='A' AND menu_id='B', while menuId B alone gives WHERE
            // menu_id='B'.
            if (!string.IsNullOrWhiteSpace(param.menuId))
                sb.AppendFormat(string.IsNullOrWhiteSpace(param.onlyId) ? " WHERE menu_id='{0}'" : " AND menu_id='{0}'", SqlValue(param.menuId));

            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单集合 参数sql： " + sb.ToStringEx());
            dt = DbHelperSQL.QueryTable(sb.ToStringEx());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                yd_sys_t_menu_i grantData = null;
                foreach (DataRow dr in dt.Rows)
                {
                    grantData = new yd_sys_t_menu_i();
                    grantData.softid = -4;
                    grantData.menu_id = dr["menu_id"].ToStringEx();
                    grantData.menu_name = dr["menu_name"].ToStringEx();
                    grantData.menu_flag = dr["menu_flag"].ToStringEx();
                    grantData.menu_type = dr["menu_type"].ToStringEx();
                    grantData.only_id = dr["only_id"].ToStringEx();
                    grantData.grant_string = dr["grant_string"].ToStringEx();
                    menuList.Add(grantData);
                }
                rlt.oResult = JsonHelp.ToString(menuList);
                rlt.errMsg = "查询成功！";
            }
            else
            {
                this.errorEr = ErrorCode.RESULT_EMPTY;
                rlt.sErrCode = ((int)errorEr).ToStringEx();
            }
            rlt.bResult = true;
            return rlt;
        }
        /// <summary>
        /// 查询操作员权限组对菜单类型集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOperMenuList(GetOperMenuParam param)
        {
            Result rlt = new Result();
            List<yd_sa_t_oper_grant> operGrantList = new List<yd_sa_t_oper_grant>();
            DataTable dt = new DataTable();
            rlt.bResult = false;
            if (null == param || param.softid != -4 )
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            StringBuilder sb = new StringBuilder();
            // Without operType, every grant row of every group is listed; with it, the result is
            // one group's rows across all only_id values.
            sb.Append(@" select oper_type,only_id,grant_string,update_time,max_change FROM yd_sa_t_oper_grant ");
            if (!string.IsNullOrWhiteSpace(param.operType))
            {
                sb.AppendFormat(" WHERE oper_type='{0}'", SqlValue(param.operType));
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组对菜单类型集合 参数sql： " + sb.ToStringEx());
            dt = DbHelperSQL.QueryTable(sb.ToStringEx());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                yd_sa_t_oper_grant grantData = null;
                foreach (DataRow dr in dt.Rows)
                {
                    grantData = new yd_sa_t_oper_grant();
                    grantData.softid = -4;
                    grantData.oper_type = dr["oper_type"].ToStringEx();
                    grantData.only_id = dr["only_id"].ToStringEx();
                    grantData.grant_string = dr["grant_string"].ToStringEx();
                    grantData.update_time = dr["update_time"].ToStringEx();
                    // max_change is read as a decimal through ToDecimalEx, while the other
                    // columns, update_time included, are kept as strings.
                    grantData.max_change = dr["max_change"].ToDecimalEx();
                    operGrantList.Add(grantData);
                }
                rlt.oResult = JsonHelp.ToString(operGrantList);
                rlt.errMsg = "查询成功！";
            }
            else
            {
                this.errorEr = ErrorCode.RESULT_EMPTY;
                rlt.sErrCode = ((int)errorEr).ToStringEx();
            }
            rlt.bResult = true;
            return rlt;
        }
        /// <summary>
        /// 新增修改操作员权限组对菜单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperGrant(YdOperGrantParam param)
        {
            Result rlt = new Result();
            rlt.bResult = false;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            // param and its operGrantList must not be null: softid is read here without a null
            // check and the list is enumerated directly below.
            if (param.softid != -4)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            foreach (var item in param.operGrantList)
            {
                // The existence test is parameterized and keyed on oper_type plus only_id, with
                // null replaced by an empty string. It reads the table before any command of this
                // batch runs, so two items with the same key both take the same branch.
                if (DbHelperSQL.GetSingle("select count(1) from yd_sa_t_oper_grant where oper_type=@oper_type and only_id=@only_id",
                    new SqlParameter("@oper_type", item.oper_type ?? string.Empty), new SqlParameter("@only_id", item.only_id ?? string.Empty)).ToIntEx() <= 0)
                {
                    // A new pair is inserted with update_time taken from the database's getdate().
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_oper_grant (");
                    strSql.Append("oper_type,only_id,grant_string,update_time");
                    strSql.Append(")VALUES(@oper_type,@only_id,@grant_string,getdate())");
                    parameters = new SqlParameter[] {
						    new SqlParameter("@oper_type",SqlDbType.VarChar,4),
                            new SqlParameter("@only_id",SqlDbType.VarChar,20),
                            new SqlParameter("@grant_string",SqlDbType.VarChar,255)
                        };
                    parameters[0].Value = item.oper_type;
                    parameters[1].Value = item.only_id;
                    parameters[2].Value = item.grant_string;
                    // A new parameter array is created for each item, so every CommandInfo keeps
                    // its own parameters even though the local variable is reused.
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strSql.ToString());
                }
                else
                {
                    // An existing pair only has grant_string replaced; update_time is not touched
                    // by this branch.
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_oper_grant set ");
                    strSql.Append(" grant_string=@grant_string  ");
                    strSql.Append(" where only_id=@only_id and oper_type=@oper_type ");
                    parameters = new SqlParameter[] {
						    new SqlParameter("@grant_string",SqlDbType.VarChar,255),
                            new SqlParameter("@only_id",SqlDbType.VarChar,20),
                            new SqlParameter("@oper_type",SqlDbType.VarChar,4)
                        };
                    parameters[0].Value = item.grant_string;
                    parameters[1].Value = item.only_id;
                    parameters[2].Value = item.oper_type;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strSql.ToString());
                }
            }
            // cmdList is assigned once and never set to null, so only the count matters; an empty
            // operGrantList leads to the else branch, which returns bResult true with the
            // RESULT_EMPTY code.
            if (null != cmdList && cmdList.Count > 0)
            {
                // All queued inserts and updates go to ExecuteSqlTranByUp in one call; a value
                // above zero, after ToIntEx, is the only success test.
                if (DbHelperSQL.ExecuteSqlTranByUp(cmdList).ToIntEx() > 0)
                {
                    rlt.errMsg = "上传成功！";
                    rlt.bResult = true;
                }
                else
                {
                    rlt.errMsg = "上传失败！";
                }
            }
            else
            {
                rlt.bResult = true;
                this.errorEr = ErrorCode.RESULT_EMPTY;
                rlt.sErrCode = ((int)errorEr).ToStringEx();
            }
            return rlt;
        }
        /// <summary>
        /// 修改员工的权限组别类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperator(YdOperatorParam param)
        {
            Result rlt = new Result();
            rlt.bResult = false;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            SqlParameter[] parameters = null;

            // A softid other than -4 returns before any lookup; param and its operatorList must
            // not be null.
            if (param.softid != -4)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            foreach (var item in param.operatorList)
            {
                // Existence is checked with GetCount on the table and a quote-escaped condition on
                // oper_id alone. A missing operator row is inserted together with its group, and
                // an existing one just has oper_type replaced.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", SqlValue(item.oper_id))) <= 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    strSql.Append(")VALUES(@oper_id,@oper_type)");
                    parameters = new SqlParameter[] {
						    new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                            new SqlParameter("@oper_type",SqlDbType.VarChar,4)
                        };
                    parameters[0].Value = item.oper_id;
                    parameters[1].Value = item.oper_type;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                }
                else
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_operator_i set ");
                    strSql.Append(" oper_type=@oper_type ");
                    strSql.Append(" where oper_id=@oper_id ");
                    parameters = new SqlParameter[] {
						    new SqlParameter("@oper_type",SqlDbType.VarChar,4),
                            new SqlParameter("@oper_id",SqlDbType.VarChar,4)
                        };
                    parameters[0].Value = item.oper_type;
                    parameters[1].Value = item.oper_id;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                }
            }
            // The batch runs only when at least one command was queued; an empty operatorList
            // returns bResult true with the RESULT_EMPTY code.
            if (null != cmdList && cmdList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(cmdList).ToIntEx() > 0)
                {
                    rlt.errMsg = "上传成功！";
                    rlt.bResult = true;
                }
                else
                {
                    rlt.errMsg = "上传失败！";
                }
            }
            else
            {
                rlt.bResult = true;
                this.errorEr = ErrorCode.RESULT_EMPTY;
                rlt.sErrCode = ((int)errorEr).ToStringEx();
            }
            return rlt;
        }
        /// <summary>
        /// 删除操作员权限组对菜单类型
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DeleteOperGrant(YdOperGrantParam param)
        {
            Result rlt = new Result();
            rlt.bResult = false;
            List<string> sqlList = new List<string>();
            StringBuilder strSql = null;
            if (param.softid != -4)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            // Each item produces one DELETE keyed on oper_type only, so every grant row of that
            // group is removed whatever only_id the item carries. Repeated oper_type values just
            // produce repeated deletes.
            foreach (var item in param.operGrantList)
            {
                strSql = new StringBuilder();
                strSql.Append("delete from yd_sa_t_oper_grant ");
                strSql.AppendFormat(" where oper_type='{0}' ", SqlValue(item.oper_type));
                sqlList.Add(strSql.ToString());
            }
            // The statement list is logged as JSON before the emptiness check, so an empty request
            // is still logged.
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组对菜单类型表 SQL语句：" + JsonHelp.ToString(sqlList));
            if (null != sqlList && sqlList.Count > 0)
            {
                // These are plain SQL strings, so they go to ExecuteSqlTran rather than the
                // parameterized ExecuteSqlTranByUp; a result above zero counts as success.
                if (DbHelperSQL.ExecuteSqlTran(sqlList).ToIntEx() > 0)
                {
                    rlt.errMsg = "删除成功！";
                    rlt.bResult = true;
                }
                else
                {
                    rlt.errMsg = "删除失败！";
                }
            }
            else
            {
                rlt.bResult = true;
                this.errorEr = ErrorCode.RESULT_EMPTY;
                rlt.sErrCode = ((int)errorEr).ToStringEx();
            }
            return rlt;
        }
        /// <summary>
        /// 查询操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectOperatorType(SelectTypeParam param)
        {
            Result rlt = new Result();
            List<yd_sa_t_operator_i_type> operatorTypeList = new List<yd_sa_t_operator_i_type>();
            DataTable dt = new DataTable();
            rlt.bResult = false;
            if (null == param || param.softid != -4)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(@" select oper_type,oper_name,oper_status FROM yd_sa_t_operator_i_type ");
            // Here the typeId of SelectTypeParam filters on oper_type, whereas SelectOperTypeList
            // matches it against type_id.
            if (!string.IsNullOrWhiteSpace(param.typeId))
                sb.AppendFormat(" WHERE oper_type='{0}'", SqlValue(param.typeId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组 参数sql： " + sb.ToStringEx());
            dt = DbHelperSQL.QueryTable(sb.ToStringEx());
            if (null != dt && null != dt.Rows && dt.Rows.Count > 0)
            {
                yd_sa_t_operator_i_type grantData = null;
                foreach (DataRow dr in dt.Rows)
                {
                    grantData = new yd_sa_t_operator_i_type();
                    grantData.softid = -4;
                    grantData.oper_type = dr["oper_type"].ToStringEx();
                    grantData.oper_name = dr["oper_name"].ToStringEx();
                    grantData.oper_status = dr["oper_status"].ToStringEx();
                    operatorTypeList.Add(grantData);
                }
                rlt.oResult = JsonHelp.ToString(operatorTypeList);
                rlt.errMsg = "查询成功！";
            }
            else
            {
                this.errorEr = ErrorCode.RESULT_EMPTY;
                rlt.sErrCode = ((int)errorEr).ToStringEx();
            }
            rlt.bResult = true;
            return rlt;
        }
        /// <summary>
        /// 新增修改权限组别
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateOperatorType(YdOperatorTypeParam param)
        {
            Result rlt = new Result();
            rlt.bResult = false;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            SqlParameter[] parameters = null;

            if (param.softid != -4)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            foreach (var item in param.operatorTypeList)
            {
                // Insert-or-update keyed on oper_type: a new code is inserted with its name and
                // status, and an existing one has both oper_name and oper_status overwritten.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i_type", string.Format(" oper_type='{0}'", SqlValue(item.oper_type))) <= 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strSql.Append("oper_type,oper_name,oper_status");
                    strSql.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    parameters = new SqlParameter[] {
						    new SqlParameter("@oper_type",SqlDbType.VarChar,4),
                            new SqlParameter("@oper_name",SqlDbType.VarChar,20),
                            new SqlParameter("@oper_status",SqlDbType.VarChar,1)
                        };
                    parameters[0].Value = item.oper_type;
                    parameters[1].Value = item.oper_name;
                    parameters[2].Value = item.oper_status;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }
                else
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_operator_i_type set ");
                    strSql.Append(" oper_name=@oper_name, oper_status=@oper_status ");
                    strSql.Append(" where  oper_type=@oper_type ");
                    parameters = new SqlParameter[] {
						    new SqlParameter("@oper_name",SqlDbType.VarChar,20),
                            new SqlParameter("@oper_status",SqlDbType.VarChar,1),
                            new SqlParameter("@oper_type",SqlDbType.VarChar,4)
                        };
                    parameters[0].Value = item.oper_name;
                    parameters[1].Value = item.oper_status;
                    parameters[2].Value = item.oper_type;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }
            }
            // As in the other insert-or-update methods, an empty operatorTypeList returns bResult
            // true with the RESULT_EMPTY code.
            if (null != cmdList && cmdList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(cmdList).ToIntEx() > 0)
                {
                    rlt.errMsg = "上传成功！";
                    rlt.bResult = true;
                }
                else
                {
                    rlt.errMsg = "上传失败！";
                }
            }
            else
            {
                rlt.bResult = true;
                this.errorEr = ErrorCode.RESULT_EMPTY;
                rlt.sErrCode = ((int)errorEr).ToStringEx();
            }
            return rlt;
        }
        /// <summary>
        /// 初始化PC端已建权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result InsertOperatorType(YdOperatorTypeParam param)
        {
            Result rlt = new Result();
            rlt.bResult = false;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -4)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            // Unlike UpdateOperatorType, this path never updates; it only accepts codes that are
            // not in the table yet.
            foreach (var item in param.operatorTypeList)
            {
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i_type", string.Format(" oper_type='{0}'", SqlValue(item.oper_type))) <= 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strSql.Append("oper_type,oper_name,oper_status");
                    strSql.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    parameters = new SqlParameter[] {
						    new SqlParameter("@oper_type",SqlDbType.VarChar,4),
                            new SqlParameter("@oper_name",SqlDbType.VarChar,20),
                            new SqlParameter("@oper_status",SqlDbType.VarChar,1)
                        };
                    parameters[0].Value = item.oper_type;
                    parameters[1].Value = item.oper_name;
                    parameters[2].Value = item.oper_status;
                    cmdList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strSql.ToString());
                }
                else
                {
                    // The first oper_type that already exists ends the call with bResult false.
                    // Commands queued for earlier items are dropped without running, so nothing
                    // from this request is written.
                    rlt.errMsg = "操作员权限组已存在编号为[" + item.oper_type + "]的组别！";
                    rlt.bResult = false;
                    return rlt;
                }
            }
            if (null != cmdList && cmdList.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(cmdList).ToIntEx() > 0)
                {
                    rlt.errMsg = "上传成功！";
                    rlt.bResult = true;
                }
                else
                {
                    rlt.errMsg = "上传失败！";
                }
            }
            else
            {
                // An empty operatorTypeList is reported as a plain success with a message, not
                // with the RESULT_EMPTY code the other batch methods use.
                rlt.errMsg = "上传成功！";
                rlt.bResult = true;
            }
            return rlt;
        }
        /// <summary>
        /// 删除操作员权限组
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelOperatorType(YdOperatorTypeParam param)
        {
            Result rlt = new Result();
            rlt.bResult = false;
            List<string> sqlList = new List<string>();
            // A softid other than -4 returns before any statement is built; param and its
            // operatorTypeList must not be null.
            if (param.softid != -4)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            // Three statements are queued per group in this order: its operators are moved to
            // oper_type '0', its menu grants are deleted, then the group row itself is deleted.
            // For example, oper_type 05 yields one UPDATE and two DELETEs, each with where
            // oper_type='05'.
            foreach (var item in param.operatorTypeList)
            {
                // Moving operators first means that, once the batch has run, no yd_sa_t_operator_i
                // row still names the removed group.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update yd_sa_t_operator_i set ");
                strSql.Append(" oper_type='0' ");
                strSql.AppendFormat(" where oper_type='{0}' ", SqlValue(item.oper_type));
                sqlList.Add(strSql.ToString());

                StringBuilder oldstrSql = new StringBuilder();
                oldstrSql.Append("delete from yd_sa_t_oper_grant ");
                oldstrSql.AppendFormat(" where oper_type='{0}' ", SqlValue(item.oper_type));
                sqlList.Add(oldstrSql.ToString());

                StringBuilder strSql2 = new StringBuilder();
                strSql2.Append("delete from yd_sa_t_operator_i_type ");
                strSql2.AppendFormat(" where oper_type='{0}' ", SqlValue(item.oper_type));
                sqlList.Add(strSql2.ToString());
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组 SQL语句：" + JsonHelp.ToString(sqlList));
            if (null != sqlList && sqlList.Count > 0)
            {
                // All statements for all groups go to one ExecuteSqlTran call, so N groups give 3N
                // statements; a result above zero counts as success.
                if (DbHelperSQL.ExecuteSqlTran(sqlList).ToIntEx() > 0)
                {
                    rlt.errMsg = "删除成功！";
                    rlt.bResult = true;
                }
                else
                {
                    rlt.errMsg = "删除失败！";
                    rlt.bResult = false;
                }
            }
            else
            {
                rlt.bResult = true;
                this.errorEr = ErrorCode.RESULT_EMPTY;
                rlt.sErrCode = ((int)errorEr).ToStringEx();
            }
            return rlt;
        }
    }
}
