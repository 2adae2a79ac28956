/*
 * Turns a decimal price into a string with a number of decimal places chosen by the cached
 * "price_length" setting. The setting is looked up on every call.
 */
using MILELOR.Cloud.Service.CacheParam;

namespace MILELOR.Cloud.Service.Currency
{
    public class BizCommon
    {

        /// <summary>
        /// 数据格式化：根据系统缓存“price_length”的值，保留小位数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string FormatPrice(decimal value)
        {
            string strVal = string.Empty;
            string priceLength = CacheParamService.GetCacheValue("price_length", false);

            // The cases match exact strings "0", "1", "3", "4" and "5". Any other value, including
            // "2", gives two decimals. For example, 3.14159 with "3" becomes "3.142", and with "2"
            // it becomes "3.14". The decimal separator follows the current culture.
            switch (priceLength)
            {
                case "0":
                    strVal = value.ToString("0");
                    break;
                case "1":
                    strVal = value.ToString("0.0");
                    break;
                case "3":
                    strVal = value.ToString("0.000");
                    break;
                case "4":
                    strVal = value.ToString("0.0000");
                    break;
                case "5":
                    strVal = value.ToString("0.00000");
                    break;
                default:
                    strVal = value.ToString("0.00");
                    break;
            }

            return strVal;
        }

    }
}
