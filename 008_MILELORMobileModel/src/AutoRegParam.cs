namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 一键注册查询条件
    /// </summary>
    public class AutoRegParam
    {
        public string dog_ver { get; set; }
        public string db_ver { get; set; }
        public string dbname { get; set; }
    }
}
