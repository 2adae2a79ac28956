using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 供货单位
    /// </summary>
    public interface IDalSup
    {
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sup_no"></param>
        /// <returns></returns>
        bool Exists(int softid, string sup_no);

        /// <summary>
        /// 新增一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Add(bi_supParam model);

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        bool Update(bi_supParam model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sup_no"></param>
        /// <returns></returns>
        bool Delete(int softid, string sup_no);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sup_no"></param>
        /// <returns></returns>
        List<bi_supParam> GetSupInfo(int softid, string sup_no);

        /// <summary>
        /// 根据条件查询列表及总记录数
        /// </summary>
        /// <param name="criteria"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        List<bi_supParam> GetPageLst(bi_supParam criteria, out int iPageSize);
    }
}
