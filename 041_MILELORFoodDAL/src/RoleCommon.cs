using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MySql.Data.MySqlClient;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 员工权限公共处理
    /// </summary>
    public class RoleCommon : BaseCommon
    {
    }
}
