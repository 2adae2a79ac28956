namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// sys_jh:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public partial class sys_jhParam
    {
        #region Model
        /// <summary>
        /// Nullable, so an unset key stays null rather than 0, unlike the int keys elsewhere.
        /// </summary>
        private int? _softid;
        /// <summary>
        /// key
        /// </summary>
        public int? softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        
        /// <summary>
        /// 机构
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 耗材终端号
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// 耗材终端名称
        /// </summary>
        public string jh_name { get; set; }
        /// <summary>
        /// Has no description like its neighbours; it is a plain string that stays null until
        /// assigned.
        /// </summary>
        public string jh_address { get; set; }
        /// <summary>
        /// 绑定主终端
        /// </summary>
        public string jh_terminal { get; set; }
        /// <summary>
        /// 耗材绑定终端
        /// </summary>
        public string jh_terminal2 { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string jh_state { get; set; }
        #endregion Model

    }
}
