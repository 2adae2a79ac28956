/*
 * Plain property bag of a nullable integer and two strings.
 */
namespace MILELOR.Mobile.Model
{
   public class GetViprechargeParam
    {
       public int? softId { get; set; }
       public string dealNo { get; set; }
       public string OperId { get; set; }
    }
}
