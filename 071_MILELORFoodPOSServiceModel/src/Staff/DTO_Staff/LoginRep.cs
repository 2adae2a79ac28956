namespace MILELOR.Food.POS.ServiceModel.Staff.DTO_Staff
{
    /// <summary>
    /// Login result. The mapping profile maps it to sys_operParam.
    /// </summary>
    public class LoginRep
    {
        /// <summary>
        /// 酒楼编号
        /// </summary>
        public int softid{ get; set; }
        /// <summary>
        /// 操作员编码
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_name { get; set; }
        /// <summary>
        /// 部门 1-收银 2-服务
        /// </summary>
        public int role_id { get; set; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        public string oper_pw { get; set; }
        /// <summary>
        /// 职位
        /// </summary>
        public string role_name { get; set; }
        /// <summary>
        /// Renamed to sGrant in the mapping profile. The next field is renamed to sGrantValue.
        /// </summary>
        public string pos_grant { get; set; }
        public string pos_grant_val { get; set; }
        /// <summary>
        /// The fields from here on have no explicit mapping, so they carry over only where
        /// sys_operParam has a member of the same name.
        /// </summary>
        public string branch_name { get; set; }
        public string branch_addr { get; set; }
        public string branch_tel { get; set; }
        public string menu_no { get; set; }
        public string menu_type { get; set; }
    }
}
