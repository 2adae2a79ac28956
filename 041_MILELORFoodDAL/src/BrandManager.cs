/*
 * Inserts bi_brand rows and checks whether a brand exists by softid and brand_no, each through a
 * single parameterised call to DBHelperMySQL.
 */
using System;
using System.Linq;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Food.DAL
{
    public class BrandManager : IBrandManager
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(MILELOR.Food.Model.bi_brandParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_brand(");
            strSql.Append("softid,brand_no,brand_name,parent_no,pos_disp,brand_sort,last_date,last_change,brand_py)");
            strSql.Append(" values (");
            strSql.Append("@softid,@brand_no,@brand_name,@parent_no,@pos_disp,@brand_sort,@last_date,@last_change,@brand_py)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@brand_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@brand_name", MySqlDbType.VarChar,60),
					new MySqlParameter("@parent_no", MySqlDbType.VarChar,15),
					new MySqlParameter("@pos_disp", MySqlDbType.VarChar,2),
					new MySqlParameter("@brand_sort", MySqlDbType.Int32,4),
					new MySqlParameter("@last_date", MySqlDbType.DateTime),
					new MySqlParameter("@last_change", MySqlDbType.Int32,4),
					new MySqlParameter("@brand_py", MySqlDbType.VarChar,60)};

            parameters[0].Value = model.softid;
            parameters[1].Value = model.brand_no;
            parameters[2].Value = model.brand_name;
            parameters[3].Value = "0";
            parameters[4].Value = "1";
            parameters[5].Value = "0";
            parameters[6].Value = DateTimeEx.GetNowLongDate;
            parameters[7].Value = DalCommand.GetLastChg(model.softid, "bi_brand");
            parameters[8].Value = model.brand_py;

            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softid, string brand_no)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_brand");
            strSql.Append(" where softid=@softid and brand_no=@brand_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@brand_no", MySqlDbType.VarChar,15)};
            parameters[0].Value = softid;
            parameters[1].Value = brand_no;

            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }


    }
}
