/*
 * Base result that holds a success flag and an error message, both overridable.
 */
namespace MILELOR.Cloud.POS.BLL.ShopMall
{
   public  class IResult
    {
       /// <summary>
       /// 是否成功
       /// </summary>
       public virtual bool bResult { get; set; }

       public virtual string errMsg { get; set; }
    }
}
