namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 登录结果
    /// </summary>
    public class LoginUserResult : Result
    {
        public int softid { get; set; }
        public string sBranch_no { get; set; }
        public string operid { get; set; }
        public string sGrant { get; set; }
    }
}
