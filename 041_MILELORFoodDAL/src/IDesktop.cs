/*
 * Stores a batch of sys_menu_userParam entries and reads them back by softId, roldId and operId.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 用户桌面菜单
    /// </summary>
    public interface IDesktop
    {
        void Add(List<sys_menu_userParam> models);

        List<sys_menu_userParam> GetList(int softId, string roldId, string operId);
    }
}
