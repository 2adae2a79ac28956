using MILELOR.Food.Model;
using MILELOR.Food.DAL;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
namespace MILELOR.Food.BLL.Service
{
    #region 账表统计
    /// <summary>
    /// Empty placeholder class with no members.
    /// </summary>
    public class DanAnBLL
    {
    }
    #endregion
}
