namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 一键注册结果
    /// </summary>
    public class AutoRegResult
    {
        public int result { get; set; }
        public string resultNote { get; set; }
        public AutoRegData data { get; set; }
    }
}
