/*
 * Contract for pos_serviceParam settings: a select into a DataTable, two separate bool update
 * methods, an insert, and a delete by softid and branch_jg.
 */
using System.Data;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL
{
    /// <summary>
    /// 服务设置
    /// </summary>
    public interface IPosService
    {
        DataTable Service_Select(pos_serviceParam condition);

        bool Service_Update(pos_serviceParam condition);

        bool Update(pos_serviceParam condition);

        bool Service_Insert(pos_serviceParam condition);

        bool Service_Delete(int softid, string branch_jg);
    }
}
