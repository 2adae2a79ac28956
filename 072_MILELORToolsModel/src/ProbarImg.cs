namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 设计器中条码图片的位置、大小与字段
    /// </summary>
    public class ProbarImg
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string DBFiled { get; set; }
    }
}
