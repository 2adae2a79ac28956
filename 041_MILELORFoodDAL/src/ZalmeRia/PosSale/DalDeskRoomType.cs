/*
 * Reads and writes rows of the bi_deskroom_type table, which most methods address by the softid,
 * branch_jg and drtype_no trio. Each method builds its SQL text, creates a DbHelper from the
 * softid it was given, and runs one statement or query. The write methods report success as an
 * affected-row count above zero. Add and Update stamp last_date and last_change themselves instead
 * of taking them from the model. The list methods hand a where fragment to DalCommand.GetPageData,
 * while GetRedisData loads every row for one softid.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;

using MILELOR.Food.Model;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface.PosSale;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    /// <summary>
    /// 数据访问类:桌台类型表
    /// </summary>
    public class DalDeskRoomType : DeskRoomTypeCommon, IDalDeskRoomType
    {
        #region BoBll 调用方法
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(bi_deskroom_typeParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_deskroom_type(");
            strSql.Append("softid,drtype_name,drtype_no,branch_jg,prc_type,minman_nums,maxman_nums,mincons_type,mincons_amt,cover_type,cover_amt,service_type,service_amt,dr_sort,last_date,last_change)");
            strSql.Append(" values (");
            strSql.Append("@softid,@drtype_name,@drtype_no,@branch_jg,@prc_type,@minman_nums,@maxman_nums,@mincons_type,@mincons_amt,@cover_type,@cover_amt,@service_type,@service_amt,@dr_sort,@last_date,@last_change)");
            // The value assignments below fill this array by index, so any parameter added or
            // moved here must be matched in those assignments. Decimal parameters are given size
            // 13 and no precision or scale.
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@drtype_name", SqlDbType.VarChar,100),
					new SqlParameter("@drtype_no", SqlDbType.VarChar,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@prc_type", SqlDbType.VarChar,2),
					new SqlParameter("@minman_nums", SqlDbType.Int),
					new SqlParameter("@maxman_nums", SqlDbType.Int),
					new SqlParameter("@mincons_type", SqlDbType.VarChar,2),
					new SqlParameter("@mincons_amt", SqlDbType.Decimal,13),
					new SqlParameter("@cover_type", SqlDbType.VarChar,2),
					new SqlParameter("@cover_amt", SqlDbType.Decimal,13),
					new SqlParameter("@service_type", SqlDbType.VarChar,2),
					new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					new SqlParameter("@dr_sort", SqlDbType.Int),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.drtype_name;
            parameters[2].Value = model.drtype_no;
            parameters[3].Value = model.branch_jg;
            parameters[4].Value = model.prc_type;
            parameters[5].Value = model.minman_nums;
            parameters[6].Value = model.maxman_nums;
            parameters[7].Value = model.mincons_type;
            parameters[8].Value = model.mincons_amt;
            parameters[9].Value = model.cover_type;
            parameters[10].Value = model.cover_amt;
            parameters[11].Value = model.service_type;
            parameters[12].Value = model.service_amt;
            parameters[13].Value = model.dr_sort;
            // The model's own last_date and last_change are ignored. The row takes the current
            // time and the value SrvCommand.GetLastChg returns for this softid and table name.
            parameters[14].Value = DateTimeEx.GetNowLongDate;
            parameters[15].Value = SrvCommand.GetLastChg(model.softid, "bi_deskroom_type");

            DbHelper mDbHelper = new DbHelper(model.softid);
            // Returns true only if the insert reports at least one affected row. Errors from the
            // insert are not caught here and reach the caller.
            if (mDbHelper.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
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
        public bool Update(bi_deskroom_typeParam model)
        {
            // The three key columns are used only in the where clause, so this method cannot
            // change a row's softid, drtype_no or branch_jg.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_deskroom_type set ");
            strSql.Append("drtype_name=@drtype_name,");
            strSql.Append("prc_type=@prc_type,");
            strSql.Append("minman_nums=@minman_nums,");
            strSql.Append("maxman_nums=@maxman_nums,");
            strSql.Append("mincons_type=@mincons_type,");
            strSql.Append("mincons_amt=@mincons_amt,");
            strSql.Append("cover_type=@cover_type,");
            strSql.Append("cover_amt=@cover_amt,");
            strSql.Append("service_type=@service_type,");
            strSql.Append("service_amt=@service_amt,");
            strSql.Append("dr_sort=@dr_sort,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change");
            strSql.Append(" where softid=@softid and drtype_no=@drtype_no and branch_jg=@branch_jg ");
            // The keys come last in this array, after the SET values. Because the parameters are
            // named, their order in the SQL does not matter, but indexes 13 to 15 in the
            // assignments must stay the keys.
            SqlParameter[] parameters = {
					new SqlParameter("@drtype_name", SqlDbType.VarChar,100),
					new SqlParameter("@prc_type", SqlDbType.VarChar,2),
					new SqlParameter("@minman_nums", SqlDbType.Int),
					new SqlParameter("@maxman_nums", SqlDbType.Int),
					new SqlParameter("@mincons_type", SqlDbType.VarChar,2),
					new SqlParameter("@mincons_amt", SqlDbType.Decimal,13),
					new SqlParameter("@cover_type", SqlDbType.VarChar,2),
					new SqlParameter("@cover_amt", SqlDbType.Decimal,13),
					new SqlParameter("@service_type", SqlDbType.VarChar,2),
					new SqlParameter("@service_amt", SqlDbType.Decimal,13),
					new SqlParameter("@dr_sort", SqlDbType.Int),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@drtype_no", SqlDbType.VarChar,4),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4)};
            parameters[0].Value = model.drtype_name;
            parameters[1].Value = model.prc_type;
            parameters[2].Value = model.minman_nums;
            parameters[3].Value = model.maxman_nums;
            parameters[4].Value = model.mincons_type;
            parameters[5].Value = model.mincons_amt;
            parameters[6].Value = model.cover_type;
            parameters[7].Value = model.cover_amt;
            parameters[8].Value = model.service_type;
            parameters[9].Value = model.service_amt;
            parameters[10].Value = model.dr_sort;
            parameters[11].Value = DateTimeEx.GetNowLongDate;
            // As in Add, the audit columns are recomputed on every update rather than copied from
            // the model.
            parameters[12].Value = SrvCommand.GetLastChg(model.softid, "bi_deskroom_type");
            parameters[13].Value = model.softid;
            parameters[14].Value = model.drtype_no;
            parameters[15].Value = model.branch_jg;

            DbHelper mDbHelper = new DbHelper(model.softid);
            // Returns false when no row matches all three keys, so a missing record and a record
            // that was not changed both give false.
            if (mDbHelper.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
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
        public bool Delete(int softid, string branch_jg, string drtype_no)
        {

            // The delete uses all three keys, so it removes at most the rows for one type number
            // in one branch of one softid.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_deskroom_type ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and drtype_no=@drtype_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@drtype_no", SqlDbType.VarChar,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = drtype_no;

            DbHelper mDbHelper = new DbHelper(softid);
            // Returns false when nothing matched. This is the same result as a failed delete in
            // terms of the return value.
            if (mDbHelper.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 1010集中收银桌台费打折方式调用
        /// </summary>
        public string GetSalePrcType(int softid, string branch_jg, string drtype_no)
        {
            StringBuilder strSql = new StringBuilder();
            // This reads the discount setting prc_type of the matching row.
            strSql.Append("select prc_type from bi_deskroom_type");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and drtype_no=@drtype_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@drtype_no", SqlDbType.VarChar,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = drtype_no;
            // GetSingle returns the first column of the first row. The value is passed through
            // ToStringEx, so a missing row is never handed back as a raw object.
            DbHelper mDbHelper = new DbHelper(softid);
            // ToStringEx turns the scalar value into text for the caller.
            return Utils.ToStringEx(mDbHelper.GetSingle(Utils.ToStringEx(strSql), parameters));
        }
        /// <summary>
        /// 获取桌台类型名称
        /// </summary>
        public string GetdrTypeName(int softid, string branch_jg, string drtype_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select drtype_name from bi_deskroom_type  ");
            strSql.Append(" where  ");
            strSql.Append(" softid=@softid and branch_jg=@branch_jg and drtype_no=@drtype_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					new SqlParameter("@drtype_no", SqlDbType.VarChar,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = drtype_no;
            DbHelper mDbHelper = new DbHelper(softid);
            // If no row matches, GetSingle gives null and the method returns an empty string. A
            // NULL drtype_name also becomes an empty string, because Convert.ToString turns DBNull
            // into string.Empty.
            object obj = mDbHelper.GetSingle(Utils.ToStringEx(strSql), parameters);
            if (obj != null)
            {
                return Convert.ToString(obj);
            }
            return "";
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softid, string drtype_no)
        {
            // Unlike the other lookups, this one ignores branch_jg. It answers whether the type
            // number exists in any branch of the softid, which suits a uniqueness check before
            // Add.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_deskroom_type");
            strSql.Append(" where softid=@softid and  drtype_no=@drtype_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@drtype_no", SqlDbType.VarChar,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = drtype_no;

            DbHelper mDbHelper = new DbHelper(softid);
            return mDbHelper.Exists(strSql.ToString(), parameters);
        }

        //得到一个台位费单位
        public bi_deskroom_typeParam GetDeskAmt(int softid, string branch_jg, string drtype_no)
        {
            StringBuilder strSql = new StringBuilder();
            // Selects pricing and timing columns such as dr_flag, prc_zk, use_flag, most_hour and
            // set_meal that Add and Update never write, so their values come from elsewhere.
            strSql.Append("select softid,branch_jg,prc_type,drtype_no,dr_flag,prc_zk,mincons_type,mincons_amt,cover_type,cover_amt,service_type,service_amt,use_flag,most_hour,overtime,overmoney,no_most_hour,use_setMeal_flag,set_meal from bi_deskroom_type  ");
            strSql.Append(" where  ");
            strSql.Append(" softid=@softid and branch_jg=@branch_jg and drtype_no=@drtype_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,6),
					new SqlParameter("@drtype_no", SqlDbType.VarChar,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = drtype_no;

            DbHelper mDbHelper = new DbHelper(softid);
            DataTable dt = mDbHelper.QueryTable(Utils.ToStringEx(strSql), parameters);
            // Only the first matching row is converted to a model. When nothing matches, or
            // QueryTable returns null, the method returns null, and callers must check for that.
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataRowToModel(dt.Rows[0]);
            }
            return null;
        }
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public List<bi_deskroom_typeParam> GetPageLst(bi_deskroom_typeParam param, out int iPageSize)
        {

            // The incoming param supplies both the filter values and the paging values. The out
            // value is set to 0 up front so it has a value even when null is returned.
            PageQueryParam Param = new PageQueryParam();
            StringBuilder sWhere = new StringBuilder();
            iPageSize = 0;
            try
            {

                Param.iPageIndex = param.iPageIndex;
                Param.iPageSize = param.iPageSize;
                Param.sFiled = @" softid ,drtype_name ,drtype_no ,branch_jg ,prc_type ,minman_nums ,maxman_nums ,mincons_type ,mincons_amt ,cover_type ,cover_amt ,service_type ,service_amt ,dr_sort ,last_date ,last_change ";
                Param.sTableName = @"bi_deskroom_type";
                // Every fragment begins with " and ", so the conditions join into one conjunction
                // in the order they are appended. The softid is an int, so putting it straight
                // into the text cannot break the quoting. Rows whose drtype_no is 'kczt' are
                // always left out of this list.
                sWhere.AppendFormat(" and softid={0} and drtype_no<>'kczt'", param.softid);
                if (!string.IsNullOrWhiteSpace(param.drtype_name))
                {
                    // drtype_name works as a single search box matched as a substring against both
                    // the name and the number. Single quotes are doubled so the value stays inside
                    // its SQL literal; for example O'Hara becomes O''Hara.
                    sWhere.AppendFormat(" and (drtype_name like'%{0}%' or drtype_no like'%{0}%') ", param.drtype_name.Replace("'", "''"));
                }

                if (!string.IsNullOrWhiteSpace(param.branch_jg))
                {
                    // A branch filter also returns rows whose branch_jg is '*'. For example,
                    // branch "01" returns both the branch-01 types and the '*' types.
                    sWhere.AppendFormat(" and  (branch_jg='{0}' or branch_jg='*')", param.branch_jg.Replace("'", "''"));
                }
                if (!string.IsNullOrWhiteSpace(param.drtype_no))
                {
                    sWhere.AppendFormat(" and  drtype_no='{0}'", param.drtype_no.Replace("'", "''"));
                }
                // Rows are ordered by drtype_no. The same column is given as sOverKey.
                Param.sOverKey = "drtype_no";
                Param.sOrderBy = "drtype_no";
                Param.ToChinNameLst = new List<pubQueryModel> { pubQueryModel.p900100}; 
                Param.sWhere = Utils.ToStringEx(sWhere);
                Param.softid = param.softid;
                PageQueryResult model = DalCommand.GetPageData(Param,false);
                // When GetPageData returns null, the method returns null and iPageSize stays 0.
                // Otherwise the out value takes model.iPageSize and the page rows are converted by
                // ToModel.
                if (model != null)
                {

                    iPageSize = model.iPageSize;
                    return this.ToModel(model.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                // Rethrowing with throw ex sends any failure, including one from GetPageData, on
                // to the caller.
                throw ex;
            }
        }
        /// <summary>
        /// 获取桌台类型列表
        /// </summary>
        public DataTable GetPageDataTable(int softid)
        {
            // Only drtype_no and drtype_name are requested, with no other filter than softid.
            PageQueryParam para = new PageQueryParam()
            {
                sFiled = " drtype_no, drtype_name ",           
                sOverKey = "drtype_no"
            };
            // The iPageSize of -1 is passed to GetPageData, and nothing in this method interprets
            // it.
            para.iPageSize = -1;
            para.sTableName = "bi_deskroom_type";
            para.sWhere = string.Format(" and softid={0}", softid);
            para.softid = softid;
            // The null-conditional returns null instead of throwing when GetPageData returns no
            // result.
            return DalCommand.GetPageData(para, false)?.dts;
        }
        /// <summary>
        /// 模拟reids 获取搜索帮助数据
        /// </summary>
        public List<bi_deskroom_typeParam> GetRedisData( int softid)
        {
            // The list is created before the query, so on any exception the caller gets this empty
            // list rather than an exception.
            List<bi_deskroom_typeParam> paramLst = new List<bi_deskroom_typeParam>();
            try
            {
                // The select uses *, so every column of the table reaches ToModel. The softid is
                // an int, so formatting it into the SQL cannot break the quoting.
                string sqlCommandStr = string.Format(@"select * from bi_deskroom_type where softid={0}",
                    softid);
                DbHelper mDbHelper = new DbHelper(softid);
                DataTable   dt = mDbHelper.QueryTable(sqlCommandStr);
                paramLst = ToModel(dt);
            }
            catch (Exception ee)
            {
                // The exception is logged and swallowed, so an empty result cannot tell a softid
                // with no rows apart from a failed query.
                Log.WriteLog(this.GetType(), ee);
               
            }
            return paramLst;
        }

        #endregion 
    }
}
