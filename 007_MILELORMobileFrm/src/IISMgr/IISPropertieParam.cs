namespace MILELOR.IISMgr
{
    /// <summary>
    /// IIS 站点参数
    /// </summary>
    public class IISPropertieParam
    {
        public string WebSiteName { get; set; }
        public string WebSitePath { get; set; }
        public string WebSiteIP { get; set; }
        public string WebSiteTCPPort { get; set; }
        public string WebSiteDefaultDoc { get; set; }
        public string WebSiteVer { get; set; }
    }
}
