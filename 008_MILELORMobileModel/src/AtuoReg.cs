namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 一键注册请求
    /// </summary>
    public class AtuoReg
    {
        public string cmd { get; set; }
        public string token { get; set; }
        public string version { get; set; }
        public int pageNo { get; set; }
        public int onePageNum { get; set; }
        public AutoRegParam Params { get; set; }
    }
}
