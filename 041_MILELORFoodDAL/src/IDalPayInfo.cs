using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Food.DAL.Interface;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// Payment methods are keyed by softid plus pay_way, so the same pay_way code can exist under
    /// different tenants.
    /// </summary>
    public interface IDalPayInfo
    {
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="pay_way"></param>
        /// <returns></returns>
        bool Exists(int softid, string pay_way);

        /// <summary>
        /// 新增一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Add(bi_payinfoParam model);

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(bi_payinfoParam model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="pay_way"></param>
        /// <returns></returns>
        bool Delete(int softid, string pay_way);

        /// <summary>
        /// 根据条件查询列表及总记录数
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        List<bi_payinfoParam> GetPageLst(bi_payinfoParam condition, out int iPageSize);
    }
}
