namespace MILELOR.Food.Printer.Device
{
    /// <summary>
    /// 打印宽度倍数(与 BizCommand.GetWidth 的取值比较；大号字体默认为 2)
    /// </summary>
    public static class PrintWidth
    {
        /// <summary>
        /// 宽两倍打印
        /// </summary>
        public const int 宽两倍打印 = 2;
    }
}
