namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 标签上的条码
    /// </summary>
    public class PBarCode
    {
        public int X { get; set; }
        public int Y { get; set; }
        public string code { get; set; }
        public string type { get; set; }
        public int height { get; set; }
        public int width { get; set; }
        public int wide { get; set; }
        public int narrow { get; set; }
        public int readbale { get; set; }
        public int rotation { get; set; }
        /// <summary>
        /// 设计时的字段名
        /// </summary>
        public string CtrName { get; set; }
    }
}
