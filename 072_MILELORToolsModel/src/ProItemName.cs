using System.Drawing;

namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 设计器中文字项的位置、字体、标题与字段
    /// </summary>
    public class ProItemName
    {
        public int X { get; set; }
        public int Y { get; set; }
        public Font font { get; set; }
        public string Title { get; set; }
        public string DBFiled { get; set; }
        /// <summary>
        /// 内容最大长度
        /// </summary>
        public int maxLength { get; set; }
        /// <summary>
        /// 单号截取长度
        /// </summary>
        public int sheetLength { get; set; }
        /// <summary>
        /// 数量小数位数
        /// </summary>
        public int Round { get; set; }
    }
}
