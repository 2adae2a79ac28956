/*
 * Stores and looks up delivery-order customer data: rows of pos_wmtel keyed by flow_id, plus paged
 * lists from pos_wmaddr and pos_wmlastname. Inserts and updates use MySQL parameters, while the
 * paged lookups build a WHERE fragment of escaped LIKE or equality tests and pass it, with table,
 * columns, sort order and key column, to DalCommand.GetPageData. GetMaxFlowId reads the highest
 * flow_id in pos_wmtel, and Add stores whatever flow_id the caller sets on the record.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.Model.DeliveryModel;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.PosSale
{
    public class WmtelManager : IWmtelManager
    {
        /// <summary>
        /// 新增送餐电话
        /// </summary>
        /// <param name="wmtel"></param>
        /// <returns></returns>
        public bool Add(pos_wmtel wmtel)
        {
            if (wmtel == null)
            {
                return false;
            }

            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            strSql.Append("insert into pos_wmtel(");
            strSql.Append("flow_id,cust_tel,cust_addr,cust_name,cust_memo)");
            strSql.Append(" values (");
            strSql.Append("@flow_id,@cust_tel,@cust_addr,@cust_name,@cust_memo)");
            parameters = new MySqlParameter[]{
					new MySqlParameter("@flow_id", MySqlDbType.Int32,18),
					new MySqlParameter("@cust_tel", MySqlDbType.VarChar,30),
					new MySqlParameter("@cust_addr", MySqlDbType.VarChar,200),
					new MySqlParameter("@cust_name", MySqlDbType.VarChar,50),
                    new MySqlParameter("@cust_memo", MySqlDbType.VarChar,200)
                                        };
            parameters[0].Value = wmtel.flow_id;
            parameters[1].Value = wmtel.cust_tel;
            parameters[2].Value = wmtel.cust_addr;
            parameters[3].Value = wmtel.cust_name;
            parameters[4].Value = wmtel.cust_memo;
            return Convert.ToInt32(DBHelperMySQL.ExecuteSql(MILELOR.Utility.Utils.ToStringEx(strSql), parameters)) > 0;
        }

        /// <summary>
        /// 获取Wmtel最大flow_id
        /// </summary>
        /// <returns></returns>
        public int GetMaxFlowId(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(flow_id) from pos_wmtel ");
            return MILELOR.Utility.Utils.ToIntEx(DBHelperMySQL.GetSingle(MILELOR.Utility.Utils.ToStringEx(strSql)));
        }


        /// <summary>
        /// 获取送餐地址列表
        /// </summary>
        /// <returns></returns>
        public PageQueryResult Select_Wmaddr(pos_wmaddr condition)
        {
            StringBuilder strSql = new StringBuilder();
            // The name filter is added only when both py_code and addr_name are non-empty, and
            // then matches either one; a single filled field adds no name filter.
            if (!string.IsNullOrEmpty(condition.py_code) && !string.IsNullOrEmpty(condition.addr_name))
            {
                strSql.AppendFormat(" and (py_code  like '%{0}%' or addr_name like '%{1}%')", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.py_code), MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.addr_name));
            }

            if (!string.IsNullOrEmpty(condition.branch_jg))
            {
                strSql.AppendFormat(" and branch_jg= '{0}' ", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.branch_jg));
            }

            PageQueryParam param = new PageQueryParam();
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            param.sFiled = "*";
            param.sTableName = "pos_wmaddr";
            param.sOverKey = "softid";//主键
            param.sOrderBy = "sort_id desc";
            param.softid = condition.softid;
            param.sWhere = MILELOR.Utility.Utils.ToStringEx(strSql);
            return DalCommand.GetPageData(param, false);
        }

        /// <summary>
        /// 获取送餐姓氏列表
        /// </summary>
        /// <returns></returns>
        public PageQueryResult Select_WmLastName(pos_wmlastname condition)
        {
            StringBuilder strSql = new StringBuilder();
            if (!string.IsNullOrEmpty(condition.py_code))
            {
                strSql.AppendFormat(" and py_code  like '%{0}%'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.py_code));
            }

            PageQueryParam param = new PageQueryParam();
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            param.sFiled = "*";
            param.sTableName = "pos_wmlastname";
            param.sOverKey = "softid";//主键
            param.sOrderBy = "sort_id desc";
            param.softid = condition.softid;
            param.sWhere = MILELOR.Utility.Utils.ToStringEx(strSql);
            return DalCommand.GetPageData(param, false);
        }

        /// <summary>
        /// 获取wmtel
        /// </summary>
        /// <returns></returns>
        public PageQueryResult Select_Wmtel(pos_wmtel condition)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder strSql = new StringBuilder();
            if (!string.IsNullOrEmpty(condition.cust_tel))
            {
                strSql.AppendFormat(" and cust_tel  like '%{0}%'", MySql.Data.MySqlClient.MySqlHelper.EscapeString(condition.cust_tel));
            }
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            param.sFiled = "*";
            param.sTableName = "pos_wmtel";
            param.sOverKey = "flow_id";//主键
            param.sOrderBy = "flow_id";
            param.sWhere = MILELOR.Utility.Utils.ToStringEx(strSql);
            // condition.softid must be set, since reading Value on an empty nullable throws
            // InvalidOperationException.
            param.softid = condition.softid.Value;
            return DalCommand.GetPageData(param, false);
        }

        /// <summary>
        /// 修改送餐电话
        /// </summary>
        /// <param name="wmtel"></param>
        public bool Update(pos_wmtel wmtel)
        {
            if (wmtel == null)
            {
                return false;
            }

            StringBuilder strSql = new StringBuilder();
            MySqlParameter[] parameters = null;
            strSql.Append(" update  pos_wmtel set");
            // ifnull keeps the stored memo when cust_memo is null, so a null memo leaves the
            // existing one in place while the other three columns are always replaced.
            strSql.Append(" cust_tel=@cust_tel,cust_addr=@cust_addr,cust_name=@cust_name,cust_memo=ifnull(@cust_memo,cust_memo)");
            strSql.Append(" where flow_id=@flow_id ");
            parameters = new MySqlParameter[]{
					new MySqlParameter("@flow_id", MySqlDbType.Int32,18),
					new MySqlParameter("@cust_tel", MySqlDbType.VarChar,30),
					new MySqlParameter("@cust_addr", MySqlDbType.VarChar,200),
					new MySqlParameter("@cust_name", MySqlDbType.VarChar,50),
					new MySqlParameter("@cust_memo", MySqlDbType.VarChar,200)};
            parameters[0].Value = wmtel.flow_id;
            parameters[1].Value = wmtel.cust_tel;
            parameters[2].Value = wmtel.cust_addr;
            parameters[3].Value = wmtel.cust_name;
            parameters[4].Value = wmtel.cust_memo;
            return Convert.ToInt32(DBHelperMySQL.ExecuteSql(MILELOR.Utility.Utils.ToStringEx(strSql), parameters)) > 0;
        }
    }
}
