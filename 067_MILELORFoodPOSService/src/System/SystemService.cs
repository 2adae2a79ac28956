/*
 * Forwards the system value request to the SystemPos instance this service creates and returns
 * that result without changing it.
 */
using MILELOR.Food.POS.ServiceHttpPOS.System;
using MILELOR.Food.POS.ServiceModel.Business.System.DTO_System;
using MILELOR.Food.POS.ServiceModel.BaseClass;

namespace MILELOR.Food.POS.Service.System
{
    public class SystemService
    {
        SystemPos systemPos = new ServiceHttpPOS.System.SystemPos();

        public BizResult<SysValueDto> GetSysValue(SysValueDto param)
        {
            return systemPos.GetSysValue(param);
        }
    }
}
