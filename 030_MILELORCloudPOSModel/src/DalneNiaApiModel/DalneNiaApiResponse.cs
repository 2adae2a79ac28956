/*
 * Shared response shape with a message, code, success flag and untyped data, which callers must
 * cast or convert themselves.
 */
namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    /// <summary>
    /// 通用response
    /// </summary>
    public class DalneNiaApiResponse
    {
        public string msg { get; set; }
        public int code { get; set; }
        public object data { get; set; }
        public bool success { get; set; }
    }
}
