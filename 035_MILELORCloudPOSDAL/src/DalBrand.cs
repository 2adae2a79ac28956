using MILELOR.Cloud.POS.Model;
using MILELOR.DBUtility;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 品牌、供应商
    /// </summary>
    public class DalBrand
    {
        /// <summary>
        /// 取品牌列表
        /// </summary>
        public DataTable GetList(bi_brandparam param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select softid,brand_no,brand_name FROM bi_brand where softid=@softid ");
            if (!string.IsNullOrEmpty(param.sechkey))
            {
                strSql.Append(" and (brand_no like @key or brand_name like @key)");
            }
            strSql.Append(" order by brand_no asc");
            if (param.pageSize > 0)
            {
                strSql.AppendFormat(" limit {0},{1}", (param.pageIndex - 1) * param.pageSize, param.pageSize);
            }
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                return db.ExecuteDataTable(strSql.ToString(),
                    new SQLiteParameter("@softid", (object)param.sortid),
                    new SQLiteParameter("@key", "%" + param.sechkey + "%"));
            }
        }

        /// <summary>
        /// 取供应商列表
        /// </summary>
        public DataTable GetSupList(bi_supParam param)
        {
            return GetSup(param);
        }

        /// <summary>
        /// 取供应商列表
        /// </summary>
        public DataTable GetSupListNew(bi_supParam param)
        {
            return GetSup(param);
        }

        private DataTable GetSup(bi_supParam param)
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                return db.ExecuteDataTable("select * FROM bi_sup where softid=@softid order by sup_no asc",
                    new SQLiteParameter("@softid", (object)param.softid));
            }
        }

        /// <summary>
        /// 取品牌名称; an empty string when the brand is not found.
        /// </summary>
        public static string GetBrandName(int? softid, string brand_no)
        {
            return GetName("select brand_name FROM bi_brand where softid=@softid and brand_no=@no limit 1", softid, brand_no);
        }

        /// <summary>
        /// 取供应商名称; an empty string when the supplier is not found.
        /// </summary>
        public static string GetSupName(int? softid, string sup_no)
        {
            return GetName("select sup_name FROM bi_sup where softid=@softid and sup_no=@no limit 1", softid, sup_no);
        }

        private static string GetName(string sql, int? softid, string no)
        {
            using (DbHelperSQLite db = new DbHelperSQLite(DbOperate.Down))
            {
                DataTable dt = db.ExecuteDataTable(sql,
                    new SQLiteParameter("@softid", (object)softid),
                    new SQLiteParameter("@no", string.Format("{0}", no)));
                if (dt != null && dt.Rows.Count > 0)
                {
                    return dt.Rows[0][0].ToString();
                }
            }
            return string.Empty;
        }
    }
}
