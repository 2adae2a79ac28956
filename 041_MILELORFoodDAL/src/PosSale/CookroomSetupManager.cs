/*
 * Reads the cb_no values of bi_cookroom_setup rows with setup_type '2' for one item and branch,
 * and converts the returned table into bi_cookroomParam objects through ToModel, which this class
 * does not define itself.
 */
using System.Data;
using System.Collections.Generic;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Food.Model.PrintModel;
namespace MILELOR.Food.DAL.PosSale
{
    public class CookroomSetupManager : CookroomSetupCommon, ICookroomSetupManager
    {
        public List<bi_cookroomParam> GetCb_No(int? softid, int? Item_id, string branch_no)
        {
            StringBuilder sbSql = new StringBuilder();

            // A null branch_no is escaped as an empty string, and a null Item_id concatenates as
            // nothing, which gives the filter item_id=''.
            sbSql.Append("select cb_no from bi_cookroom_setup  where item_id='" + Item_id + "' and setup_type='2' and branch_no='" + MySqlHelper.EscapeString(branch_no ?? string.Empty) + "'");
            DataTable dt = DBUtility.DBHelperMySQL.QueryTable(sbSql.ToStringEx());
            return ToModel(dt);
        }
    }
}
