/*
 * Reads every row of pos_menu_type, without any where clause, and turns the table into a list of
 * pos_menu_type through the ToModel inherited from MenuTypeCommon.
 */
using System.Collections.Generic;
using System.Linq;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using MILELOR.Food.Model;
using System.Data;

namespace MILELOR.Food.DAL.ItemInfo
{
    /// <summary>
    /// 菜单分类
    /// </summary>
    public class DalMenuType : MenuTypeCommon, IDalMenuType
    {
        /// <summary>
        /// 获取所有菜单分类
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public List<pos_menu_type> GetAll(int softid, string branchNo)
        {
            DataTable dts = DBHelperMySQL.QueryTable("select * from pos_menu_type");
            return ToModel(dts);
        }
    }
}
