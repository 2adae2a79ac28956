namespace MILELOR.Printer.Device
{
    /// <summary>
    /// 北洋 BTP-M388 网口打印机：经 9100 端口收 ESC/POS 指令，连接、排版与打印同 IpBWPrinter
    /// </summary>
    public class IpBYPrinter : IpBWPrinter
    {
    }
}
