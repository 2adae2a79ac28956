/*
 * Reads and writes the permission tables behind a mobile back end: operation types, menus,
 * operator groups, the operators assigned to those groups, and each group's grant string per menu.
 * Every public method first rejects any request whose softid is not -3. Each query builds one
 * SELECT, narrowed only by a filter that was supplied, copies the rows into model objects and
 * returns them in Result.oResult as a JSON string. Each write method walks the list it is given
 * and collects one or more commands per entry. It sends them to DbHelperSQL in a single call and
 * reports success only when that call returns a number above zero. The only state the methods
 * share is the errorEr field, which each method sets just before reading it into the result.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Linq;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// 权限管理相关业务逻辑
    /// </summary>
    public class BizAuthorityManagement : IAuthorityManagement
    {
         /// <summary>
         /// Instance field that holds the last error code chosen; every method that sets it
         /// converts it to its integer text on the very next line, so its value is never carried
         /// from one call into another.
         /// </summary>
         ErrorCode errorEr;

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so a caller's value can sit inside a quoted SQL literal;
            // for example, O'Neil becomes O''Neil, giving where x='O''Neil'. A null input returns
            // null, and string.Format then writes it as an empty string between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

         #region 基础资料
        #region  查询基础资料里操作类型
        /// <summary>
        /// Lists operation types, either all of them or the one whose type_id matches param.typeId;
        /// an empty result is still reported as a successful call that carries a no-data error
        /// code.
        /// </summary>
        public override Result SelectOperTypeList(SelectTypeParam param)
        {
            #region     
            Result rst = new Result();
            List<yd_sys_t_oper_type> listYdOpertype = new List<yd_sys_t_oper_type>();
            DataTable dt = new DataTable();
            rst.bResult = false;
            // A null param, or any softid other than -3, returns at once with bResult false and no
            // query run; every method below opens with this same gate.
            if (param == null || param.softid != -3)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }
            #region 查询参数SQL拼装
            string wheresql = string.Empty;
            StringBuilder str = new StringBuilder();
            str.Append(" select type_id,type_memo  FROM yd_sys_t_oper_type ");
            // The WHERE clause is added only for a non-blank typeId, so a blank or whitespace
            // value returns the whole table.
            if (!string.IsNullOrWhiteSpace(param.typeId)) str.AppendFormat(" WHERE type_id='{0}'", SqlText(param.typeId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单里操作类型集合 参数sql： " + str.ToStringEx());
            dt = DbHelperSQL.QueryTable(str.ToStringEx());
            #endregion
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                yd_sys_t_oper_type operType = null;
                foreach (DataRow row in dt.Rows)
                {
                    operType = new yd_sys_t_oper_type();
                    operType.softid = -3;
                    operType.type_id = row["type_id"].ToStringEx();
                    operType.type_memo = row["type_memo"].ToStringEx();
                    listYdOpertype.Add(operType);
                }
                // The list is serialized to JSON text here; callers read oResult as a string and
                // must parse it again.
                rst.oResult = JsonHelp.ToString(listYdOpertype);
                rst.errMsg = "查询成功！";
            }
            else
            {
                // With no rows, oResult is left unset and errMsg stays empty; the caller tells no
                // data apart from success only by sErrCode.
                errorEr = ErrorCode.QueryNoData;
                rst.sErrCode = ((int)errorEr).ToStringEx();

            }
            // bResult becomes true on both branches, so it means the query ran, not that rows were
            // found.
            rst.bResult = true;
            return rst;
            #endregion
        }
        #endregion
        #endregion
        #region 菜单资料
        #region  查询菜单集合
        /// <summary>
        /// 查询菜单集合
        /// </summary>
        /// <param name="param">查询参数</param>
        /// <returns>返回菜单集合对象</returns>
        public override Result SelectMenuList(SelectParam param)
        {
            #region     
            // Lists menus filtered by only_id, menu_id, both or neither, and returns them as JSON
            // in the same way as the other queries.
            Result rst = new Result();
            List<yd_sys_t_menu_i> listYdMenu = new List<yd_sys_t_menu_i>();
            DataTable dt = new DataTable();
            rst.bResult = false;
            if (param == null || param.softid != -3)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }
            #region 查询参数SQL拼装
            StringBuilder str = new StringBuilder();
            str.Append(" select menu_id,menu_name,menu_flag,menu_type,only_id,grant_string FROM yd_sys_t_menu_i ");
            if (!string.IsNullOrWhiteSpace(param.onlyId)) str.AppendFormat(" WHERE only_id='{0}'", SqlText(param.onlyId));
            // The keyword depends on whether the only_id filter was already written: with onlyId
            // "A1" and menuId "M2" the SQL ends in WHERE only_id='A1' AND menu_id='M2', while with
            // menuId "M2" alone it ends in WHERE menu_id='M2'.
            if (!string.IsNullOrWhiteSpace(param.menuId)) str.AppendFormat(string.IsNullOrWhiteSpace(param.onlyId) ? " WHERE menu_id='{0}'" : " AND menu_id='{0}'", SqlText(param.menuId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询菜单集合 参数sql： " + str.ToStringEx());
            dt = DbHelperSQL.QueryTable(str.ToStringEx());
            #endregion
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                yd_sys_t_menu_i menu = null;
                foreach (DataRow row in dt.Rows)
                {
                    menu = new yd_sys_t_menu_i();
                    menu.softid = -3;
                    menu.menu_id = row["menu_id"].ToStringEx();
                    menu.menu_name = row["menu_name"].ToStringEx();
                    menu.menu_flag = row["menu_flag"].ToStringEx();
                    menu.menu_type = row["menu_type"].ToStringEx();
                    menu.only_id = row["only_id"].ToStringEx();
                    menu.grant_string = row["grant_string"].ToStringEx();
                    listYdMenu.Add(menu);
                }
                rst.oResult = JsonHelp.ToString(listYdMenu);
                rst.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.QueryNoData;
                rst.sErrCode = ((int)errorEr).ToStringEx();

            }
            rst.bResult = true;
            return rst;
            #endregion
        }
        #endregion
        #endregion

        #region 操作员权限组对菜单类型资料
        #region 查询操作员权限组对菜单集合
        /// <summary>
        /// Lists grant rows (one grant string per group and menu), optionally narrowed to one
        /// oper_type, and returns them as JSON.
        /// </summary>
        public override Result SelectOperMenuList(GetOperMenuParam param)
        {
            Result rst = new Result();
            List<yd_sa_t_oper_grant> listGrant = new List<yd_sa_t_oper_grant>();
            DataTable dt = new DataTable();
            rst.bResult = false;
            if (param == null || param.softid != -3)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }
            #region 查询参数SQL拼装
            StringBuilder str = new StringBuilder();
            str.Append(" select oper_type,only_id,grant_string,update_time,max_change FROM yd_sa_t_oper_grant ");
            if (!string.IsNullOrWhiteSpace(param.operType))
            {
                str.AppendFormat(" WHERE oper_type='{0}'", SqlText(param.operType));
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组对菜单类型集合 参数sql： " + str.ToStringEx());
            dt = DbHelperSQL.QueryTable(str.ToStringEx());
            #endregion
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                yd_sa_t_oper_grant grant = null; ;
                foreach (DataRow row in dt.Rows)
                {
                    grant = new yd_sa_t_oper_grant();
                    grant.softid = -3;
                    grant.oper_type = row["oper_type"].ToStringEx();
                    grant.only_id = row["only_id"].ToStringEx();
                    grant.grant_string = row["grant_string"].ToStringEx();
                    grant.update_time = row["update_time"].ToStringEx();
                    // max_change is the only numeric column here and is converted with
                    // ToDecimalEx; the other columns, update_time included, are carried as
                    // strings.
                    grant.max_change = row["max_change"].ToDecimalEx();
                    listGrant.Add(grant);
                }
                rst.oResult = JsonHelp.ToString(listGrant);
                rst.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.QueryNoData;
                rst.sErrCode = ((int)errorEr).ToStringEx();

            }
            rst.bResult = true;
            return rst;
        }
        #endregion
        #region 修改操作员权限组对菜单类型
        /// <summary>
        /// Adds or updates grant rows keyed by oper_type plus only_id. Each entry is checked
        /// against the table, and then one INSERT or one UPDATE is queued for it. All queued
        /// commands are sent together at the end, so nothing is written until the whole list has
        /// been examined.
        /// </summary>
        public override Result UpdateOperGrant(YdOperGrantParam param)
        {
            Result rst = new Result();
            rst.bResult = false;
            List<CommandInfo> infolist = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -3)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }
            foreach (yd_sa_t_oper_grant grant in param.operGrantList)
            {
                // The existence check reads the table as it stands before any queued command runs,
                // so two entries in one list with the same key are both judged against the stored
                // rows and not against each other.
                if (DbHelperSQL.GetCount("yd_sa_t_oper_grant", string.Format(" oper_type='{0}' and only_id='{1}'", SqlText(grant.oper_type), SqlText(grant.only_id))) <= 0)//主键不存在，增加
                {
                    StringBuilder strInsert = new StringBuilder();
                    strInsert.Append("INSERT INTO yd_sa_t_oper_grant (");
                    strInsert.Append("oper_type,only_id,grant_string,update_time");
                    // New rows take the database server's clock for update_time; max_change is not
                    // written here.
                    strInsert.Append(")VALUES(@oper_type,@only_id,@grant_string,getdate())");
                    parameters = new SqlParameter[] { 
					        new SqlParameter("@oper_type",SqlDbType.VarChar,4),
					        new SqlParameter("@only_id",SqlDbType.VarChar,20),
					        new SqlParameter("@grant_string",SqlDbType.VarChar,255)};
                    parameters[0].Value = grant.oper_type;
                    parameters[1].Value = grant.only_id;
                    parameters[2].Value = grant.grant_string;
                    infolist.Add(new CommandInfo(strInsert.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strInsert.ToString());
                }
                else
                {

                    //主键存在，修改
                    StringBuilder strUpdate = new StringBuilder();
                    // An existing row has only grant_string changed; update_time and max_change
                    // keep their stored values.
                    strUpdate.Append("update yd_sa_t_oper_grant set ");
                    strUpdate.Append(" grant_string=@grant_string  ");
                    strUpdate.Append(" where only_id=@only_id and oper_type=@oper_type ");
                    parameters = new SqlParameter[] { 
                        new SqlParameter("@grant_string",SqlDbType.VarChar,255),
                        new SqlParameter("@only_id",SqlDbType.VarChar,20),
					    new SqlParameter("@oper_type",SqlDbType.VarChar,4)
                    };
                    parameters[0].Value = grant.grant_string;
                    parameters[1].Value = grant.only_id;
                    parameters[2].Value = grant.oper_type;
                    infolist.Add(new CommandInfo(strUpdate.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组对菜单类型 SQL语句：" + strUpdate.ToString());
                }
            }
            if (infolist != null && infolist.Count > 0)
            {
                // The whole list goes to ExecuteSqlTranByUp in one call; any result of zero or
                // less, or one that does not convert to a positive integer, is reported as a
                // failed upload.
                if (DbHelperSQL.ExecuteSqlTranByUp(infolist).ToIntEx() > 0)
                {
                    rst.errMsg = "上传成功！";
                    rst.bResult = true;
                }
                else
                {
                    rst.errMsg = "上传失败！";
                }
            }
            else
            {
                // An empty operGrantList writes nothing and still returns bResult true, with the
                // no-data code in sErrCode.
                rst.bResult = true;
                errorEr = ErrorCode.QueryNoData;
                rst.sErrCode = ((int)errorEr).ToStringEx();
            }
            return rst;
        }
        #endregion
        #region 删除操作员权限组对菜单类型
        /// <summary>
        /// Removes grant rows for the groups named in operGrantList; each entry yields one DELETE
        /// statement, and all of them are sent together as plain SQL strings.
        /// </summary>
        public override Result DeleteOperGrant(YdOperGrantParam param)
        {
            #region 删除操作员权限组对菜单类型
            Result rst = new Result();
            rst.bResult = false;
            List<string> infolist = new List<string>();
            StringBuilder strInsert = null; ;
            if (param.softid != -3)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }
            foreach (yd_sa_t_oper_grant old in param.operGrantList)
            {
                strInsert = new StringBuilder();
                strInsert.Append("delete from yd_sa_t_oper_grant ");
                // The filter uses only oper_type, so one entry removes every grant row of that
                // group, whatever its only_id; duplicate entries for the same group just repeat
                // the same DELETE.
                strInsert.AppendFormat(" where oper_type='{0}' ", SqlText(old.oper_type));
                infolist.Add(strInsert.ToString());
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组对菜单类型表 SQL语句：" + JsonHelp.ToString(infolist));
            if (infolist != null && infolist.Count > 0)
            {
                // ExecuteSqlTran takes the raw statement strings; a return value above zero counts
                // as success.
                if (DbHelperSQL.ExecuteSqlTran(infolist).ToIntEx() > 0)
                {
                    rst.errMsg = "删除成功！";
                    rst.bResult = true;
                }
                else
                {
                    rst.errMsg = "删除失败！";
                }
            }
            else
            {
                rst.bResult = true;
                errorEr = ErrorCode.QueryNoData;
                rst.sErrCode = ((int)errorEr).ToStringEx();
            }
            return rst;
            #endregion
        }
        #endregion
        #endregion

        #region 基础信息


        #region  修改基础信息操作员的权限组别类型
        /// <summary>
        /// Assigns operators to groups: for each oper_id, a row is inserted if none exists and
        /// otherwise its oper_type is overwritten, and all commands are sent together at the end.
        /// </summary>
        public override Result UpdateOperator(YdOperatorParam param)
        {
            #region     
            Result rst = new Result();
            rst.bResult = false;
            List<CommandInfo> infolist = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -3)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }
            foreach (yd_sa_t_operator_i operInfo in param.operatorList)
            {
                // The lookup is by oper_id alone; the insert writes only oper_id and oper_type and
                // leaves every other column of yd_sa_t_operator_i to its table defaults.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", SqlText(operInfo.oper_id))) <= 0)//主键不存在，增加
                {
                    StringBuilder strInsert = new StringBuilder();
                    strInsert.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    strInsert.Append(")VALUES(@oper_id,@oper_type)");
                    parameters = new SqlParameter[] { 
					        new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                            new SqlParameter("@oper_type",SqlDbType.VarChar,4) 
                    };
                    parameters[0].Value = operInfo.oper_id;
                    parameters[1].Value = operInfo.oper_type;
                    infolist.Add(new CommandInfo(strInsert.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strInsert.ToString());
                }
                else
                {

                    //主键存在，修改
                    StringBuilder strUpdate = new StringBuilder();
                    strUpdate.Append("update yd_sa_t_operator_i set ");
                    strUpdate.Append(" oper_type=@oper_type ");
                    strUpdate.Append(" where oper_id=@oper_id ");
                    parameters = new SqlParameter[] { 
                        new SqlParameter("@oper_type",SqlDbType.VarChar,4),
					    new SqlParameter("@oper_id",SqlDbType.VarChar,4)
                    };
                    parameters[0].Value = operInfo.oper_type;
                    parameters[1].Value = operInfo.oper_id;
                    infolist.Add(new CommandInfo(strUpdate.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员的权限组别类型 SQL语句：" + strUpdate.ToString());
                }

            }
            // The same outcome rules as UpdateOperGrant apply: a positive return from the batch
            // means success, and an empty list returns true with the no-data code.
            if (infolist != null && infolist.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(infolist).ToIntEx() > 0)
                {
                    rst.errMsg = "上传成功！";
                    rst.bResult = true;
                    
                }
                else
                {
                    rst.errMsg = "上传失败！";
                }
            }
            else
            {
                rst.bResult = true;
                errorEr = ErrorCode.QueryNoData;
                rst.sErrCode = ((int)errorEr).ToStringEx();
            }
            return rst;
            #endregion
        }
        #endregion
        #region 查询操作员权限组
        /// <summary>
        /// Lists operator groups with their name and status, either all of them or the one whose
        /// oper_type equals param.typeId.
        /// </summary>
        public override Result SelectOperatorType(SelectTypeParam param)
        {
            #region     
            Result rst = new Result();
            List<yd_sa_t_operator_i_type> listTyOper = new List<yd_sa_t_operator_i_type>();
            DataTable dt = new DataTable();
            rst.bResult = false;
            if (param == null || param.softid != -3)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }
            #region 查询参数SQL拼装
            string wheresql = string.Empty;
            StringBuilder str = new StringBuilder();
            str.Append(" select oper_type,oper_name,oper_status FROM yd_sa_t_operator_i_type ");
            if (!string.IsNullOrWhiteSpace(param.typeId)) str.AppendFormat(" WHERE oper_type='{0}'", SqlText(param.typeId));
            Log.WriteDebug(typeof(BizAuthorityManagement), "查询操作员权限组 参数sql： " + str.ToStringEx());
            dt = DbHelperSQL.QueryTable(str.ToStringEx());
            #endregion
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                yd_sa_t_operator_i_type operTy = null;
                foreach (DataRow row in dt.Rows)
                {
                    operTy = new yd_sa_t_operator_i_type();
                    operTy.softid = -3;
                    operTy.oper_type = row["oper_type"].ToStringEx();
                    operTy.oper_name = row["oper_name"].ToStringEx();
                    operTy.oper_status = row["oper_status"].ToStringEx();
                    listTyOper.Add(operTy);
                }
                rst.oResult = JsonHelp.ToString(listTyOper);
                rst.errMsg = "查询成功！";
            }
            else
            {
                errorEr = ErrorCode.QueryNoData;
                rst.sErrCode = ((int)errorEr).ToStringEx();

            }
            rst.bResult = true;
            return rst;
            #endregion
        }
        #endregion
        #region 修改操作员权限组
        /// <summary>
        /// Adds or updates operator groups keyed by oper_type. For an existing group, both
        /// oper_name and oper_status are overwritten, so a caller must send both values even to
        /// change only one of them.
        /// </summary>
        public override Result UpdateOperatorType(YdOperatorTypeParam param)
        {
            #region     
            Result rst = new Result();
            rst.bResult = false;
            List<CommandInfo> infolist = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -3)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }
            foreach (yd_sa_t_operator_i_type operType in param.operatorTypeList)
            {
                // As in the other upserts, each key is checked against the stored table before any
                // queued command runs.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i_type", string.Format(" oper_type='{0}'", SqlText(operType.oper_type))) <= 0)//主键不存在，增加
                {
                    StringBuilder strInsert = new StringBuilder();
                    strInsert.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strInsert.Append("oper_type,oper_name,oper_status");
                    strInsert.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    parameters = new SqlParameter[] { 
					        new SqlParameter("@oper_type",SqlDbType.VarChar,4),
					        new SqlParameter("@oper_name",SqlDbType.VarChar,20),
                            new SqlParameter("@oper_status",SqlDbType.VarChar,1)
                    };
                    parameters[0].Value = operType.oper_type;
                    parameters[1].Value = operType.oper_name;
                    parameters[2].Value = operType.oper_status;
                    infolist.Add(new CommandInfo(strInsert.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strInsert.ToString());
                }
                else
                {

                    //主键存在，修改
                    StringBuilder strUpdate = new StringBuilder();
                    strUpdate.Append("update yd_sa_t_operator_i_type set ");
                    strUpdate.Append(" oper_name=@oper_name, oper_status=@oper_status ");
                    strUpdate.Append(" where  oper_type=@oper_type ");
                    parameters = new SqlParameter[] { 
                        new SqlParameter("@oper_name",SqlDbType.VarChar,20),
                        new SqlParameter("@oper_status",SqlDbType.VarChar,1),
					    new SqlParameter("@oper_type",SqlDbType.VarChar,4)
                    };
                    parameters[0].Value = operType.oper_name;
                    parameters[1].Value = operType.oper_status;
                    parameters[2].Value = operType.oper_type;
                    infolist.Add(new CommandInfo(strUpdate.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strUpdate.ToString());
                }

            }
            if (infolist != null && infolist.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(infolist).ToIntEx() > 0)
                {
                    rst.errMsg = "上传成功！";
                    rst.bResult = true;
                }
                else
                {
                    rst.errMsg = "上传失败！";
                }
            }
            else
            {
                rst.bResult = true;
                errorEr = ErrorCode.QueryNoData;
                rst.sErrCode = ((int)errorEr).ToStringEx();
            }
            return rst;
            #endregion
        }
        #endregion

        #region 新增修改操作员权限组
        /// <summary>
        /// Adds operator groups only. If any entry's oper_type already exists, the method returns
        /// an error naming that code and runs none of the inserts queued for earlier entries,
        /// because execution happens only after the loop.
        /// </summary>
        public override Result InsertOperatorType(YdOperatorTypeParam param)
        {
            #region     
            Result rst = new Result();
            rst.bResult = false;
            List<CommandInfo> infolist = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -3)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }
            foreach (yd_sa_t_operator_i_type operType in param.operatorTypeList)
            {
                // Two entries with the same new oper_type both pass this check, since the check
                // reads the stored table and not the queued inserts.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i_type", string.Format(" oper_type='{0}'", SqlText(operType.oper_type))) <= 0)//主键不存在，增加
                {
                    StringBuilder strInsert = new StringBuilder();
                    strInsert.Append("INSERT INTO yd_sa_t_operator_i_type (");
                    strInsert.Append("oper_type,oper_name,oper_status");
                    strInsert.Append(")VALUES(@oper_type,@oper_name,@oper_status)");
                    parameters = new SqlParameter[] { 
					        new SqlParameter("@oper_type",SqlDbType.VarChar,4),
					        new SqlParameter("@oper_name",SqlDbType.VarChar,20),
                            new SqlParameter("@oper_status",SqlDbType.VarChar,1)
                    };
                    parameters[0].Value = operType.oper_type;
                    parameters[1].Value = operType.oper_name;
                    parameters[2].Value = operType.oper_status;
                    infolist.Add(new CommandInfo(strInsert.ToString(), parameters));
                    Log.WriteDebug(typeof(BizAuthorityManagement), "新增修改操作员权限组 SQL语句：" + strInsert.ToString());
                }
                else
                {
                   
                    // The first existing group ends the whole call here; the queued inserts are
                    // dropped with the local list and never reach the database.
                    rst.errMsg = "操作员权限组已存在编号为[" + operType.oper_type + "]的组别！";
                    rst.bResult = false;
                    return rst;
                }

            }
            if (infolist != null && infolist.Count > 0)
            {
                if (DbHelperSQL.ExecuteSqlTranByUp(infolist).ToIntEx() > 0)
                {
                    rst.errMsg = "上传成功！";
                    rst.bResult = true;
                }
                else
                {
                    rst.errMsg = "上传失败！";
                }
            }
            else
            {
                // Unlike the other write methods, an empty list here reports the upload success
                // message and sets no error code.
                rst.errMsg = "上传成功！";
                rst.bResult = true;
            }
            return rst;
            #endregion
        }
        #endregion

        #region 删除操作员权限组
        /// <summary>
        /// Deletes operator groups. For each group, three statements are queued in a fixed order:
        /// move its operators to oper_type '0', drop its grant rows, then drop the group row
        /// itself. All statements for all groups are sent together in one call.
        /// </summary>
        public override Result DelOperatorType(YdOperatorTypeParam param)
        {
            #region 删除操作员权限组
            Result rst = new Result();
            rst.bResult = false;
            List<string> infolist= new List<string>();
            if (param.softid != -3)
            {
                rst.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rst;
            }
            foreach (yd_sa_t_operator_i_type old in param.operatorTypeList)
            {
                StringBuilder strOutper = new StringBuilder();
                // Operators are moved off the group first, so that no operator row is left
                // pointing at an oper_type that is about to disappear; they land in group '0'
                // whether or not such a group exists in yd_sa_t_operator_i_type.
                strOutper.Append("update yd_sa_t_operator_i set ");
                strOutper.Append(" oper_type='0' ");
                strOutper.AppendFormat(" where oper_type='{0}' ", SqlText(old.oper_type));
                infolist.Add(strOutper.ToString());

                StringBuilder strGrant = new StringBuilder();
                // Grant rows for the group are cleared before the group row, so no grant string is
                // left keyed to a deleted group.
                strGrant.Append("delete from yd_sa_t_oper_grant ");
                strGrant.AppendFormat(" where oper_type='{0}' ", SqlText(old.oper_type));
                infolist.Add(strGrant.ToString());
                StringBuilder strInsert = new StringBuilder();
                strInsert.Append("delete from yd_sa_t_operator_i_type ");
                strInsert.AppendFormat(" where oper_type='{0}' ", SqlText(old.oper_type));
                infolist.Add(strInsert.ToString());
            }
            Log.WriteDebug(typeof(BizAuthorityManagement), "删除操作员权限组 SQL语句：" + JsonHelp.ToString(infolist));
            if (infolist != null && infolist.Count > 0)
            {
                // The whole batch for every listed group goes to ExecuteSqlTran in one call, and a
                // positive return is read as success. With an empty list, no SQL is sent and the
                // call returns true with the no-data code.
                if (DbHelperSQL.ExecuteSqlTran(infolist).ToIntEx() > 0)
                {
                    rst.errMsg = "删除成功！";
                    rst.bResult = true;
                }
                else
                {
                    rst.errMsg = "删除失败！";
                    rst.bResult = false;
                }
            }
            else
            {
                rst.bResult = true;
                errorEr = ErrorCode.QueryNoData;
                rst.sErrCode = ((int)errorEr).ToStringEx();
            }
            return rst;
            #endregion
        }
        #endregion
        #endregion


    }
}
