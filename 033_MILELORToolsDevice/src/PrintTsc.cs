namespace MILELOR.Tools.Device
{
    /// <summary>
    /// TSC标签打印机
    /// </summary>
    public class PrintTsc
    {
    }
}
