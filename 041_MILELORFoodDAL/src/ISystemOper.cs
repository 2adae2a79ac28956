/*
 * Declares an operator existence check by softid and operator id, and an operator update.
 */
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    public interface ISystemOper
    {
        bool Exists(int softId, string oper_id);
        bool Update(sys_operParam model);
    }
}
