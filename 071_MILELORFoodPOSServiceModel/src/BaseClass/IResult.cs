/*
 * Base result with a success flag, an error code and an error message.
 */
namespace MILELOR.Food.POS.ServiceModel.BaseClass
{
    public class IResult
    {
        public virtual bool bResult { get; set; }
        public virtual string sErrCode { get; set; }
        public virtual string sErrMsg { get; set; }
    }
}
