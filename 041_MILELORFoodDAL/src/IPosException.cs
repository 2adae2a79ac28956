/*
 * Write-only contract: Add stores one pos_exceptionParam and returns bool.
 */
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 异常表
    /// </summary>
    public interface IPosException
    {
        bool Add(pos_exceptionParam model);
    }
}
