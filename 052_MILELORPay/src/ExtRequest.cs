/*
 * Face-extension request: the shared FaceParam fields plus one nested JSON payload string.
 */
namespace MILELOR.Pay
{
    public class ExtRequest : FaceParam
    {

        /// <summary>
        /// 扩展参数
        /// </summary>
        public string param { get; set; }
    }
}
