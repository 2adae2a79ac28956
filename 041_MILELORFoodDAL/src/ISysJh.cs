/*
 * Declares station (jh) records identified by softid, branch number and jh number: existence
 * check, add, update, delete, single and list reads, and binding, state and validity checks driven
 * by a sys_jhParam.
 */
using System.Data;
using MILELOR.Food.Model;
namespace MILELOR.Food.DAL
{
    public interface ISysJh
    {
        bool Exists(int softid, string branch_no, string jh_no);

        bool Add(sys_jhParam model);

        bool Update(sys_jhParam model);
        
        bool Delete(int softid, string branch_no, string jh_no);

        //根据编号获取站点信息
        sys_jh GetModel(int softid, string branch_no, string jh_no);

        //获取站点列表
        DataTable GetList(string strWhere, int softid);

        //绑定站点
        bool BindJh(sys_jhParam model);

        string GetJhState(sys_jhParam param);

        /// <summary>
        /// The terminal comes back typed as object, so callers must cast it to whatever type they
        /// expect.
        /// </summary>
        object GetJhTerminal(int softid, string branchNo, string jhNo);

        bool UpdateBindJh(sys_jhParam model);

        bool IsValidJh(sys_jhParam param);

        bool IsValidJg(sys_jhParam param);
    }
}
