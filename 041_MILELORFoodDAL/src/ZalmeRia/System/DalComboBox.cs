/*
 * Builds a two-column query of codes and names for a combo box, choosing branches or suppliers by
 * the requested kind and limiting rows to one tenant id, then runs it through a helper built for
 * that same id.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MILELOR.Food.DAL.ZalmeRia.System
{
    /// <summary>
    /// 数据源操作类
    /// </summary>
    public class DalComboBox
    {
        /// <summary>
        /// 从对应的数据库中取数据
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="cmbType"></param>
        /// <returns></returns>
        public static DataTable GetBindData(int softId, DataBindCmbType cmbType)
        {
            string sSql = string.Empty;
            switch (cmbType)
            {
                case DataBindCmbType.Branch:
                    // softId is an int, so its text adds only digits to the query; the supplier
                    // case below follows the same pattern.
                    sSql = "select branch_no,branch_name from bi_branch where softid=" + softId.ToString();
                    break;
                case DataBindCmbType.Supplier:
                    sSql = "select sup_no,sup_name from  bi_sup where softid=" + softId.ToString();
                    break;
            }

            // The helper is built from the same softId that filters the rows.
            DBUtility.DbHelper dbHelper = new DBUtility.DbHelper(softId);
            return dbHelper.QueryTable(sSql);
        }

    }
}
