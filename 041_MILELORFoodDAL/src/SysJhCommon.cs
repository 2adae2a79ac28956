/*
 * Builds one sys_jh model from a single DataRow; a null row gives a model with all fields at their
 * defaults.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Data;

namespace MILELOR.Food.DAL
{
    public class SysJhCommon : BaseCommon
    {
        /// <summary>
        /// 组装成model
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public Food.Model.sys_jh ToModel(DataRow row)
        {
            Food.Model.sys_jh model = new Food.Model.sys_jh();
            if (row != null)
            {
                // softid is parsed only when its text is non-empty, so a NULL column
                // (DBNull.Value, whose ToString() is empty) is skipped; other text must be a whole
                // number or int.Parse throws.
                if (row["softid"] != null && row["softid"].ToString() != "")
                {
                    model.softid = int.Parse(row["softid"].ToString());
                }
                // A NULL column arrives as DBNull.Value and becomes an empty string here.
                if (row["branch_no"] != null)
                {
                    model.branch_no = row["branch_no"].ToString();
                }
                if (row["jh_no"] != null)
                {
                    model.jh_no = row["jh_no"].ToString();
                }
                if (row["jh_name"] != null)
                {
                    model.jh_name = row["jh_name"].ToString();
                }
            }
            return model;
        }
    }
}
