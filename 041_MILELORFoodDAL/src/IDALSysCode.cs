using MILELOR.Food.Model;
using System.Collections.Generic;
using System.Data;


namespace MILELOR.Food.DAL
{
    /// <summary>
    /// System code lists keyed by softid, code_type and code_no.
    /// </summary>
    public interface IDALSysCode
    {
        /// <summary>
        /// 判断是否存在
        /// </summary>
        bool Exists(int softid, int code_type, string code_no);

        /// <summary>
        /// 增加
        /// </summary>
        bool Add(sys_codeParam model);

        /// <summary>
        /// 修改
        /// </summary>
        bool Update(sys_codeParam model);

        /// <summary>
        /// 删除
        /// </summary>
        bool Delete(int softid, int code_type, string code_no);

        /// <summary>
        /// 获得可选的数据列表
        /// </summary>
        DataTable GetSysCodeValue(int softId, string sCodeType, string sCodeNo);

        /// <summary>
        /// 根据条件分页查询
        /// </summary>
        List<sys_codeParam> GetPageLst(sys_codeParam condition, out int iPageSize);

    }
}
