using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 操作日志
    /// </summary>
    public class OperateLogCommon : BaseCommon
    {
    }
}
