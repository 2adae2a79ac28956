
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 界面显示结构
    /// </summary>
    public class display_info
    {
        /// <summary>
        /// 指令
        /// </summary>
        public DisCmd disCmd { get; set; }
        /// <summary>
        /// 显示内容
        /// </summary>
        public string[] disText { get; set; }
    }
}
