using MILELOR.Food.POS.ServiceModel.BaseClass;

namespace MILELOR.Food.POS.ServiceModel.Staff.DTO_Staff
{
    /// <summary>
    /// Staff login request. The mapping profile builds it from sys_operParam.
    /// </summary>
    public class LoginDto : IParam
    {
        /// <summary>
        /// 来自对应办公系统
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 操作员工号
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 操作员密码
        /// </summary>
        public string oper_pw { get; set; }
    }
}
