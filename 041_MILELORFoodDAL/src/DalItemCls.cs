/*
 * Reads and writes bi_cls rows, the bi_clsjh rows held per softid, branchNo and jh_no, and class
 * rows of pos_menu_detail, with softid in every statement. Exists, GetMaxClsNo, GetClsFlag, the
 * single-row writes and DeleteList bind values as MySqlParameters, while the list reads build SQL
 * text and pass each text filter through SqlText. The three paging readers fill a PageQueryParam
 * and call DalCommand.MySqlGetPageData, Get wraps GetItemClsInfo, and table results become model
 * lists through ToModel. AddClsJH replaces a bi_clsjh set inside one transaction made of
 * CommandInfo items.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Linq;
namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 数据访问类:bi_cls
    /// </summary>
    public class DalItemCls : ItemClsCommon, IDalItemCls
    {

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softid, string cls_no)
        {
            // Counts the rows for the softid and cls_no pair; DBHelperMySQL.Exists turns that
            // query into the boolean result.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_cls");
            strSql.Append(" where softid=@softid and  cls_no=@cls_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@cls_no", MySqlDbType.VarChar,6)			};
            parameters[0].Value = softid;
            parameters[1].Value = cls_no;

            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取子分类中最大顺序
        /// </summary>
        public int GetMaxClsNo(int softId, string parent_no)
        {
            // Takes max(cls_no) among the direct children of parent_no for this softid and
            // converts the single returned value with Utils.ToIntEx.
            StringBuilder sqlSb = new StringBuilder();
            MySqlParameter[] parameters = null;
            sqlSb.Append("select max(cls_no) from bi_cls");
            sqlSb.Append(" where softid=@softid and  parent_no=@parent_no ");
            parameters = new MySqlParameter[] {
                        new MySqlParameter("@softid", MySqlDbType.Int32),
                        new MySqlParameter("@parent_no", MySqlDbType.VarChar,6)
            };
            parameters[0].Value = softId;
            parameters[1].Value = parent_no;
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(sqlSb.ToString(), parameters));
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(bi_clsParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_cls(");
            strSql.Append("softid,cls_no,cls_name,parent_no,pos_disp,cls_sort,last_date,last_change,cb_no,pad_flag,wx_flag,cls_py)");
            strSql.Append(" values (");
            strSql.Append("@softid,@cls_no,@cls_name,@parent_no,@pos_disp,@cls_sort,@last_date,@last_change,@cb_no,@pad_flag,@wx_flag,@cls_py)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@cls_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@cls_name", MySqlDbType.VarChar,60),
					new MySqlParameter("@parent_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@pos_disp", MySqlDbType.VarChar,1),
					new MySqlParameter("@cls_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@cb_no", MySqlDbType.VarChar,4),
                    new MySqlParameter("@pad_flag", MySqlDbType.VarChar,1),
                    new MySqlParameter("@wx_flag", MySqlDbType.VarChar,1),
                    new MySqlParameter("@cls_py", MySqlDbType.VarChar,60)
					};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.cls_no;
            parameters[2].Value = model.cls_name;
            parameters[3].Value = model.parent_no;
            parameters[4].Value = model.pos_disp;
            parameters[5].Value = model.cls_sort;
            // last_date and last_change are not taken from the model: last_date is the current
            // time from DateTimeEx.GetNowLongDate and last_change comes from DalCommand.GetLastChg
            // for this softid and table, on every insert.
            parameters[6].Value = DateTimeEx.GetNowLongDate;
            parameters[7].Value = DalCommand.GetLastChg(model.softid, "bi_cls");
            parameters[8].Value = model.cb_no;
            parameters[9].Value = model.pad_flag;
            parameters[10].Value = model.wx_flag;
            parameters[11].Value = model.cls_py;

            // Returns true when the insert affected at least one row.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(bi_clsParam model)
        {
            StringBuilder strSql = new StringBuilder();
            // Only cls_name, pos_disp, cb_no, pad_flag, wx_flag and last_date change; parent_no,
            // cls_sort, cls_py and last_change keep their stored values, and the softid and cls_no
            // pair selects the row.
            strSql.Append("update bi_cls set ");
            strSql.Append("cls_name=@cls_name,");
            strSql.Append("pos_disp=@pos_disp,");
            strSql.Append("cb_no=@cb_no,");
            strSql.Append("pad_flag=@pad_flag,");
            strSql.Append("wx_flag=@wx_flag,");
            strSql.Append("last_date=@last_date");
            strSql.Append(" where softid=@softid and  cls_no=@cls_no ");
            // The array order must match the index assignments below, where indexes 6 and 7 hold
            // the where-clause keys.
            MySqlParameter[] parameters = {
					new MySqlParameter("@cls_name", MySqlDbType.VarChar,60),
					new MySqlParameter("@pos_disp", MySqlDbType.VarChar,1),
					new MySqlParameter("@cb_no", MySqlDbType.VarChar,4),
                    new MySqlParameter("@pad_flag", MySqlDbType.VarChar,1),
                    new MySqlParameter("@wx_flag", MySqlDbType.VarChar,1),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@cls_no", MySqlDbType.VarChar,6)
                                          };
            parameters[0].Value = model.cls_name;
            parameters[1].Value = model.pos_disp;
            parameters[2].Value = model.cb_no;
            parameters[3].Value = model.pad_flag;
            parameters[4].Value = model.wx_flag;
            parameters[5].Value = DateTimeEx.GetNowLongDate;
            parameters[6].Value = model.softid;
            parameters[7].Value = model.cls_no;

            // False when no row has this softid and cls_no.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softid, string cls_no)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_cls ");
            strSql.Append(" where softid=@softid and cls_no=@cls_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32),
					new MySqlParameter("@cls_no", MySqlDbType.VarChar,6)			};
            parameters[0].Value = softid;
            parameters[1].Value = cls_no;

            // True when at least one row was removed.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public List<bi_clsParam> Get(bi_clsParam param)
        {
            return ToModel(GetItemClsInfo(param));
        }

        public DataTable GetItemClsInfo(bi_clsParam param)
        {
            StringBuilder sqlSb = new StringBuilder();
            // "1=1" lets every optional filter below start with "and". Rows are always limited to
            // the given tenant's softid.
            sqlSb.Append("select cls_no, cls_name, parent_no, pos_disp, cls_sort, cb_no, pad_flag, wx_flag from bi_cls where 1=1 ");
            sqlSb.AppendFormat(" and softid={0} ", param.softid);

            // cls_no is an exact match, while cls_name is searched as a substring of both cls_no
            // and cls_name; blank values add no filter. Example: cls_no "01" with cls_name "fish"
            // returns a row only if both conditions hold.
            if (!string.IsNullOrWhiteSpace(param.cls_no))
            {
                sqlSb.AppendFormat(" and cls_no ='{0}'  ", SqlText(param.cls_no));
            }

            if (!string.IsNullOrWhiteSpace(param.cls_name))
            {
                sqlSb.AppendFormat(" and (cls_no like'%{0}%' or cls_name like'%{0}%')", SqlText(param.cls_name));
            }
            if (!string.IsNullOrWhiteSpace(param.parent_no))
            {
                sqlSb.AppendFormat(" and parent_no='{0}'", SqlText(param.parent_no));
            }
            return DBHelperMySQL.QueryTable(sqlSb.ToString());
        }
        /// <summary>
        /// 获取菜式分类属性
        /// </summary>
        public string GetClsFlag(string softid, string menuno, string cls_no)
        {
            // Reads cls_flag for one class on one menu. The string softid is assigned to an Int32
            // parameter, and Utils.ToStringEx converts the single value GetSingle returns.
            StringBuilder sqlSb = new StringBuilder();
            MySqlParameter[] parameters = null;
            sqlSb.Append("select cls_flag from pos_menu_detail");
            sqlSb.Append("  where softid=@softid and menu_no=@menu_no and cls_no=@cls_no ");
            parameters = new MySqlParameter[]{
                        new MySqlParameter("@softid",MySqlDbType.Int32, 8),
                        new MySqlParameter("@menu_no",MySqlDbType.VarChar, 6),
                        new MySqlParameter("@cls_no",MySqlDbType.VarChar, 6)
            };
            parameters[0].Value = softid;
            parameters[1].Value = menuno;
            parameters[2].Value = cls_no;

            return Utils.ToStringEx(DBHelperMySQL.GetSingle(sqlSb.ToString(), parameters));

        }
        /// <summary>
        /// 获取记录
        /// </summary>
        /// <param name="criteria">查询条件</param>
        /// <param name="iPageSize">返回总页数</param>
        /// <returns>成功返回分页数据，失败返回null</returns>
        public List<bi_clsParam> GetPageLst(bi_clsParam criteria, out int iPageSize)
        {

            PageQueryParam param = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            iPageSize = 0;
            #region 处理分页
            // Page index and size come from the criteria; iPageSize stays 0 unless
            // MySqlGetPageData returns a result.
            param.iPageIndex = criteria.iPageIndex;
            param.iPageSize = criteria.iPageSize;

            param.sFiled = " softid, cls_no, cls_name, parent_no, pos_disp, cls_sort, cb_no, pad_flag, wx_flag, cls_py ";

            param.sTableName = "bi_cls";
            sbWhere.AppendFormat(" and softid={0}", criteria.softid);
            if (!string.IsNullOrWhiteSpace(criteria.cls_name))
            {
                sbWhere.AppendFormat(" and (cls_name like'%{0}%' or cls_no like'%{0}%') ", SqlText(criteria.cls_name));
            }
            // cls_no here is a prefix match, so "01" also returns 0101 and 010101, unlike the
            // exact match in GetItemClsInfo.
            if (!string.IsNullOrWhiteSpace(criteria.cls_no))
            {
                sbWhere.AppendFormat(" and cls_no like'{0}%' ", SqlText(criteria.cls_no));
            }
            if (!string.IsNullOrWhiteSpace(criteria.parent_no))
            {
                //根据上级查询
                sbWhere.AppendFormat(" and parent_no ='{0}' ", SqlText(criteria.parent_no));
            }
            // output_flag only filters rows; it is not among the selected fields.
            if (!string.IsNullOrWhiteSpace(criteria.output_flag))
            {
                sbWhere.AppendFormat(" and output_flag ='{0}' ", SqlText(criteria.output_flag));
            }
            // The menu and branch filters apply only to top-level queries, where parent_no is
            // exactly "0". A non-blank pos_menu limits cls_no to the classes listed for that menu
            // in pos_menu_detail.
            if (!string.IsNullOrWhiteSpace(criteria.pos_menu) && criteria.parent_no == "0")
            {
                sbWhere.AppendFormat("and  cls_no IN(select cls_no from pos_menu_detail where softid={0} and menu_no='{1}')", criteria.softid, SqlText(criteria.pos_menu));
            }
            // With no pos_menu, the branch's proj_type '01' rows in sys_branchdata are read first,
            // and only if some exist is cls_no limited to their data_no values, so a branch with
            // none sees all classes. A pos_menu of only spaces meets neither condition and adds no
            // menu or branch filter.
            if (string.IsNullOrEmpty(criteria.pos_menu) && criteria.parent_no == "0")
            {
                DataTable tableBranch = DBHelperMySQL.QueryTable(@"select * from sys_branchdata where  softid=" + criteria.softid + " and branch_no='" + SqlText(criteria.branch_no) + "' and proj_type='01'");
                if (tableBranch != null && tableBranch.Rows.Count > 0)
                {
                    sbWhere.AppendFormat(@" and cls_no in(select data_no from sys_branchdata  where  softid={0} 
                                                                  and branch_no='{1}' and proj_type='01') ", criteria.softid, SqlText(criteria.branch_no));
                }
            }

            // Both the paging key and the sort order are cls_no.
            param.sOverKey = "cls_no";
            param.sOrderBy = "cls_no";
            param.softid = criteria.softid;
            param.sWhere = sbWhere.ToString();

            #endregion
            try
            {
                // A null result gives null, not an empty list; exceptions are logged with the
                // where text and rethrown.
                PageQueryResult objTmp = DalCommand.MySqlGetPageData(param, false);
                if (objTmp != null)
                {
                    iPageSize = objTmp.iPageSize;
                    return ToModel(objTmp.dts);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemCls), ex + ";sql=" + sbWhere.ToString());
                throw ex;
            }

        }

        /// <summary>
        /// 获取记录
        /// </summary>
        /// <param name="criteria">查询条件</param>
        /// <param name="iPageSize">返回总页数</param>
        /// <returns>成功返回分页数据，失败返回null</returns>
        public List<bi_clsParam> GetPosMenuLst(bi_clsParam criteria, out int iPageSize)
        {

            // Pages the pos_menu_detail rows of one menu, always filtered by menu_no, optionally
            // by parent_no, and sorted by cls_sort rather than cls_no.
            PageQueryParam param = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            iPageSize = 0;
            #region 处理分页
            param.iPageIndex = criteria.iPageIndex;
            param.iPageSize = criteria.iPageSize;

            param.sFiled = " softid, cls_no, cls_name, cls_sort,dcb_no,parent_no";

            param.sTableName = "pos_menu_detail";
            sbWhere.AppendFormat(" and softid={0} and menu_no='{1}'", criteria.softid, SqlText(criteria.pos_menu));
            if (!string.IsNullOrWhiteSpace(criteria.parent_no))
            {
                //根据上级查询
                sbWhere.AppendFormat(" and parent_no ='{0}' ", SqlText(criteria.parent_no));
            }

            param.sOverKey = "cls_sort";
            param.sOrderBy = "cls_sort";
            param.softid = criteria.softid;
            param.sWhere = sbWhere.ToString();

            #endregion
            try
            {
                PageQueryResult objTmp = DalCommand.MySqlGetPageData(param, false);
                if (objTmp != null)
                {
                    iPageSize = objTmp.iPageSize;
                    return ToModel(objTmp.dts);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemCls), ex + ";sql=" + sbWhere.ToString());
                throw ex;
            }
        }


        /// <summary>
        /// 获取所有菜式分类
        /// </summary>
        /// <param name="softid">软件编号</param>
        /// <param name="iPageSize">返回总页数</param>
        /// <returns>成功返回分页数据，失败返回null</returns>
        public List<bi_clsParam> GetClsList(int softid, out int iPageSize)
        {
            // Fetches all classes for the softid in one request: iPageIndex is left unset and no
            // other filter applies.
            PageQueryParam param = new PageQueryParam();
            StringBuilder sbWhere = new StringBuilder();
            iPageSize = 0;
            param.sFiled = "cls_no,dcb_no,cls_name,parent_no,pos_disp,cls_sort";

            param.sTableName = "bi_cls";
            param.sOverKey = "cls_no";
            param.sOrderBy = "cls_no";
            param.softid = softid;
            param.iPageSize = -1;//获取全部数据
            sbWhere.AppendFormat(" and softid={0} ", softid);
            param.sWhere = sbWhere.ToString();

            try
            {
                PageQueryResult objTmp = DalCommand.MySqlGetPageData(param, false);
                if (objTmp != null)
                {
                    iPageSize = objTmp.iPageSize;
                    return ToModel(objTmp.dts);
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemCls), ex + ";sql=" + sbWhere.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// 删除选中菜式分类
        /// </summary>
        public bool DeleteList(int softid, string cls_nolist)
        {
            // Each comma-separated item is trimmed of spaces and of surrounding single or double
            // quotes and becomes its own parameter. Example: '01', "02",,03 yields @cls_no0=01,
            // @cls_no1=02 and @cls_no2=03, and the empty item is skipped.
            List<MySqlParameter> parameters = new List<MySqlParameter>();
            StringBuilder inList = new StringBuilder();
            foreach (string item in (cls_nolist ?? string.Empty).Split(','))
            {
                string no = item.Trim().Trim('\'', '"').Trim();
                if (no.Length == 0)
                {
                    continue;
                }
                // Names use the count of parameters so far, so skipped items leave no gaps and
                // each name is unique.
                string name = "@cls_no" + parameters.Count;
                if (inList.Length > 0)
                {
                    inList.Append(",");
                }
                inList.Append(name);
                MySqlParameter par = new MySqlParameter(name, MySqlDbType.VarChar, 15);
                par.Value = no;
                parameters.Add(par);
            }
            // With nothing to delete, false is returned and no statement runs; this also covers a
            // null or empty list.
            if (parameters.Count == 0)
            {
                return false;
            }
            // softid is added after the item parameters, so their numbering is unaffected.
            MySqlParameter softidPar = new MySqlParameter("@softid", MySqlDbType.Int32);
            softidPar.Value = softid;
            parameters.Add(softidPar);

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_cls ");
            strSql.Append(" where softid=@softid and cls_no in (" + inList.ToString() + ")  ");
            // True when at least one listed class was removed.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters.ToArray()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public List<bi_clsParam> GetClsjh(int softid, string branchNo, string jh)
        {
            // Reads the bi_clsjh rows saved for one softid, branchNo and jh_no.
            DataTable dt = DBHelperMySQL.QueryTable(string.Format(" select cls_no,cls_name,parent_no,cls_sort from bi_clsjh where softid={0} and branchNo='{1}' and jh_no='{2}'", softid, SqlText(branchNo), SqlText(jh)));
            return ToModel(dt);
        }

        /// <summary>
        /// 批量操作菜式分类短信息
        /// </summary>
        public bool AddClsJH(int softid, string branchNo, string jh, List<bi_clsParam> data)
        {
            // The terminal's old copy is cleared first, in the insert transaction. The list then
            // replaces it rather than merging with it.
            string sql = string.Format(" delete from bi_clsjh where softid={0} and branchNo='{1}' and jh_no='{2}'", softid, SqlText(branchNo), SqlText(jh));
            // A null list only clears the existing rows, outside any transaction; an empty list
            // still runs the transaction with just the delete.
            if (data == null)
            {
                DBHelperMySQL.ExecuteSql(sql);
                return true;
            }
            List<CommandInfo> listCmd = new List<CommandInfo>();
            listCmd.Add(new CommandInfo(null, sql));
            sql = "insert into bi_clsjh(softid,branchNo,jh_no,cls_no,cls_name,parent_no,cls_sort)values(@softid,@branchNo,@jh_no,@cls_no,@cls_name,@parent_no,@cls_sort)";
            foreach (var model in data)
            {

                MySqlParameter[] pars = null;
                // Each row gets a fresh parameter array, so each CommandInfo is built with its own
                // values, while all rows share one insert text.
                pars = new MySqlParameter[]{
                    new MySqlParameter("@softid", MySqlDbType.Int32),
                    new MySqlParameter("@branchNo", MySqlDbType.VarChar, 6),
                    new MySqlParameter("@jh_no", MySqlDbType.VarChar, 2),
                    new MySqlParameter("@cls_no", MySqlDbType.VarChar, 15),
                    new MySqlParameter("@cls_name", MySqlDbType.VarChar, 60),
                    new MySqlParameter("@parent_no", MySqlDbType.VarChar, 15),
                    new MySqlParameter("@cls_sort", MySqlDbType.Int32)
                 };
                pars[0].Value = softid;
                pars[1].Value = branchNo;
                pars[2].Value = jh;
                pars[3].Value = model.cls_no;
                pars[4].Value = model.cls_name;
                pars[5].Value = model.parent_no;
                pars[6].Value = model.cls_sort;
                CommandInfo info = new CommandInfo(pars, sql);
                listCmd.Add(info);
            }
            // The delete and all inserts run in one transaction. The method returns true whether or
            // not any rows were written.
            DBHelperMySQL.ExecuteSqlTran(listCmd);
            return true;
        }

        /// <summary>
        /// 删除短分类
        /// </summary>
        public bool DeleteClsjh(int softid, string branchNo, string jh)
        {
            // Returns true whatever the affected count.
            DBHelperMySQL.ExecuteSql(string.Format(" delete from bi_clsjh where softid={0} and branchNo='{1}' and jh_no='{2}'", softid, SqlText(branchNo), SqlText(jh)));
            return true;
        }

        /// <summary>
        /// 获取历史赋值数据
        /// </summary>
        public List<bi_clsParam> GetRedisData(int softid)
        {
            // The list is created before the query, so on failure the error is logged and an empty
            // list is returned instead of an exception.
            List<bi_clsParam> lstModel = new List<bi_clsParam>();
            try
            {
                DataTable dt = DBHelperMySQL.QueryTable(string.Format(@"select * from bi_cls where softid={0}", softid));
                lstModel = ToModel(dt);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return lstModel;
        }
        public List<bi_clsParam> GetRedisData(int softid, string branch_jg)
        {
            List<bi_clsParam> lstModel = new List<bi_clsParam>();
            try
            {
                // Reads the bi_clsjh rows for every jh_no under the branch given as branch_jg,
                // with the same log-and-return-empty handling.
                DataTable dt = DBHelperMySQL.QueryTable(string.Format(@"select * from bi_clsjh where softid={0} and branchNo='{1}'", softid, SqlText(branch_jg)));
                lstModel = ToModel(dt);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return lstModel;
        }

        /// <summary>
        /// 转义拼接到SQL中的文本
        /// </summary>
        private static string SqlText(string value)
        {
            // Quotes and backslashes are escaped for use inside a quoted literal; null passes
            // through and is formatted as nothing.
            return value == null ? null : global::MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

    }
}
