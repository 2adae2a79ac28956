/*
 * Reads and writes the bi_salearea table, whose rows are addressed by softid, branch_jg and
 * salearea_no and carry a name, a memo and three print_no values. Add and Update stamp last_date
 * with the current time and last_change with the value of DalCommand.GetLastChg for the table.
 * Update, Delete and Add then report whether ExecuteSql affected at least one row. GetMaxNo
 * proposes the next area number. The listing methods go through DalCommand paging helpers or a
 * direct query and map rows with ToModel, though GetPageDataTable returns the raw DataTable.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface.PosSale;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 销售区域命令
    /// </summary>
    public class DalSaleArea : SaleAreaCommon, IDalSaleArea
    {
        #region 更新一条数据

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="model">修改对象</param>
        /// <returns>bool</returns>
        public bool Update(bi_saleareaParam model)
        {
            // Updates the row matching softid, branch_jg and salearea_no; the key columns
            // themselves are never changed. A model whose key matches no row makes the method
            // return false, and exceptions from ExecuteSql are not caught here.
            StringBuilder strSql = new StringBuilder(10);
            strSql.Append("update bi_salearea set ");
            strSql.Append("salearea_name=@salearea_name,");
            strSql.Append("salearea_memo=@salearea_memo,");
            strSql.Append("print_no1=@print_no1,");
            strSql.Append("print_no2=@print_no2,");
            strSql.Append("print_no3=@print_no3,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and salearea_no=@salearea_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@salearea_name", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("@salearea_memo", MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("@print_no1",  MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@print_no2",  MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@print_no3",  MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@last_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@last_change",MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@softid",  MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg",  MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@salearea_no",  MySql.Data.MySqlClient.MySqlDbType.VarChar,4)};
            parameters[0].Value = model.salearea_name;
            parameters[1].Value = model.salearea_memo;
            parameters[2].Value = model.print_no1;
            parameters[3].Value = model.print_no2;
            parameters[4].Value = model.print_no3;
            // last_date and last_change are never taken from the model. last_date is the current
            // time from DateTimeEx.GetNowLongDate, and last_change is whatever
            // DalCommand.GetLastChg returns for softid and "bi_salearea".
            parameters[5].Value = DateTimeEx.GetNowLongDate;
            parameters[6].Value = DalCommand.GetLastChg(model.softid, "bi_salearea");
            parameters[7].Value = model.softid;
            parameters[8].Value = model.branch_jg;
            parameters[9].Value = model.salearea_no;
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion 更新一条数据

        #region 删除一条数据

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="softid">软件id</param>
        /// <param name="branch_jg">机构号</param>
        /// <param name="salearea_no">区域号</param>
        /// <returns>bool</returns>
        public bool Delete(int softid, string branch_jg, string salearea_no)
        {
            // Removes the rows matching all three key parts. When none match, the affected count
            // is 0 and the method returns false rather than throwing.
            StringBuilder strSql = new StringBuilder(10);
            strSql.Append("delete from bi_salearea ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and salearea_no=@salearea_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid",  MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg",  MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@salearea_no",  MySql.Data.MySqlClient.MySqlDbType.VarChar,4)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = salearea_no;
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion 删除一条数据

        #region 新增一条数据

        /// <summary>
        /// 新增一条数据
        /// </summary>
        /// <param name="model">修改对象</param>
        /// <returns>bool</returns>
        public bool Add(bi_saleareaParam model)
        {
            // Inserts a new area with all ten columns. The caller supplies salearea_no, for
            // example from GetMaxNo, and any exception from ExecuteSql reaches the caller.
            StringBuilder strSql = new StringBuilder(10);
            strSql.Append("insert into bi_salearea(");
            strSql.Append("softid,branch_jg,salearea_no,salearea_name,salearea_memo,print_no1,print_no2,print_no3,last_date,last_change)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_jg,@salearea_no,@salearea_name,@salearea_memo,@print_no1,@print_no2,@print_no3,@last_date,@last_change)");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid",MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg",MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@salearea_no",MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@salearea_name",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("@salearea_memo",MySql.Data.MySqlClient.MySqlDbType.VarChar,50),
					new MySql.Data.MySqlClient.MySqlParameter("@print_no1",MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@print_no2",MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@print_no3",MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@last_date",MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@last_change", MySql.Data.MySqlClient.MySqlDbType.Int32,4)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.salearea_no;
            parameters[3].Value = model.salearea_name;
            parameters[4].Value = model.salearea_memo;
            parameters[5].Value = model.print_no1;
            parameters[6].Value = model.print_no2;
            parameters[7].Value = model.print_no3;
            // As in Update, both audit columns come from the clock and GetLastChg, whatever the
            // model holds.
            parameters[8].Value = DateTimeEx.GetNowLongDate;
            parameters[9].Value = DalCommand.GetLastChg(model.softid, "bi_salearea");
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #endregion 新增一条数据

        #region 判断区域是否存在

        /// <summary>
        /// 判断区域是否存在
        /// </summary>
        /// <param name="softid">软件id</param>
        /// <param name="salearea_no">区域号</param>
        /// <returns>bool</returns>
        public bool Exists(int softid, string salearea_no)
        {
            // The count ignores branch_jg, so an area number already used by any branch under the
            // same softid counts as existing.
            StringBuilder strSql = new StringBuilder(10);
            strSql.Append("select count(1) from bi_salearea");
            strSql.Append(" where softid=@softid  and salearea_no=@salearea_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid",  MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@salearea_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,4)};
            parameters[0].Value = softid;
            parameters[1].Value = salearea_no;
            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }

        #endregion 判断区域是否存在

        #region 获取区域最大编号加1

        /// <summary>
        /// 获取区域最大编号加1
        /// </summary>
        /// <param name="softid">软件ID</param>
        /// <returns>区域最大编号</returns>
        public string GetMaxNo(int softid)
        {
            string nId = string.Empty;
            try
            {
                // Adds one to the maximum that DalCommand.GetTableMax returns for salearea_no and
                // left-pads with zeros to four characters, so a maximum of 12 gives "0013".
                // PadLeft never shortens, so a maximum of 9999 gives "10000". On any exception the
                // error is logged and the initial empty string is returned.
                nId = Utils.ToStringEx(DalCommand.GetTableMax(softid, "bi_salearea", "salearea_no") + 1).PadLeft(4, '0');
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(DalSaleArea), ex);
            }
            return nId;
        }

        #endregion 获取区域最大编号加1

        /// <summary>
        /// 查询所有销售区域
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable GetPageDataTable(bi_saleareaParam param)
        {
            // Calls DalCommand.GetPageData, not the MySqlGetPageData used by GetPageLst, and
            // selects only salearea_no and salearea_name for one softid. It passes -1 as the page
            // size and no sort order, and returns the result's DataTable directly.
            PageQueryParam pageParam = new PageQueryParam();
            pageParam.iPageSize = -1;
            pageParam.sFiled = "  salearea_no, salearea_name ";
            pageParam.sOverKey = "salearea_no";
            pageParam.sTableName = "bi_salearea";
            pageParam.softid = param.softid;
            pageParam.sWhere = string.Format("and softid={0}", param.softid);
            MILELOR.Food.Model.PageQueryResult qResult = DalCommand.GetPageData(pageParam, false);
            return qResult.dts;
        }

        /// <summary>
        /// 分页获取区域信息
        /// </summary>
        /// <param name="param">查询条件参数</param>
        /// <param name="iPageSize">总记录数</param>
        /// <returns></returns>
        public List<bi_saleareaParam> GetPageLst(bi_saleareaParam param, out int iPageSize)
        {
            // iPageSize stays 0 when the page query returns null, and in that case the method
            // returns null rather than an empty list.
            PageQueryParam Param = new PageQueryParam();
            StringBuilder fileter = new StringBuilder();
            iPageSize = 0;
            Param.iPageIndex = param.iPageIndex;
            Param.iPageSize = param.iPageSize;
            Param.sFiled = " branch_jg, salearea_no, salearea_name, salearea_memo, print_no1, print_no2, print_no3, last_date, last_change ";
            Param.sTableName = "bi_salearea";
            fileter.AppendFormat(" and softid={0}", param.softid);
            // The one name text is matched as a substring of either salearea_name or salearea_no.
            // For example, "01" matches area number 0012 as well as any name containing 01.
            if (!string.IsNullOrWhiteSpace(param.salearea_name))
            {
                fileter.AppendFormat(" and (salearea_name like'%{0}%' or salearea_no like'%{0}%') ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(param.salearea_name));
            }
            // Blank or whitespace-only branch_jg and salearea_no values add no condition, so they
            // widen the search instead of matching empty values.
            if (!string.IsNullOrWhiteSpace(param.branch_jg))
            {
                fileter.AppendFormat(" and  branch_jg='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(param.branch_jg));
            }
            if (!string.IsNullOrWhiteSpace(param.salearea_no)) { fileter.AppendFormat(" and  salearea_no='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(param.salearea_no)); }
            Param.sOverKey = "salearea_no";
            Param.sOrderBy = "branch_jg ,salearea_no";
            Param.ToChinNameLst = new List<pubQueryModel> { pubQueryModel.bi_salearea, pubQueryModel.sys_Branch };
            Param.sWhere = Utils.ToStringEx(fileter);
            try
            {
                PageQueryResult qResult = DalCommand.MySqlGetPageData(Param, false);
                if (qResult != null)
                {
                    iPageSize = qResult.iPageSize;
                    return ToModel(qResult.dts);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The exception text is logged with the built where fragment appended after
                // ";sql=", then rethrown to the caller.
                MILELOR.Utility.Log.WriteLog(typeof(DalSaleArea), ex.ToString() + ";sql=" + Utils.ToStringEx(fileter)); throw ex;
            }
        }

        /// <summary>
        /// Loads every column of every area for softid with no paging or ordering. Unlike
        /// GetPageLst, any exception is logged and swallowed, and the empty list created before the
        /// try is returned.
        /// </summary>
        public List<bi_saleareaParam> GetRedisData(int softid)
        {
            List<bi_saleareaParam> lstSalearea = new List<bi_saleareaParam>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select  *  ");
                strSql.Append("from  bi_salearea a  ");
                strSql.Append("where  a.softid =@softid ");
                MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					    new MySql.Data.MySqlClient.MySqlParameter("@softid",MySql.Data.MySqlClient.MySqlDbType.Int32,11)
                                                                    };
                parameters[0].Value = softid;
                DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
                lstSalearea = ToModel(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

            return lstSalearea;
        }
    }
}
