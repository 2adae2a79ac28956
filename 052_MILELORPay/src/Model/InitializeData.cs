namespace MILELOR.Pay.Model
{
    /// <summary>
    /// 第三方程序初始化流对象
    /// </summary>
    public class InitializeData
    {
        /// <summary>
        /// 第三方程序初始化api相关信息
        /// </summary>
        public AppInfo app { get; set; }

        /// <summary>
        /// BW移动支付SDK Lib信息
        /// </summary>
        public LibInfo lib_list { get; set; }

        /// <summary>
        /// 皮肤类型 blue or green
        /// </summary>
        public string ui_skin { get; set; } = string.Empty;

        /// <summary>
        /// UI类型 normal or middle
        /// </summary>
        public string ui_style { get; set; } = string.Empty;
    }
}
