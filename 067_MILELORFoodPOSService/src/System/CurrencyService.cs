/*
 * Forwards the network test request to the CurrencyPos instance this service creates and returns
 * that result without changing it.
 */
using MILELOR.Food.POS.ServiceHttpPOS.System;
using MILELOR.Food.POS.ServiceModel.Business.System.DTO_Currency;
using MILELOR.Food.POS.ServiceModel.BaseClass;

namespace MILELOR.Food.POS.Service.System
{
    public class CurrencyService
    {
        CurrencyPos currencyPos = new ServiceHttpPOS.System.CurrencyPos();

        public BizResult<string> TestNet(CurrencyTestNetDto param)
        {
            return currencyPos.TestNet(param);
        }
    }
}
