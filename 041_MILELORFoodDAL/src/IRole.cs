using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 角色(sys_role)
    /// </summary>
    public interface IRole
    {
        /// <summary>
        /// 检查是否存在
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="role_id"></param>
        /// <returns></returns>
        bool Exists(int softId, int role_id);

        /// <summary>
        /// 新增一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        void Add(sys_roleParam model);

        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        void Update(sys_roleParam model);

        /// <summary>
        ///  删除一条记录
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="role_id"></param> 
        void Delete(int softId, int role_id);

        /// <summary>
        /// 名称查询
        /// </summary>
        /// <param name="softId"></param>
        /// <param name="roleName"></param>
        /// <returns></returns>
        bool Exists(int softId, string roleName);

        /// <summary>
        /// posGrants is passed apart from the grant rows and is stored with the same write.
        /// </summary>
        void AddRoleGrant(List<sys_rolegrantParam> models, string posGrants);

        /// <summary>
        /// Copies grants inside one tenant only; both role ids must belong to softId.
        /// </summary>
        void CopyRoleGrant(int softId, int fromRoleId, int toRoleId);
    }
}
