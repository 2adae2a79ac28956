/*
 * Declares data access for advertisement lists: one member builds the query command for a
 * condition, and the other returns the matching add_metaParam rows.
 */
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.DBUtility;
namespace MILELOR.Food.DAL
{
    public interface IAdvertisementManager
    {

        /// <summary>
        /// 获取查询Sql
        /// </summary>
        CommandInfo GetPageLstCmd(add_metaParam condition);

        /// <summary>
        /// 查询广告信息列表
        /// </summary>
        List<add_metaParam> GetPageLst(add_metaParam condition);

    }
}
