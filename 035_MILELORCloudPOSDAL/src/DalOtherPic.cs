/*
 * Looks up stored picture paths in the local SQLite table bi_otherpic by software id, picture type
 * and data number. A read-mode helper runs one parameterized query, and the matching rows come
 * back as a DataTable.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalOtherPic
    {
        /// <summary>
        /// 获取图片地址
        /// </summary>
        public DataTable GetOtherPicUrl(int softid,string picType,string dataNo)
        {            
            DataTable ret = null;
            using (DbHelperSQLite dbHelperSQLite = new DbHelperSQLite(DbOperate.read))
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat(@" select pic_path from  bi_otherpic where  softid=@softid  and pic_type=@pic_type and data_no=@data_no");
                // The three values are bound as parameters rather than spliced into the SQL text,
                // so quotes in picType or dataNo need no escaping.
                var parms = new System.Data.SQLite.SQLiteParameter[] { 
                    new System.Data.SQLite.SQLiteParameter("@softid", System.Data.DbType.String, 20)
                    ,new System.Data.SQLite.SQLiteParameter("@pic_type", System.Data.DbType.String, 6)
                    , new System.Data.SQLite.SQLiteParameter("@data_no", System.Data.DbType.String, 10)
                };                
                parms[0].Value = softid;
                parms[1].Value = picType;
                parms[2].Value = dataNo;
                // Every matching row is returned. An exception here is not caught, so it reaches
                // the caller and ret is never returned.
                ret=dbHelperSQLite.ExecuteDataTable(sql.ToString(),parms);
            }
            return ret;
        }

    }
}
