namespace MILELOR.Food.Printer.Device
{
    /// <summary>
    /// 北洋打印机字体风格(Impact_S_TextOut 的 nFontStyle，加粗为第 3 位)
    /// </summary>
    public enum STYLE
    {
        STYLE_NORMAL = 0x00,
        STYLE_BOLD = 0x08
    }
}
