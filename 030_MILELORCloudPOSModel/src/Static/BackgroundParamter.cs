/*
 * Two process-wide flags held in static properties. Both read false until some caller sets them.
 */
namespace MILELOR.Cloud.POS.Model.Static
{
    public static class BackgroundParamter
    {
        /// <summary>
        /// 允许收银员换零
        /// </summary>
        public static bool CanChangeOper { get; set; }
        /// <summary>
        /// poson取货码不退出
        /// </summary>
        public static bool PosInFetchNoExit { get; set; }
    }
}
