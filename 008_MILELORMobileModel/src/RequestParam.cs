namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Api访问参数: the encrypted Json, its Md5 check and the caller's key.
    /// </summary>
    public class RequestParam
    {
        public string Json { get; set; }
        public string Md5 { get; set; }
        public string key { get; set; }
    }
}
