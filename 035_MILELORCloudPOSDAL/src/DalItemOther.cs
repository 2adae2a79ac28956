/*
 * Loads every bi_item_other row for one softid into a DataTable through a read-mode
 * DbHelperSQLite. Exceptions are rethrown to the caller and are not logged here.
 */
using MILELOR.DBUtility;
using System;
using System.Linq;
using System.Text;

namespace MILELOR.Cloud.POS.DAL
{
    public class DalItemOther
    {
        public System.Data.DataTable GetAll(int softid)
        {
            System.Data.DataTable result = null;
            StringBuilder strSql = new StringBuilder();
            try
            {
                // softid is an int, so formatting it into the text is exact: 7 gives "select *
                // from bi_item_other where softid=7".
                strSql.Append(string.Format(" select * from bi_item_other where softid={0}",softid));
                using (DbHelperSQLite helpder = new DbHelperSQLite(DbOperate.Read))
                {
                    result = helpder.ExecuteDataTable(strSql.ToString());
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return result;
        }
    }
}
