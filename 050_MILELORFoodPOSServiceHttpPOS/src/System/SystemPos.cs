/*
 * Posts a SysValueDto to System/System/GetSysValue through HttpPosService and returns the reply
 * deserialized as the same DTO type, with no timeout.
 */
using MILELOR.Food.POS.ServiceModel.BaseClass;
using MILELOR.Food.POS.ServiceModel.Business.System.DTO_System;
using MILELOR.Food.POS.ServiceModel.Enum;

namespace MILELOR.Food.POS.ServiceHttpPOS.System
{
    public class SystemPos
    {
        public BizResult<SysValueDto> GetSysValue(SysValueDto param)
        {
            var res = HttpPosService.HttpWebRequest<SysValueDto>("System/System/GetSysValue", param);
            return res;
        }
    }
}
