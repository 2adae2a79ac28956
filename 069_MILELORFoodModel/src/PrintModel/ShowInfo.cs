/*
 * Pairs a success flag with an error message; the parameterless constructor leaves result false
 * and errMsg null.
 */
namespace MILELOR.Food.Model.PrintModel
{
   public class ShowInfo
    {
       public ShowInfo()
       {
           
       }
       public ShowInfo(bool result, string errMsg)
       {
           this.result = result;
           this.errMsg = errMsg;
       }
        public bool result { get; set; }
        public string errMsg { get; set; }
    }
}
