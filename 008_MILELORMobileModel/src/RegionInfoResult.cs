/*
 * Pairs a region_no with a region_name through auto-implemented properties; both read null until
 * assigned and accept any string.
 */
namespace MILELOR.Mobile.Model
{
   public class RegionInfoResult
    {
        /// <summary>
        /// 区域代码
        /// </summary>
        public string region_no
        {
            get;
            set;
        }
        /// <summary>
        /// 区域名称
        /// </summary>
        public string region_name
        {
            get;
            set;
        }
    }
}
