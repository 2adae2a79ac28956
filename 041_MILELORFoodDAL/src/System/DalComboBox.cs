/*
 * Returns number and name rows of either branches or suppliers for one softid, with the table
 * picked by the DataBindCmbType value.
 */
namespace MILELOR.Food.DAL.System
{
    using MILELOR.DBUtility;
    using MILELOR.Food.Model;
    using global::System;
    using global::System.Data;
    using global::System.Text;

    public class DalComboBox
    {
        public static DataTable GetBindData(int softId, DataBindCmbType cmbType)
        {
            // Any cmbType other than the two handled leaves this empty, and that empty string is
            // what reaches QueryTable.
            string strSql = string.Empty;
            if (cmbType == DataBindCmbType.dbTypeBranch)//门店  
            {
                strSql = "select branch_no,branch_name from bi_branch where softid=" + softId;

            }
            else if (cmbType == DataBindCmbType.dbTypeSup)//供应商
            {
                strSql = "select sup_no,sup_name from  bi_sup where softid=" + softId;
            }

            return DBHelperMySQL.QueryTable(strSql);
        }

    }
}
