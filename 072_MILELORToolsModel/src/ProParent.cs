namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 设计项所在容器的位置
    /// </summary>
    public class ProParent
    {
        public int X { get; set; }
        public int Y { get; set; }
    }
}
