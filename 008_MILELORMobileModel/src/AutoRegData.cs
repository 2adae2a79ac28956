namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 一键注册返回的微服务账号
    /// </summary>
    public class AutoRegData
    {
        public string softid { get; set; }
        public string inc_name { get; set; }
        public string reg_pwd { get; set; }
    }
}
