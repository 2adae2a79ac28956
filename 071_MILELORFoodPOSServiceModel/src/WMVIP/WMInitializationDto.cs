namespace MILELOR.Food.POS.ServiceModel.WMVIP
{
    /// <summary>
    /// Startup settings for the takeaway platform link: platform, store and the OAuth-style token
    /// pair.
    /// </summary>
    public class WMInitializationDto
    {
        /// <summary>
        /// 平台ID
        /// </summary>
        public string aPlatId { get; set; }
        /// <summary>
        /// 门店ID
        /// </summary>
        public string aBusinessId { get; set; }
        /// <summary>
        /// access_token
        /// </summary>
        public string aAccessToken { get; set; }
        /// <summary>
        ///  refresh_token
        /// </summary>
        public string aRefreshToken { get; set; }
    }
}
