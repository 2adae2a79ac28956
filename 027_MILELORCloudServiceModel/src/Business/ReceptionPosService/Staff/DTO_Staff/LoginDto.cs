namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Staff.DTO_Staff
{
    /// <summary>
    /// 员工登录
    /// </summary>
    public class LoginDto : BaseClass.BaseRequestSoftid
    {
        /// <summary>
        /// 登陆用户ID
        /// </summary>
        public string UserId { get; set; }
        /// <summary>
        /// 登陆用户密码
        /// </summary>
        public string UserPwd { get; set; }
        /// <summary>
        /// 首次登录
        /// </summary>
        public string IsFast { get; set; }
    }
}
