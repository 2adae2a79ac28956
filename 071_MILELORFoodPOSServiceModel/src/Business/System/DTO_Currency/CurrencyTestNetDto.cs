/*
 * Adds nothing to IParam. It is mapped from sys_systemParam.
 */
using MILELOR.Food.POS.ServiceModel.BaseClass;

namespace MILELOR.Food.POS.ServiceModel.Business.System.DTO_Currency
{
    public class CurrencyTestNetDto : IParam
    {
    }
}
