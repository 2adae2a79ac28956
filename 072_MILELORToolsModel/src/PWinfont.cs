namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 标签上的文字
    /// </summary>
    public class PWinfont
    {
        public int X { get; set; }
        public int Y { get; set; }
        public string content { get; set; }
        public string szFaceName { get; set; }
        public int fontheight { get; set; }
        public int rotation { get; set; }
        public int fontstyle { get; set; }
        public int fontunderline { get; set; }
    }
}
