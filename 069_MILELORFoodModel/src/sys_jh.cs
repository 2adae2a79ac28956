namespace MILELOR.Food.Model
{
    /// <summary>
    /// first:sys_jh
    /// </summary>
    public class sys_jh : IParam
    {
        /// <summary>
        /// 
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 机号
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string jh_name { get; set; }
        /// <summary>
        /// 
        /// </summary>
        public string jh_terminal { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string jh_zdflag { get;set; }
      
       
    }
}
