using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL.Interface.System
{
    public interface IDalSysLocalJh
    {
        /// <summary>
        /// 获取本地绑定
        /// </summary>
        object GetJhTerminal(int softid,string branchNo, string jhNo);

        /// <summary>
        /// Both variants check terminal binding; the mysql-prefixed one is the version for the
        /// MySQL store.
        /// </summary>
        bool IsValidJh(sys_jhParam param);
        bool mysqlIsValidJh(sys_jhParam param);

        /// <summary>
        /// 是否有效机构
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        bool IsValidJg(sys_jhParam param);

        /// <summary>
        /// 绑定机号
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool BindJh(sys_jhParam model);

        /// <summary>
        /// Returns object, so callers must check for null or DBNull before converting it to a
        /// terminal number.
        /// </summary>
        object GetJhNo(sys_jhParam model);



        /// <summary>
        /// 机号分页
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        List<sys_jhParam> GetPageLst(sys_jhParam condition, out int iPageSize);
    }
}
