/*
 * Reads menu column settings for a parameter and writes an edited list of them back.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
namespace MILELOR.Food.DAL
{
    public interface ISysMenuColumn
    {
        List<sys_menu_columnResult> GetModel(sys_menu_columnParam param);

        void Update(List<sys_menu_columnResult> value);
    }
}
