/*
 * Maintains brand records in bi_brand for one softid. Exists and Add go through
 * Manager.BrandManager. Update and Delete build parameterized SQL here and run it on a DbHelper
 * for the record's softid, reporting success when at least one row is affected. GetPageLst
 * assembles a condition string for SrvCommand.GetPageData and maps the page with the inherited
 * ToModel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public class DalBrand : BrandCommon, IDalBrand
    {
        public bool Exists(int softid, string brand_no)
        {
            return Manager.BrandManager.Exists(softid, brand_no);
        }

        public bool Add(bi_brandParam model)
        {
            return Manager.BrandManager.Add(model);
        }

        /// <summary>
        /// Rewrites the brand matched by softid and brand_no, taking only brand_name and brand_py
        /// from the model.
        /// </summary>
        public bool Update(bi_brandParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_brand set ");
            strSql.Append("brand_name=@brand_name,");
            strSql.Append("parent_no=@parent_no,");
            strSql.Append("pos_disp=@pos_disp,");
            strSql.Append("brand_sort=@brand_sort,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change,");
            strSql.Append("brand_py=@brand_py");
            strSql.Append(" where softid=@softid and brand_no=@brand_no ");
            // Values are assigned by array position below, so this array and the assignments must
            // stay in the same order; @last_change sits last here even though the SQL lists it
            // before brand_py.
            SqlParameter[] parameters = {
					new SqlParameter("@brand_name", SqlDbType.VarChar,60),
					new SqlParameter("@parent_no", SqlDbType.VarChar,15),
					new SqlParameter("@pos_disp", SqlDbType.VarChar,2),
					new SqlParameter("@brand_sort", SqlDbType.Int,4),
					new SqlParameter("@last_date",SqlDbType.DateTime),
					new SqlParameter("@brand_py", SqlDbType.VarChar,60),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@brand_no", SqlDbType.VarChar,15),
            new SqlParameter("@last_change", SqlDbType.Int,4)};
            parameters[0].Value = model.brand_name;
            // parent_no is always written as "0", pos_disp as "1" and brand_sort as 1, whatever
            // the model holds.
            parameters[1].Value = "0";
            parameters[2].Value = "1";
            parameters[3].Value = 1;
            // last_date is stamped with the current time on each update.
            parameters[4].Value = DateTimeEx.GetNowLongDate;
            parameters[5].Value = model.brand_py;
            parameters[6].Value = model.softid;
            parameters[7].Value = model.brand_no;
            // @last_change is filled from the change counter and written with the row.
            parameters[8].Value = SrvCommand.GetLastChg(model.softid, "bi_brand");


            DbHelper sysDB = new DbHelper((int)model.softid);
            // Returns false when no row matches softid and brand_no, for example a brand that was
            // already deleted.
            if (sysDB.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes one brand by softid and brand_no, and returns false when no row was deleted.
        /// </summary>
        public bool Delete(int softid, string brand_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_brand ");
            strSql.Append(" where softid=@softid and brand_no=@brand_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@brand_no", SqlDbType.VarChar,15)
			};

            parameters[0].Value = softid;
            parameters[1].Value = brand_no;
            DbHelper sysDB = new DbHelper(softid);
            if (sysDB.ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            return false;
        }


        public List<bi_brandParam> GetPageLst(bi_brandParam criteria, out int iPageSize)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder sbSql = new StringBuilder();
            iPageSize = 0;
            param.iPageIndex = criteria.iPageIndex;
            param.iPageSize = criteria.iPageSize;

            param.sFiled = "  brand_no,brand_name,brand_py ";
            param.sTableName = "bi_brand";
            // softid is written as a quoted literal here, and each clause starts with " and " so
            // that sWhere only adds conditions.
            sbSql.AppendFormat(" and softid='{0}'", criteria.softid);
            if (!string.IsNullOrWhiteSpace(criteria.brand_name))
            {
                // Quotes are doubled so the text stays inside the literal; brand_name "ab" matches
                // any brand whose name or number contains ab.
                sbSql.AppendFormat(" and (brand_name like'%{0}%' or brand_no like'%{0}%') ", criteria.brand_name.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(criteria.brand_no))
            {
                // This is a prefix match on the number: brand_no "1" matches 1, 10 and 123.
                sbSql.AppendFormat(" and brand_no like '{0}%' ", criteria.brand_no.Replace("'", "''"));
            }


            param.sOverKey = "brand_no";
            param.sOrderBy = "brand_no";
            param.softid = criteria.softid;
            param.sWhere = sbSql.ToStringEx();

            try
            {
                PageQueryResult pageData = SrvCommand.GetPageData(param);
                if (pageData != null)
                {
                    iPageSize = pageData.iPageSize;
                    return ToModel(pageData.dts);
                }
                else
                {
                    // A null page result returns null and leaves iPageSize at 0.
                    return null;
                }
            }
            catch (global::System.Exception ex)
            {
                // Logs the exception together with the condition text, then raises it again.
                Log.WriteLog(typeof(DalBrand), ex + ";sql=" + sbSql.ToStringEx());
                throw ex;
            }
        }

    }
}
