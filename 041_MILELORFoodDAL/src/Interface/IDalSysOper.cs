/*
 * Declares operator and login data access: password change, existence checks for softid, branch,
 * operator and role, and operator add, update and delete. Login returns a DataTable for a branch,
 * user and password. InsertMenu and InsertStyle write menu and style entries for a station or
 * branch, and the remaining reads return operator lists, paged or via GetRedisData.
 */
using System.Collections.Generic;
using System.Data;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalSysOper
    {
        #region 用户管理
        bool ChangedPass(int softid, string operId, string oldpass, string pass);
        //帐套是否存在
        bool ExistsSoftid(int softId);
        //分公司是否存在
        bool ExistsBranchNo(int softId, string branchNo);

        //判断用户是否在线
        bool CheckBranchNo(int softId, string branchNo, string userId);

        //判断用户编号是否存在
        bool ExistsOper(int softId, string oper_id);

        //增加数据
        bool Add(sys_operParam model);

        //修改数据
        bool Update(sys_operParam model);

        //删除数据
        bool Delete(int softId, string oper_id);
        #endregion

        bool ExistsRole(int softid, int roleId);

        DataTable Login(int softid, string branchNo, string userId, string userPwd);

        bool InsertMenu(int softid, string branch_no, string jh_no, bool FInd = false);

        bool InsertStyle(int softid, string branch_jg);

        PageQueryResult GetOperLst(CriteriaParam param);

        /// <summary>
        /// GetOperLst is overloaded: this form returns typed sys_operParam rows with the page size
        /// out, while the other returns an untyped PageQueryResult.
        /// </summary>
        List<sys_operParam> GetOperLst(CriteriaParam param, out int iPageSize);


        List<sys_operParam> GetPageLst(sys_operParam condition, out int iPageSize);

        List<sys_operParam> GetSaleMan(sys_operParam condition, out int iPageSize);

        List<sys_operParam> GetRedisData(int softid);
    }
}
