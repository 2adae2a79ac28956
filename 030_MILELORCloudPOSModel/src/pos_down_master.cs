namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 下发终端
    /// </summary>
    public class pos_down_master
    {
        public int softid { get; set; }
        public string ip_addr { get; set; }
        public string down_name { get; set; }
    }
}
