/*
 * Request method: GET, POST or DELETE.
 */
namespace MILELOR.Food.POS.ServiceModel.Enum
{
    /*
     * 请求方式
     */
    public enum Method
    {
      GET,
      POST,
      DELETE,
    }
}
