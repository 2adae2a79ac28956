/*
 * Adds a typed Data payload to IResult's success and error fields.
 */
namespace MILELOR.Food.POS.ServiceModel.BaseClass
{
    public class BizResult<T> : IResult
    {
        public  T Data { get; set; }
    }
}
