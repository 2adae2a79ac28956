namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 收银机上线/下线: what a till sends to the server when its user logs in or leaves.
    /// </summary>
    public class PosUserParam
    {
        public int softId { get; set; }
        public string branchNo { get; set; }
        public string jhNo { get; set; }
        public string operId { get; set; }
        /// <summary>
        /// login/leave
        /// </summary>
        public string operType { get; set; }
        public string ipAddr { get; set; }
        public string pcName { get; set; }
        public string itemVer { get; set; }
        public string posFrm { get; set; }
        public string version { get; set; }
    }
}
