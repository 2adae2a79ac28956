/*
 * Adds rows to bi_brand and checks whether a brand number exists for one softid, each time with
 * parameterised SQL run through a DbHelper made for that softid. Add takes only the number, name
 * and brand_py from the model and writes fixed values for the other columns.
 */
namespace MILELOR.Food.DAL.ZalmeRia
{
    using MILELOR.DBUtility;
    using MILELOR.Food.Model;
    using MILELOR.Utility;
    using global::System;
    using global::System.Linq;
    using global::System.Data;
    using global::System.Text;
    using global::System.Data.SqlClient;

    public class BrandManager : IBrandManager
    {
        public bool Add(bi_brandParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_brand(");
            strSql.Append("softid,brand_no,brand_name,parent_no,pos_disp,brand_sort,last_date,last_change,brand_py)");
            strSql.Append(" values (");
            strSql.Append(
                "@softid,@brand_no,@brand_name,@parent_no,@pos_disp,@brand_sort,@last_date,@last_change,@brand_py)");
            SqlParameter[] parameters =
                    {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@brand_no", SqlDbType.VarChar,15),
					new SqlParameter("@brand_name", SqlDbType.VarChar,60),
					new SqlParameter("@parent_no", SqlDbType.VarChar,15),
					new SqlParameter("@pos_disp", SqlDbType.VarChar,2),
					new SqlParameter("@brand_sort", SqlDbType.Int),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int,4),
                    new SqlParameter("@brand_py", SqlDbType.VarChar,60)};
            // parent_no is always "0", pos_disp is always "1" and brand_sort is always 0, whatever
            // the model holds.
            parameters[0].Value = model.softid;
            parameters[1].Value = model.brand_no;
            parameters[2].Value = model.brand_name;
            parameters[3].Value = "0";
            parameters[4].Value = "1";
            parameters[5].Value = "0";
            parameters[6].Value = DateTimeEx.GetNowLongDate;
            // last_change comes from SrvCommand.GetLastChg for this softid and bi_brand.
            parameters[7].Value = SrvCommand.GetLastChg(model.softid, "bi_brand");
            parameters[8].Value = model.brand_py;
            // True when ExecuteSqlCount reports at least one row inserted.
            return new DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// Counts rows with this softid and brand_no. DbHelper.Exists turns the count into the bool
        /// result.
        /// </summary>
        public bool Exists(int softid, string brand_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_brand");
            strSql.Append(" where softid=@softid and brand_no=@brand_no ");
            SqlParameter[] parameters =
                    {
				                new SqlParameter("@softid", SqlDbType.Int,4),
				                new SqlParameter("@brand_no", SqlDbType.VarChar,15)			};
            parameters[0].Value = softid;
            parameters[1].Value = brand_no;
            return new DbHelper(softid).Exists(strSql.ToString(), parameters);
        }
    }
}
