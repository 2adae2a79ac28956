/*
 * Declares menu reads scoped by softid and role: typed sys_menu results for main menus and for one
 * menu, and DataTable results for the role's menus and for all menus.
 */
using System.Collections.Generic;
using System.Data;

using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    public interface ISysMenu
    {
        List<sys_menu> GetMainModels(int softid, string role_id);

        sys_menu GetMenuModels(int softId, string menu_id, string role_id);

        DataTable GetMenus(int softId, string role_id);

        DataTable GetAllMenus(int softId, string role_id);
    }
}
