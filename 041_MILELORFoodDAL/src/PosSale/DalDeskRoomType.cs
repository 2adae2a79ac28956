/*
 * Provides data access for the bi_deskroom_type table, whose rows are addressed by the three-part
 * key softid, branch_jg and drtype_no. Add, Update and Delete each build a parameterized MySQL
 * statement, run it through DBHelperMySQL.ExecuteSql and report success as "at least one row
 * affected". Both write paths stamp last_date with the current time and take last_change from
 * DalCommand.GetLastChg rather than from the model. Single-row readers return a scalar or one
 * model mapped by the inherited DataRowToModel, while list readers go through
 * DalCommand.MySqlGetPageData or a direct query and the inherited ToModel. No state is kept
 * between calls, and each method builds its own command.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface.PosSale;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 台位功能类型
    /// </summary>
    public class DalDeskRoomType : DeskRoomTypeCommon, IDalDeskRoomType
    {
        #region  ExtensionMethod

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(MILELOR.Food.Model.bi_deskroom_typeParam model)
        {
            // Inserts every column the model supplies except last_date and last_change, which are
            // computed here. The method returns true only when the insert affects at least one
            // row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_deskroom_type(");
            strSql.Append("softid,drtype_name,drtype_no,branch_jg,prc_type,minman_nums,maxman_nums,mincons_type,mincons_amt,cover_type,cover_amt,service_type,service_amt,dr_sort,last_date,last_change)");
            strSql.Append(" values (");
            strSql.Append("@softid,@drtype_name,@drtype_no,@branch_jg,@prc_type,@minman_nums,@maxman_nums,@mincons_type,@mincons_amt,@cover_type,@cover_amt,@service_type,@service_amt,@dr_sort,@last_date,@last_change)");
            // The position of each parameter in this array is the index used by the value
            // assignments below. Adding a column therefore means adding a parameter here and a
            // value at the matching index.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@drtype_name", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("@drtype_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@prc_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@minman_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@maxman_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@mincons_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@mincons_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@cover_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@cover_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@service_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@service_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_sort", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@last_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@last_change", MySql.Data.MySqlClient.MySqlDbType.Int32,4)};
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
            // The modification stamp always comes from the current time, so any last_date the
            // caller set on the model is ignored.
            parameters[14].Value = DateTimeEx.GetNowLongDate;
            // last_change is obtained from DalCommand.GetLastChg for this softid and this table
            // name instead of being copied from the model; Update does the same.
            parameters[15].Value = DalCommand.GetLastChg(model.softid, "bi_deskroom_type");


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
        public bool Update(MILELOR.Food.Model.bi_deskroom_typeParam model)
        {
            // Rewrites every non-key column of the row matched by softid, drtype_no and branch_jg.
            // The three key columns are never changed, so giving a type another number or branch
            // takes a Delete followed by an Add.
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
            // The key parameters sit at the end of the array (indices 13 to 15) to match the value
            // assignments below, not their place in the SQL text. The parameters are bound by
            // name, so the array order only has to agree with those indices.
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@drtype_name", MySql.Data.MySqlClient.MySqlDbType.VarChar,100),
					new MySql.Data.MySqlClient.MySqlParameter("@prc_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@minman_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@maxman_nums", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@mincons_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@mincons_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@cover_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@cover_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@service_type", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@service_amt", MySql.Data.MySqlClient.MySqlDbType.Decimal,13),
					new MySql.Data.MySqlClient.MySqlParameter("@dr_sort", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@last_date", MySql.Data.MySqlClient.MySqlDbType.DateTime),
					new MySql.Data.MySqlClient.MySqlParameter("@last_change", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@drtype_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4)};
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
            parameters[12].Value = DalCommand.GetLastChg(model.softid, "bi_deskroom_type");
            parameters[13].Value = model.softid;
            parameters[14].Value = model.drtype_no;
            parameters[15].Value = model.branch_jg;

            // A key that matches no row affects zero rows and yields false, which lets callers
            // tell a missing type from a completed update.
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
        public bool Delete(int softid, string branch_jg, string drtype_no)
        {

            // Removes the type matched by the same three-part key that Update uses; it returns
            // false when nothing matched.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_deskroom_type ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and drtype_no=@drtype_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@drtype_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,4)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = drtype_no;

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
        /// Returns the sale price type (prc_type) of the type matching the key, as a string.
        /// </summary>
        public string GetSalePrcType(int softid, string branch_jg, string drtype_no)
        {
            // Reads the single prc_type value for the key; how a missing row or a NULL column is
            // turned into a string is left to Utils.ToStringEx.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select prc_type from bi_deskroom_type");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and drtype_no=@drtype_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,4),
					new MySql.Data.MySqlClient.MySqlParameter("@drtype_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = drtype_no;
            return Utils.ToStringEx(DBHelperMySQL.GetSingle(strSql.ToString(), parameters));
        }
        /// <summary>
        /// 获取台位类型
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <param name="drtype_no"></param>
        /// <returns></returns>
        public string GetdrTypeName(int softid, string branch_jg, string drtype_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select drtype_name from bi_deskroom_type  ");
            strSql.Append(" where  ");
            strSql.Append(" softid=@softid and branch_jg=@branch_jg and drtype_no=@drtype_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@drtype_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,4)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = drtype_no;


            // A null result from GetSingle becomes an empty string, so callers cannot tell an
            // unknown type from one whose name is empty.
            object obj = DBHelperMySQL.GetSingle(Utils.ToStringEx(strSql), parameters);
            if (obj != null)
            {
                return Convert.ToString(obj);
            }
            else
            {
                return "";
            }
        }



        /// <summary>
        /// Matches on softid and drtype_no only, with no branch filter. A type number already used
        /// by any branch of the same softid therefore counts as existing.
        /// </summary>
        public bool Exists(int softid, string drtype_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_deskroom_type");
            strSql.Append(" where softid=@softid and  drtype_no=@drtype_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32),
					new MySql.Data.MySqlClient.MySqlParameter("@drtype_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,4)};
            parameters[0].Value = softid;
            parameters[1].Value = drtype_no;

            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }


        /// <summary>
        /// Loads the pricing and charging columns of one type, including several that Add and
        /// Update never write, such as dr_flag, prc_zk and set_meal. Only the first returned row is
        /// mapped through DataRowToModel, and null comes back when the query gives no table or no
        /// rows.
        /// </summary>
        public bi_deskroom_typeParam GetDeskAmt(int softid, string branch_jg, string drtype_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid,branch_jg,prc_type,drtype_no,dr_flag,prc_zk,mincons_type,mincons_amt,cover_type,cover_amt,service_type,service_amt,use_flag,most_hour,overtime,overmoney,no_most_hour,use_setMeal_flag,set_meal from bi_deskroom_type  ");
            strSql.Append(" where  ");
            strSql.Append(" softid=@softid and branch_jg=@branch_jg and drtype_no=@drtype_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_jg", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@drtype_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,4)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = drtype_no;


            DataTable dt = DBHelperMySQL.QueryTable(strSql.ToString(), parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                return DataRowToModel(dt.Rows[0]);
            }
            return null;
        }

        #region  BasicMethod

        /// <summary>
        /// Fills a PageQueryParam with the columns, table, filter and sort, and lets
        /// DalCommand.MySqlGetPageData run the paged query. iPageSize starts at 0 and keeps that
        /// value when the helper returns null, in which case the method also returns null.
        /// </summary>
        public List<bi_deskroom_typeParam> GetPageLst(bi_deskroom_typeParam param, out Int32 iPageSize)
        {
            PageQueryParam model = new PageQueryParam();
            StringBuilder whereSql = new StringBuilder();
            iPageSize = 0;
            try
            {

                model.iPageIndex = param.iPageIndex;
                model.iPageSize = param.iPageSize;
                model.sFiled = " `softid` ,`drtype_name` ,`drtype_no` ,`branch_jg` ,`prc_type` ,`minman_nums` ,`maxman_nums` ,`mincons_type` ,`mincons_amt` ,`cover_type` ,`cover_amt` ,`service_type` ,`service_amt` ,`dr_sort` ,`last_date` ,`last_change` ";
                model.sTableName = "bi_deskroom_type";

                // Every fragment begins with " and ", so the fragments can be appended in any
                // order as extra conditions. This first fragment always limits rows to the
                // caller's softid and leaves out the row whose drtype_no is 'kczt'.
                whereSql.AppendFormat(" and softid={0} and drtype_no<>'kczt'", param.softid);

                if (!string.IsNullOrWhiteSpace(param.drtype_name))
                {
                    // The search text is matched anywhere in either the name or the number, and it
                    // is escaped with MySqlHelper.EscapeString because it goes into the SQL text
                    // rather than a parameter. For "VIP" the fragment is: and (drtype_name
                    // like'%VIP%' or drtype_no like'%VIP%').
                    whereSql.AppendFormat(" and (drtype_name like'%{0}%' or drtype_no like'%{0}%') ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(param.drtype_name));
                }
                if (!string.IsNullOrWhiteSpace(param.branch_jg))
                {
                    // Rows whose branch_jg is '*' are returned whatever branch is requested. For
                    // "01" the fragment becomes: and (branch_jg='01' or branch_jg='*').
                    whereSql.AppendFormat(" and  (branch_jg='{0}' or branch_jg='*')", MySql.Data.MySqlClient.MySqlHelper.EscapeString(param.branch_jg));
                }
                if (!string.IsNullOrWhiteSpace(param.drtype_no))
                {
                    whereSql.AppendFormat(" and  drtype_no='{0}'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(param.drtype_no));
                }

                // drtype_no serves as both the sOverKey handed to the paging helper and the sort
                // column of the page.
                model.sOverKey = "drtype_no";
                model.sOrderBy = "drtype_no";
                model.ToChinNameLst = new List<pubQueryModel>() { pubQueryModel.L900100 };

                model.sWhere = Utils.ToStringEx(whereSql);
                model.softid = param.softid;
                PageQueryResult result = DalCommand.MySqlGetPageData(model, false);
                if (result != null)
                {
                    // The out value is replaced with the figure the helper reports, and ToModel
                    // converts the page's DataTable into the returned models.
                    iPageSize = result.iPageSize;
                    return ToModel(result.dts);
                }

                return null;


            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        #endregion  BasicMethod


        /// <summary>
        /// Asks the same paging helper for just the number and name of each type of the softid,
        /// passing iPageSize -1 and no page index. Unlike GetPageLst it applies no 'kczt' exclusion
        /// or other filter, and a null helper result gives null.
        /// </summary>
        public DataTable GetPageDataTable(int softid)
        {
            PageQueryParam model = new PageQueryParam();
            model.sFiled = " drtype_no, drtype_name ";
            model.sOverKey = "drtype_no";
            model.iPageSize = -1;
            model.sTableName = "bi_deskroom_type";
            model.sWhere = string.Format(" and softid={0}", softid);
            model.softid = softid;
            PageQueryResult result = DalCommand.MySqlGetPageData(model, false);
            return result?.dts;
        }
        /// <summary>
        /// Reads all columns of every type of the softid in one unpaged query. Any exception is
        /// written with Log.WriteLog and swallowed, so the caller then gets the empty list created
        /// at the start instead of an error.
        /// </summary>
        public List<bi_deskroom_typeParam> GetRedisData(int softid)
        {
            List<bi_deskroom_typeParam> lstmodel = new List<MILELOR.Food.Model.bi_deskroom_typeParam>();

            try
            {
                DataTable dt = DBHelperMySQL.QueryTable(string.Format("select * from bi_deskroom_type where softid={0}", softid));
                lstmodel = ToModel(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
            return lstmodel;
        }

        #endregion  ExtensionMethod
    }
}
