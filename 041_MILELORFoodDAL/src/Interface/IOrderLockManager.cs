using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// 单据锁点管理 API
    /// </summary>
    public interface IOrderLockManager
    {
        /// <summary>
        /// 得到一个对象实体
        /// <param name="softid">系统编码</param>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheet_no">单据号</param>
        /// </summary>
        List<pos_orderlock> Get(int softid, string branchNo, string sheet_no);

         /// <summary>
         /// When a lock exists, jh_no returns the terminal that holds it; ismanual 0 looks for
         /// automatic locks, 1 for manual ones.
         /// </summary>
         bool Exist(int softid, string branchNo, string sheet_no, out string jh_no, int ismanual = 0);
        /// <summary>
        /// 新增一条数据
        /// </summary>
        /// <param name="softid">系统编码</param>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheet_no">单据号</param>
        /// <param name="jh_no">机号</param>
        /// <param name="ismanual">是否手工锁点 0:自动 1:手工</param>
        /// <param name="message">错误信息</param>
        bool Add(int softid, string branchNo, string sheet_no, string jh_no, int ismanual, ref string message);

        /// <summary>
        /// 单据锁点
        /// </summary>
        /// <param name="softid">系统编码</param>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheet_no">单据号</param>
        /// <param name="jh_no">机号</param>
        /// <param name="ismanual">是否手工锁点 0:自动 1:手工</param>
        /// <param name="message">错误信息</param>
        /// <returns>锁点成功（true）失败（false）</returns>
        bool OrderLock(int softid, string branchNo, string sheet_no, string jh_no, int ismanual, ref string message);

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="softid">系统编码</param>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheet_no">单据号</param>
        /// <param name="message">错误信息</param>
        /// <param name="ismanual">是否手工锁点 0:自动 1:手工</param>
        /// <returns>删除成功</returns>
        bool Delete(int softid, string branchNo, string sheet_no, ref string message, int ismanual = 0);

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="softid">系统编码</param>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheet_no">单据号</param>
        /// <param name="message">错误信息</param>
        /// <returns>删除成功</returns>
        bool DeleteAll(int softid, string branchNo, string sheet_no, ref string message);

        /// <summary>
        /// 是否有效【即本台是否操作】
        /// </summary>
        /// <param name="softid">系统编码</param>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheet_no">单据号</param>
        /// <param name="message">错误信息</param>
        /// <param name="jh_no">机号</param>
        /// <returns>有效（true）、反之（false）</returns>
        bool IsOrderLock(int softid, string sheet_no, string branchNo, string jh_no, ref string message);

        /// <summary>
        /// 删除单据日志 - 根据状态以及最后操作时间删除 错误数据
        /// </summary>
        /// <param name="softid">系统编码</param>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheet_no">单据号</param>
        /// <param name="ismanual">是否手工锁点 0:自动 1:手工</param>
        /// <param name="message">错误信息</param>
        bool OrderLock_Del(int softid, string branchNo, string sheet_no, ref string message, int ismanual = 0);

        /// <summary>
        /// 删除单据日志
        /// </summary>
        /// <param name="softid">系统编码</param>
        /// <param name="branchNo">机构编码</param>
        /// <param name="sheet_no">单据号</param>
        /// <param name="message">错误信息</param>
        bool OrderLock_DelAll(int softid, string branchNo, string sheet_no,  ref string message);
    }
}
