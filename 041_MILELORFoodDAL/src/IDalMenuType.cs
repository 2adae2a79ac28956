/*
 * Declares one read: the menu types for a softid and branch number.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;
namespace MILELOR.Food.DAL
{
    public interface IDalMenuType
    {

        List<pos_menu_type> GetAll(int softid, string branchNo);

    }
}
