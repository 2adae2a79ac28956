using MILELOR.Cloud.POS.Model.Item; 

namespace MILELOR.Cloud.POS.Model.Control
{
    /// <summary>
    /// EmSize is an int, so fractional font sizes cannot be stored.
    /// </summary>
    public class ItemInfo
    {
        /// <summary>
        /// 控件类型
        /// </summary>
        public ItemType itemType { get; set; }
        /// <summary>
        /// 控件宽度
        /// </summary>
        public int Width { get; set; }
        /// <summary>
        /// 控件长度
        /// </summary>
        public int Height { get; set; }
        /// <summary>
        /// 控件坐标X
        /// </summary>
        public int X { get; set; }
        /// <summary>
        /// 控件坐标Y
        /// </summary>
        public int Y { get; set; }
        /// <summary>
        /// 控件字体
        /// </summary>
        public string FamilyName { get; set; }
        /// <summary>
        /// 控件字体大小
        /// </summary>
        public int EmSize { get; set; }
        /// <summary>
        /// 控件背景颜色
        /// </summary>
        public int red { get; set; }
        /// <summary>
        /// With red, these make up the control background colour as separate red, green and blue
        /// ints.
        /// </summary>
        public int green { get; set; }
        public int blue { get; set; }
        /// <summary>
        /// 控件是否居中
        /// </summary>
        public bool IsCenter { get; set; } 
    }
}
