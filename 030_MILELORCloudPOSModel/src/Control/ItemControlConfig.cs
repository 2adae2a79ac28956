using System.Collections.Generic; 

namespace MILELOR.Cloud.POS.Model.Control
{
    /// <summary>
    /// 对话框
    /// </summary>
    public class ItemControlConfig
    {
        /// <summary>
        /// dock 名称
        /// </summary>
        public string DockName { get; set; }
        /// <summary>
        /// dockWidth dock的宽
        /// </summary>
        public int DockWidth { get; set; }
        /// <summary>
        /// dockHeight dock的高
        /// </summary>
        public int DockHeight { get; set; }
        /// <summary>
        /// 背景色
        /// </summary>
        public int Dockred { get; set; }
        /// <summary>
        /// With Dockred, these make up the background colour as separate red, green and blue ints.
        /// </summary>
        public int Dockgreen { get; set; }
        public int Dockblue { get; set; }
         
        /// <summary>
        /// Not initialized, so it is null until a list is assigned.
        /// </summary>
        public List<ItemInfo> itemInfos { get; set; }
    }
}
