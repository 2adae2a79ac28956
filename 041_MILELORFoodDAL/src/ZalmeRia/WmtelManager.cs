/*
 * Stores and pages phone-order records in pos_wmtel plus address and surname lists, each filtered
 * by softid. Add and Update write pos_wmtel rows through parameterized statements on a DbHelper
 * for the record's softid, and GetMaxFlowId reads a store's highest flow_id. The three Select
 * methods each build a where fragment of " and ..." conditions, double single quotes in text
 * filters, and hand table, ordering and paging settings to DalCommand.GetPageData.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model.DeliveryModel;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Utility.Encrypt;

namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据访问类:WmtelManager
    /// </summary>
    public class WmtelManager : IWmtelManager
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(pos_wmtel wmtel)
        {
            // Null input returns false without touching the database.
            if (wmtel == null)
            {
                return false;
            }

            Log.WriteDebug(this.GetType(), "softid:" + wmtel.softid);

            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            strSql.Append("insert into pos_wmtel(");
            strSql.Append("softid,flow_id,cust_tel,cust_addr,cust_name,cust_memo)");
            strSql.Append(" values (");
            strSql.Append("@softid,@flow_id,@cust_tel,@cust_addr,@cust_name,@cust_memo)");

            parameters = new []{
                                                    new SqlParameter("@flow_id",SqlDbType.Int,18),
                                                    new SqlParameter("@cust_tel",SqlDbType.VarChar,30),
                                                    new SqlParameter("@cust_addr",SqlDbType.VarChar,200),
                                                    new SqlParameter("@cust_name",SqlDbType.VarChar,50),
                                                    new SqlParameter("@cust_memo",SqlDbType.VarChar,200),
                                                    new SqlParameter("@softid",SqlDbType.Int,18)};
            // flow_id comes from the caller; this method does not generate it.
            parameters[0].Value = wmtel.flow_id;
            parameters[1].Value = wmtel.cust_tel;
            parameters[2].Value = wmtel.cust_addr;
            parameters[3].Value = wmtel.cust_name;
            parameters[4].Value = wmtel.cust_memo;
            parameters[5].Value = wmtel.softid;
            // softid must be non-null, since .Value throws InvalidOperationException otherwise.
            DbHelper dbHelper = new DbHelper(wmtel.softid.Value);
            return Convert.ToInt32(dbHelper.ExecuteSql(strSql.ToStringEx(), parameters))>0;
        }

        public int GetMaxFlowId(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            // softid is an int, so joining it into the SQL text cannot break the statement. With
            // no rows for the store MAX returns NULL, and the result is whatever ToIntEx makes of
            // that.
            strSql.Append("select max(flow_id) from pos_wmtel where softid= "+softid);
            DbHelper dbHelper = new DbHelper(softid);
           return  dbHelper.GetSingle(strSql.ToStringEx()).ToIntEx();
        }

        public PageQueryResult Select_Wmaddr(pos_wmaddr condition)
        {
            StringBuilder strSql = new StringBuilder();
            // Each condition begins with " and ", so the fragment can only be joined after an
            // existing condition in the statement GetPageData builds.
            strSql.AppendFormat(" and softid={0} ",condition.softid);
            // The text filter applies only when both py_code and addr_name are set, and then
            // matches either one; with only addr_name given, no text filter is added.
            if (!string.IsNullOrEmpty(condition.py_code) && !string.IsNullOrEmpty(condition.addr_name))
            {
                // Doubling single quotes keeps each value inside its quoted LIKE literal, e.g. a'b
                // becomes a''b.
                strSql.AppendFormat(" and (py_code  like '%{0}%' or addr_name like '%{1}%')", condition.py_code.Replace("'", "''"), condition.addr_name.Replace("'", "''"));
            }
            if (!string.IsNullOrEmpty(condition.branch_jg))
            {
                strSql.AppendFormat(" and branch_jg= '{0}' ", condition.branch_jg.Replace("'", "''"));
            }


           var  pageQueryparams = new PageQueryParam()
                {
                    softid = condition.softid,
                    iPageIndex = condition.iPageIndex,
                    iPageSize = condition.iPageSize,
                    sFiled = "*",
                    sTableName = "pos_wmaddr",
                    sOverKey = "softid",
                    sOrderBy = "sort_id desc",
                    sWhere = strSql.ToStringEx()
                };
            return DalCommand.GetPageData(pageQueryparams, false);
        }


        

        // 订单电话记录
        public PageQueryResult Select_Wmtel(pos_wmtel condition)
        {
            var pageQueryparams = new PageQueryParam();

            StringBuilder strSql = new StringBuilder();
            strSql.AppendFormat(" and softid={0} ", condition.softid);
            if (!string.IsNullOrEmpty(condition.cust_tel))
            {
                strSql.AppendFormat(" and cust_tel  like '%{0}%' ", condition.cust_tel.Replace("'", "''"));
            }
            // softid is read with .Value here, so a null softid throws before the query runs.
            pageQueryparams.softid = condition.softid.Value;
            pageQueryparams.iPageIndex = condition.iPageIndex;
            pageQueryparams.iPageSize = condition.iPageSize;
            pageQueryparams.sFiled = "*";
            pageQueryparams.sTableName = "pos_wmtel";
            // Pages by flow_id in ascending order, while the address and surname lists sort by
            // sort_id descending.
            pageQueryparams.sOverKey = "flow_id";
            pageQueryparams.sOrderBy = "flow_id";
            pageQueryparams.sWhere = strSql.ToStringEx();

            return DalCommand.GetPageData(pageQueryparams, false);
        }

        public PageQueryResult Select_WmLastName(pos_wmlastname condition)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.AppendFormat(" and softid={0} ", condition.softid);
            if (!string.IsNullOrEmpty(condition.py_code))
            {
                strSql.AppendFormat(" and py_code  like '%{0}%'", condition.py_code.Replace("'", "''"));
            }

            var pageQueryparams = new PageQueryParam
                          {
                              iPageIndex = condition.iPageIndex,
                              iPageSize = condition.iPageSize,
                              sFiled = "*",
                              sTableName = "pos_wmlastname",
                              sOverKey = "softid",
                              sOrderBy = "sort_id desc",
                              softid = condition.softid,
                              sWhere = strSql.ToStringEx()
                          };
            return DalCommand.GetPageData(pageQueryparams,false);
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(pos_wmtel wmtel)
        {
            if (wmtel == null)
            {
                return false;
            }

            Log.WriteDebug(this.GetType(), "softid:" + wmtel.softid);

            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;

            strSql.Append(" update  pos_wmtel set");
            // cust_memo keeps its stored value when null is passed, while cust_tel, cust_addr and
            // cust_name are always overwritten, even with null.
            strSql.Append(" cust_tel=@cust_tel,cust_addr=@cust_addr,cust_name=@cust_name,cust_memo=isnull(@cust_memo,cust_memo)");
            strSql.Append(" where flow_id=@flow_id and softid=@softid");

            parameters = new[] {
                                                    new SqlParameter("@flow_id",SqlDbType.Int,18),
                                                    new SqlParameter("@cust_tel",SqlDbType.VarChar,30),
                                                    new SqlParameter("@cust_addr",SqlDbType.VarChar,200),
                                                    new SqlParameter("@cust_name",SqlDbType.VarChar,50),
                                                    new SqlParameter("@softid",SqlDbType.Int),
                                                    new SqlParameter("@cust_memo",SqlDbType.VarChar,200)};
            parameters[0].Value = wmtel.flow_id;
            parameters[1].Value = wmtel.cust_tel;
            parameters[2].Value = wmtel.cust_addr;
            parameters[3].Value = wmtel.cust_name;
            parameters[4].Value = wmtel.softid;
            parameters[5].Value = wmtel.cust_memo;

            DbHelper dbHelper = new DbHelper(wmtel.softid.Value);
            // Returns true when ExecuteSqlCount reports more than zero for the flow_id and softid
            // filter.
            return Convert.ToInt32(dbHelper.ExecuteSqlCount(strSql.ToStringEx(), parameters))>0;
        }
    }
}
