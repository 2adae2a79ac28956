/*
 * Maintains the daily counter row in pos_sheetno for each softid, branch_no and jh_no, and checks
 * whether a sheet number is already recorded in pos_master or pos_master_bak. Exists and
 * GetMaxSheet always look at the row for the current date, Add creates that row with max_flow 1,
 * and Update writes max_flow to the row named by the model's own oper_date. A caller can therefore
 * check for today's row, insert it when it is missing, and then read and raise its value. Each
 * method builds and runs its own parameterized statement through DBHelperMySQL, and nothing is
 * kept between calls.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface.PosSale;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;
using System.Text;

namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 销售流水客户端完全使用oper_date 20140722
    /// </summary>
    public class DalSheetNo : SheetNoCommon, ISheetNo
    {
        #region  ExtensionMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(pos_sheetnoParam model)
        {
            // Checks for a counter row for this branch and the caller's terminal today. The
            // model's date is ignored and the current date is always used.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from pos_sheetno");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and oper_date=@oper_date and jh_no=@jh_no ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2)			};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = DateTimeEx.GetNowDate; //解决表更改为以oper_date代替sheet_no的单据生成方式
            parameters[3].Value = model.jh_no;

            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Returns the highest max_flow among today's rows for the branch and jh_no, again using
        /// the current date rather than the model's oper_date. When no row exists for today, max()
        /// yields SQL NULL, and what that becomes is left to Utils.ToIntEx.
        /// </summary>
        public int GetMaxSheet(pos_sheetnoParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(max_flow) from pos_sheetno");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and oper_date=@oper_date and jh_no=@jh_no");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = DateTimeEx.GetNowDate;
            parameters[3].Value = model.jh_no;
            return Utils.ToIntEx(DBHelperMySQL.GetSingle(strSql.ToString(), parameters));
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(pos_sheetnoParam model)
        {
            // Creates today's row with the counter already at 1, so the first value recorded on a
            // new day is 1. The model's oper_date and max_flow are not used.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_sheetno(");
            strSql.Append("softid,branch_no,jh_no,oper_date,max_flow)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_no,@jh_no,@oper_date,@max_flow)");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.VarChar,10),
					new MySql.Data.MySqlClient.MySqlParameter("@max_flow", MySql.Data.MySqlClient.MySqlDbType.Int32,4)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = model.jh_no;
            parameters[3].Value = DateTimeEx.GetNowDate; //解决表更改为以oper_date代替sheet_no的单据生成方式
            parameters[4].Value = 1;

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
        public bool Update(pos_sheetnoParam model)
        {
            // Sets max_flow from the model on the row whose oper_date equals model.oper_date,
            // unlike Exists, GetMaxSheet and Add, which use the current date. The model's date
            // string must equal the stored value, or no row matches and false is returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_sheetno set ");
            strSql.Append("max_flow=@max_flow");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and jh_no=@jh_no and oper_date=@oper_date ");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@max_flow", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@branch_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,6),
					new MySql.Data.MySqlClient.MySqlParameter("@jh_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,2),
					new MySql.Data.MySqlClient.MySqlParameter("@oper_date", MySql.Data.MySqlClient.MySqlDbType.VarChar,10)};
            parameters[0].Value = model.max_flow;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.branch_no;
            parameters[3].Value = model.jh_no;
            parameters[4].Value = model.oper_date;

            if (DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        #endregion  ExtensionMethod

        /// <summary>
        /// Reports whether the sheet number is already used for the softid, checking pos_master
        /// first and pos_master_bak only when the main table has no match. The same parameter array
        /// serves both queries, so both compare the same softid and sheet_no.
        /// </summary>
        public bool ExistsSheet_No(int softid, string sheet_no)
        {
            //在主表里验证
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from pos_master where sheet_no=@sheet_no and softid=@softid");
            MySql.Data.MySqlClient.MySqlParameter[] parameters = {
					new MySql.Data.MySqlClient.MySqlParameter("@softid", MySql.Data.MySqlClient.MySqlDbType.Int32,4),
					new MySql.Data.MySqlClient.MySqlParameter("@sheet_no", MySql.Data.MySqlClient.MySqlDbType.VarChar,20)			};
            parameters[0].Value = softid;
            parameters[1].Value = sheet_no;

            if (DBHelperMySQL.Exists(strSql.ToString(), parameters)) return true;

            //在备份表尝试验证
            StringBuilder strSqlBak = new StringBuilder();
            strSqlBak.Append("select count(1) from pos_master_bak where sheet_no=@sheet_no and softid=@softid");
            return DBHelperMySQL.Exists(strSqlBak.ToString(), parameters);

        }
    }
}
