/*
 * Holds a token string with response and text strings.
 */
namespace MILELOR.Cloud.POS.Model
{
   public class GetTokenResult
    {
        public string token { get; set; }

       public string response { get; set; }

       public string text { get; set; }
    }
}
