/*
 * Reads and writes per-branch item rows in bi_itemnothing. A Redis-backed cache is used whenever
 * both StaticModel.isRedis and StaticModel.IsLoadRedis are true. With that cache on, Exists,
 * GetAll and GetPageLst answer from LoadRedis instead of MySQL. Add, Update and Delete always
 * write to MySQL through DBHelperMySQL and, after a write that affects rows, call Load_Itemnothing
 * to reload the cache for that softid and branch_jg. StrUpdate builds the same command as Update
 * without running it or touching the cache, and GetRedisData returns one branch's rows with the
 * same columns as the paged query.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using System.Collections.Generic;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ItemStock
{
    /// <summary>
    /// 数据访问类:bi_itemnothing
    /// </summary>
    public class DalItemNothing : ItemNothingCommon, MILELOR.Food.DAL.Interface.IDalItemNothing
    {
        /// <summary>
        /// One LoadRedis instance per DAL object; every cache search, read and reload in this class
        /// goes through it.
        /// </summary>
        private readonly LoadRedis redis = new LoadRedis();
        public DalItemNothing()
        { }
    
        #region  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softid, string branch_jg, int item_id)
        {
            // Both flags must be true for the cache path; if either is false, the method queries
            // MySQL directly.
            if (StaticModel.isRedis && StaticModel.IsLoadRedis)
            {
                try
                {
                    // The predicate tests only item_id, so softid and branch_jg play no part in a
                    // cache hit; any cached row with the same item_id returns true.
                    Func<bi_itemnothingParam, bool> p = u => u.item_id == item_id;
                    IEnumerable<bi_itemnothingParam> lst = redis.Search(p);
                    if (lst != null && lst.Count() > 0)
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception exp)
                {
                    // A cache failure is logged and reported as "not found" instead of being
                    // rethrown.
                    Log.WriteLog(GetType(), exp);
                    return false;
                }
            }
            else
            {
                try
                {
                    // Database path: a parameterised count on the full three-column key softid,
                    // branch_jg, item_id.
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("select count(1) from bi_itemnothing");
                    strSql.Append(" where softid=@softid and branch_jg=@branch_jg and item_id=@item_id ");
                    MySqlParameter[] parameters = {
                        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                        new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
                        new MySqlParameter("@item_id", MySqlDbType.Int32,4)			};
                    parameters[0].Value = softid;
                    parameters[1].Value = branch_jg;
                    parameters[2].Value = item_id;

                    return DBHelperMySQL.Exists(strSql.ToString(), parameters);
                }
                catch (Exception exp)
                {
                    // Errors are logged and also yield false, so a caller cannot tell a failed
                    // query from a missing row.
                    Log.WriteLog(GetType(), exp);
                    return false;
                }
            }
        }
         
        /// <summary>
        /// 初始化数据
        /// </summary>
        public bool Add(MILELOR.Food.Model.bi_itemnothingParam model)
        {
            // Any exception, whether from binding or execution, is logged and turned into false.
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into bi_itemnothing(");
                strSql.Append("softid,branch_jg,item_id,kq_qty,use_qty,odd_qty,create_date)");
                strSql.Append(" values (");
                strSql.Append("@softid,@branch_jg,@item_id,@kq_qty,@use_qty,@odd_qty,@create_date)");
                MySqlParameter[] parameters = {
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
                            new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
                            new MySqlParameter("@item_id", MySqlDbType.Int32,4),
                            new MySqlParameter("@kq_qty", MySqlDbType.Decimal,13),
                            new MySqlParameter("@use_qty", MySqlDbType.Decimal,13),
                            new MySqlParameter("@odd_qty", MySqlDbType.Decimal,13),
                            new MySqlParameter("@create_date", MySqlDbType.DateTime)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.item_id;
            parameters[3].Value = model.kq_qty;
            parameters[4].Value = model.use_qty;
            parameters[5].Value = model.odd_qty;
            parameters[6].Value = model.create_date;

            // Success means at least one inserted row. Only then, with caching on, is the whole
            // cache for this softid and branch_jg reloaded, so later cached reads see the new row.
            bool bo = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0;
            if (bo && StaticModel.isRedis && StaticModel.IsLoadRedis)
            {
                redis.Load_Itemnothing(model.softid, model.branch_jg);
            }
            return bo;
              
            }
            catch (Exception exp)
            {
             Log.WriteLog(GetType(), exp);
             return false;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(MILELOR.Food.Model.bi_itemnothingParam model)
        {
            // Applies a delta rather than a value: use_qty grows by model.use_qty and odd_qty
            // shrinks by the same amount, so their sum stays the same. Example: use_qty 2, odd_qty
            // 10 and model.use_qty 3 give use_qty 5 and odd_qty 7.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update bi_itemnothing set ");
            strSql.Append("use_qty=use_qty+@use_qty,");
            strSql.Append("odd_qty=odd_qty-@use_qty");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and item_id=@item_id ");
            MySqlParameter[] parameters = {
					        new MySqlParameter("@kq_qty", MySqlDbType.Decimal,13),
					        new MySqlParameter("@use_qty", MySqlDbType.Decimal,13),
					        new MySqlParameter("@odd_qty", MySqlDbType.Decimal,13),
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					        new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
					        new MySqlParameter("@item_id", MySqlDbType.Int32,4)			};
            parameters[0].Value = model.kq_qty;
            parameters[1].Value = model.use_qty;
            parameters[2].Value = model.odd_qty;
            parameters[3].Value = model.softid;
            parameters[4].Value = model.branch_jg;
            parameters[5].Value = model.item_id;
            // There is no catch here, so database exceptions reach the caller. A zero row count,
            // meaning no row has that key, returns false without reloading the cache.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                if (StaticModel.isRedis && StaticModel.IsLoadRedis)
                {
                    redis.Load_Itemnothing(model.softid, model.branch_jg);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// 生成更新一条数据的命令
        /// </summary>
        public CommandInfo StrUpdate(MILELOR.Food.Model.bi_itemnothingParam model)
        {
            // Builds the same delta SQL and parameters as Update and packages them in a
            // CommandInfo for the caller to run. Nothing executes here, and any cache refresh is
            // left to the caller.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_itemnothing set ");
            strSql.Append("use_qty=use_qty+@use_qty,");
            strSql.Append("odd_qty=odd_qty-@use_qty");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and item_id=@item_id ");
            MySqlParameter[] parameters = {
					        new MySqlParameter("@kq_qty", MySqlDbType.Decimal,13),
					        new MySqlParameter("@use_qty", MySqlDbType.Decimal,13),
					        new MySqlParameter("@odd_qty", MySqlDbType.Decimal,13),
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					        new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4),
					        new MySqlParameter("@item_id", MySqlDbType.Int32,4)			};
            parameters[0].Value = model.kq_qty;
            parameters[1].Value = model.use_qty;
            parameters[2].Value = model.odd_qty;
            parameters[3].Value = model.softid;
            parameters[4].Value = model.branch_jg;
            parameters[5].Value = model.item_id;
            return new CommandInfo(parameters, strSql.ToString());
        }




        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<bi_itemnothingParam> GetAll(int softid)
        {
            // With caching on, the cached list is returned as it is; softid is not applied to it.
            if (StaticModel.isRedis && StaticModel.IsLoadRedis)
            {
                return redis.Get_Itemnothing();
            }
            // The database path joins bi_item to attach item_name. softid is an int, so
            // concatenating it into the SQL adds only digits.
            string sql = "select a.*,b.item_name from bi_itemnothing as a,bi_item as b where a.softid=b.softid and a.item_id=b.item_id and a.softid=" + softid;
            try
            {
             
            DataTable dt = DBHelperMySQL.QueryTable(sql);
            return To(dt);
            }
            catch (Exception ex)
            {
                // Database errors are rethrown to the caller rather than logged.
                throw ex;
                
            }
        }


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softid, string branch_jg, int item_id,bool DelBefore=false)
        {
            // softid and branch_jg always restrict the delete. An item_id of 0 widens it to every
            // item of that branch.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from bi_itemnothing ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg ");
            if (item_id != 0)
            {
                strSql.AppendFormat(" and item_id={0} ", item_id); 
            }
            if (DelBefore)
            {
                // DelBefore keeps today's rows: only rows with create_date before midnight today
                // are removed, with the date written as a literal formatted by the current
                // culture. Example: rows created yesterday are deleted, while rows created this
                // morning stay.
                strSql.AppendFormat(" and create_date < '{0}'", Convert.ToDateTime(DateTime.Now.Date)); 
            }
            MySqlParameter[] parameters = {
					        new MySqlParameter("@softid", MySqlDbType.Int32,4),
					        new MySqlParameter("@branch_jg", MySqlDbType.VarChar,4)			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            // The cache is reloaded only when at least one row was removed.
            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                if (StaticModel.isRedis && StaticModel.IsLoadRedis)
                {
                    redis.Load_Itemnothing(softid, branch_jg);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// 带条件获取分页数据MODEL
        /// </summary>
        /// <param name="condition">条件</param>
        /// <param name="queryResult">返回结果</param>
        /// <returns>分页数据</returns>
        public List<bi_itemnothingParam> GetPageLst(bi_itemnothingParam condition, out PageQueryResult queryResult)
        {
            // The cache path ignores softid, branch_jg and paging and filters only by a nonzero
            // item_id. It hands back an empty PageQueryResult so the out parameter is assigned.
            if (StaticModel.isRedis && StaticModel.IsLoadRedis)
            {
                queryResult = new PageQueryResult();
                List<bi_itemnothingParam> lst= redis.Get_Itemnothing(); 

                if( condition.item_id!=0)
                {
                    lst = lst.FindAll(p => p.item_id == condition.item_id);
                }
                return lst;
            }
            try
            {
                PageQueryParam param = new PageQueryParam();
                StringBuilder strWhere = new StringBuilder();
                param.iPageIndex = condition.iPageIndex;
                // The page size is fixed at -1 instead of being taken from condition; what -1
                // means is decided by DalCommand.MySqlGetPageData.
                param.iPageSize = -1;
                param.sFiled = "a.item_id,branch_jg,item_subno,item_name,unit_no,item_size,kq_qty,use_qty,odd_qty";
                param.sTableName = "bi_item a,bi_itemnothing b";
                // Joins bi_item (a) to bi_itemnothing (b) on softid and item_id.
                strWhere.AppendFormat(" and a.softid=b.softid and a.item_id=b.item_id ");
                strWhere.AppendFormat(" and a.softid={0} ", condition.softid);
                // branch_jg is escaped before insertion. A null branch becomes an empty string,
                // which matches only rows whose branch_jg is empty.
                strWhere.AppendFormat("  and branch_jg='{0}' ", MySqlHelper.EscapeString(condition.branch_jg ?? ""));
                // An item_id of 0 means no item filter.
                if (condition.item_id != 0)
                {
                    strWhere.AppendFormat("  and a.item_id={0} ", condition.item_id);
                }
                
                param.sOverKey = "a.item_id";
                param.softid = condition.softid;
                param.sWhere = strWhere.ToStringEx();
                queryResult = DalCommand.MySqlGetPageData(param, false);
                // A null result, table or Rows collection gives an empty list. queryResult is
                // still passed out exactly as the helper returned it.
                if (queryResult != null && queryResult.dts != null && queryResult.dts.Rows != null)
                {
                    return ToModels(queryResult.dts);
                }
                    return new List<bi_itemnothingParam>();
            }
            catch (Exception ex)
            {

                throw ex;
            }
         }
        #endregion  BasicMethod
        #region
        /// <summary>
        /// Returns one softid's rows for one branch, joined with bi_item and with the same columns
        /// as the paged query. A failed query is logged and, like a null table, yields an empty
        /// list, so callers never receive null.
        /// </summary>
        public List<bi_itemnothingParam> GetRedisData(int softid, string branch_jg)
        {
            try
            {
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append("select ");
                strWhere.Append(" a.item_id,branch_jg,item_subno,item_name,unit_no,item_size,kq_qty,use_qty,odd_qty ");
                strWhere.Append(" from bi_item a,bi_itemnothing b ");
                strWhere.Append(" where  a.softid=b.softid and a.item_id=b.item_id ");
                strWhere.AppendFormat(" and a.softid={0} ", softid);
                // A null branch_jg is escaped as an empty string, so it matches only rows with an
                // empty branch.
                strWhere.AppendFormat("  and b.branch_jg='{0}' ", MySqlHelper.EscapeString(branch_jg ?? ""));
                DataTable dt = DBHelperMySQL.QueryTable( strWhere.ToString());
                if (dt != null)
                {
                    return ToModels(dt);
                }
            }
            catch (Exception exp)
            {
                Log.WriteLog(GetType(), exp);
            }
            return new List<bi_itemnothingParam>();
        }
         #endregion
    }
}
