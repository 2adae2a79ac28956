/*
 * Calls Currency/Test as a GET through HttpPosService. Because HttpRequest writes no body for GET,
 * the DTO's fields do not reach the server.
 */
using MILELOR.Food.POS.ServiceModel.BaseClass;
using MILELOR.Food.POS.ServiceModel.Business.System.DTO_Currency;
using MILELOR.Food.POS.ServiceModel.Enum;

namespace MILELOR.Food.POS.ServiceHttpPOS.System
{
    public class CurrencyPos
    {
        public BizResult<string> TestNet(CurrencyTestNetDto param)
        {
            var res = HttpPosService.HttpWebRequest<string>("Currency/Test", param, 0, 1, Method.GET);
            return res;
        }
    }
}
