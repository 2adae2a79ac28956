using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// 操作日志表
    /// </summary>
    public interface IOperDetailLog
    {
        /// <summary>
        /// 插入一条数据
        /// </summary>
        void Insert(pos_log model);
    }
}
