using System.Drawing;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 小票打印内容: the title block, the body text and an optional image, as 057's Printer.Print
    /// takes them.
    /// </summary>
    public class PrintParam
    {
        public string title { get; set; }
        public string text { get; set; }
        public Image image { get; set; }
    }
}
