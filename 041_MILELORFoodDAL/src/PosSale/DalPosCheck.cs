/*
 * Reads and writes rows of the pos_check table, which pairs a sheet_no key with a checkcode value.
 * Each write method builds one parameterized statement, wraps it as a CommandInfo in a single-item
 * list, passes that list to DBHelperMySQL.NewExecuteSqlTran and returns that call's bool. The two
 * query methods fill a PageQueryResult. On success they set LstResult from the query's table
 * converted by JsonHelp.DataTableChangeList and mark bResult true; on a MySqlException they log
 * it, store the DATABASE_CONNECT_ERROR code as text in errMsg and clear LstResult. No state is
 * kept between calls, so the methods can be called in any order.
 */
using System.Text;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.DAL.PosSale;
namespace MILELOR.Food.DAL.PosSale
{
    public class DalPosCheck : PosCheckCommon, IDalPosCheck
    {

        /// <summary>
        /// 是否存在
        /// </summary>
        public bool Exists(pos_checkParam model)
        {
            // Counts the rows whose sheet_no equals the given value, and DBHelperMySQL.Exists
            // turns that count into the bool result, so model.sheet_no must be set before calling.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from pos_check");
            strSql.Append(" where sheet_no=@sheet_no ");
            MySql.Data.MySqlClient.MySqlParameter[] paramters ={
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)			};
            paramters[0].Value = model.sheet_no;
            return DBHelperMySQL.Exists(strSql.ToString(), paramters);
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Insert(pos_checkParam model)
        {
            StringBuilder strSql = new StringBuilder();
            CommandInfo insertOrder = null;
            // The list holds only this insert. It still goes through the list-based transaction
            // helper, the same way Update and Delete do.
            List<CommandInfo> listOrder = new List<CommandInfo>();
            strSql.Append("insert into pos_check( ");
            strSql.Append("sheet_no,checkcode ) ");
            strSql.Append(" values ( ");
            strSql.Append("@sheet_no,@checkcode ) ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@checkcode", MySql.Data.MySqlClient.MySqlDbType.VarChar,6)};
            parameters[0].Value = model.sheet_no;
            parameters[1].Value = model.checkcode;
            insertOrder = new CommandInfo(parameters, strSql.ToStringEx());
            listOrder.Add(insertOrder);
            return DBHelperMySQL.NewExecuteSqlTran(listOrder);
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(pos_checkParam model)
        {
            StringBuilder strSql = new StringBuilder();
            CommandInfo insertOrder = null;
            List<CommandInfo> listOrder = new List<CommandInfo>();
            strSql.Append("update pos_check set  ");
            strSql.Append("checkcode=@checkcode  ");
            strSql.Append(" where  sheet_no =@sheet_no   ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20),
					new MySql.Data.MySqlClient.MySqlParameter("@checkcode", MySql.Data.MySqlClient.MySqlDbType.VarChar,6)			};

            // MySqlClient binds parameters by name, so sheet_no can come first in the array even
            // though checkcode appears first in the SQL text.
            parameters[0].Value = model.sheet_no;
            parameters[1].Value = model.checkcode;
            insertOrder = new CommandInfo(parameters, strSql.ToStringEx());
            listOrder.Add(insertOrder);
            // Only checkcode is changed. A sheet_no that matches no row still reaches the helper,
            // and the bool it returns is passed back unchanged.
            return DBHelperMySQL.NewExecuteSqlTran(listOrder);
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public PageQueryResult<pos_checkParam> GetListPosCheck(pos_checkParam param)
        {
            PageQueryResult<pos_checkParam> rst = new PageQueryResult<pos_checkParam>();
            rst.bResult = false;
            try
            {
                // The filter is added only when sheet_no has non-whitespace text, and "where 1=1"
                // lets the optional clause begin with "and". For example, sheet_no "S01" gives
                // "where 1=1 and a.sheet_no = @sheet_no", while null, "" or "   " leave just
                // "where 1=1", which returns every row.
                StringBuilder strWhere = new StringBuilder();
                if (!string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    strWhere.Append("and  a.sheet_no = @sheet_no ");
                }

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select  a.sheet_no,a.checkcode ");
                strSql.Append("from  pos_check a  ");
                strSql.Append(" where  1=1  " + strWhere.ToString());
                MySql.Data.MySqlClient.MySqlParameter[] parameters1 ={
                   new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)			};
                // @sheet_no is always supplied, even when the filter was left out and the
                // statement does not reference it.
                parameters1[0].Value = param.sheet_no;
                List<pos_checkParam> lstPosCheck = MILELOR.Utility.JsonHelp.DataTableChangeList<pos_checkParam>(DBHelperMySQL.QueryTable(strSql.ToString(), parameters1));
                rst.LstResult = lstPosCheck;
                rst.bResult = true;
            }
            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                Log.WriteLog(typeof(DalPosCheck), ex);
                ErrorCode errorCode = ErrorCode.DATABASE_CONNECT_ERROR;
                // errMsg holds the numeric value of the error code as a string, not a readable
                // message.
                rst.errMsg = ((int)errorCode).ToString();
                rst.LstResult = null;
                rst.bResult = false;
            }
            return rst;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(pos_checkParam model)
        {
            StringBuilder strSql = new StringBuilder();
            CommandInfo insertOrder = null;
            List<CommandInfo> listOrder = new List<CommandInfo>();
            // Removes every row with this sheet_no, and the bool comes from the transaction
            // helper.
            strSql.Append("delete from pos_check ");
            strSql.Append(" where  sheet_no = @sheet_no");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)};

            parameters[0].Value = model.sheet_no;
            insertOrder = new CommandInfo(parameters, strSql.ToStringEx());
            listOrder.Add(insertOrder);
            return DBHelperMySQL.NewExecuteSqlTran(listOrder);
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PageQueryResult<pos_checkParam> GetPosCheckBySheeNo(pos_checkParam param)
        {
            PageQueryResult<pos_checkParam> rst = new PageQueryResult<pos_checkParam>();
            rst.bResult = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select  a.sheet_no,a.checkcode ");
                strSql.Append("from  pos_check a  ");
                // Unlike GetListPosCheck, this filter is unconditional, so the result is still a
                // list, which may hold zero rows when nothing matches.
                strSql.Append("where  a.sheet_no = @sheet_no ");
                MySql.Data.MySqlClient.MySqlParameter[] parameters1 ={
                    new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)			};
                parameters1[0].Value = param.sheet_no;
                List<pos_checkParam> lstPosCheck = MILELOR.Utility.JsonHelp.DataTableChangeList<pos_checkParam>(DBHelperMySQL.QueryTable(strSql.ToString(), parameters1));
                rst.LstResult = lstPosCheck;
                rst.bResult = true;
            }
            catch (MySql.Data.MySqlClient.MySqlException ex)
            {
                Log.WriteLog(typeof(DalPosCheck), ex);
                ErrorCode errorCode = ErrorCode.DATABASE_CONNECT_ERROR;
                // The failure path sets the same fields as GetListPosCheck, so callers can handle
                // both results with the same checks.
                rst.errMsg = ((int)errorCode).ToString();
                rst.LstResult = null;
                rst.bResult = false;
            }
            return rst;
        }
    }
}
