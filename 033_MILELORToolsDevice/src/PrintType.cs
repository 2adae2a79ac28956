namespace MILELOR.Tools.Device
{
    /// <summary>
    /// 标签打印机类型(与本部分的打印机驱动类一一对应,打印机类型字符串以其名称开头,如"TSC_B_2404")
    /// </summary>
    public enum PrintType
    {
        TSC = 0,
        GoDEX = 1,
        BeiYang_A6T = 2,
        BeiYang_L520 = 3
    }
}
