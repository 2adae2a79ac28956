using System.Windows.Forms;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// 菜单项扩展类（带权限串）
    /// </summary>
    public class ToolStripMenuItemEx : ToolStripMenuItem
    {
        /// <summary>
        /// 权限串
        /// </summary>
        public string GrantStr { get; set; }
    }
}
