using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Staff.DTO_Staff
{
    /// <summary>
    /// 员工登录
    /// </summary>
    public class LoginRep
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 机构编号
        /// </summary>
        public string sBranch_no { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string operid { get; set; }
        /// <summary>
        /// 管理/操作权限
        /// </summary>
        public string sGrant { get; set; }
        /// <summary>
        /// 是否管理可以直接领班
        /// </summary>
        public string is_lbbb { get; set; }
        /// <summary>
        /// 权限值
        /// </summary>
        public string sGrantValue { get; set; }
        /// <summary>
        /// 授权密钥
        /// </summary>
        public string sKey { get; set; }
        /// <summary>
        /// 软件名称
        /// </summary>
        public string softName { get; set; }
        /// <summary>
        /// 软件版本号
        /// </summary>
        public string tradeVer { get; set; }
        /// <summary>
        /// 机构信息
        /// </summary>
        public sys_t_branch_info branchInfo { get; set; }
        /// <summary>
        /// 服务器时间
        /// </summary>
        public string dSerTime { get; set; }
    }
}
