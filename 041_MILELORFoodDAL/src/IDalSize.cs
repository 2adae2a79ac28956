using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 规格主表
    /// </summary>
    public interface IDalSize
    {
        /// <summary>
        /// 根据条件查询列表及总记录数
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="iPageSize"></param>
        /// <returns></returns>
        List<bi_sizeParam> GetPageLst(bi_sizeParam condition, out int iPageSize);
    }
}
