/*
 * Declares insert, update and filtered read of sys_config entries, all driven by a single
 * sys_config condition object.
 */
using System.Collections.Generic;
using MILELOR.Food.Model.LocalConfig;

namespace MILELOR.Food.DAL.Interface
{
    public interface IDalConfig
    {
        void Insert(sys_config condition);

        void Update(sys_config condition);

        List<sys_config> GetConfigInfo(sys_config condition);
    }
}
