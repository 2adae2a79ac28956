namespace MILELOR.Food.Printer.Device
{
    /// <summary>
    /// 北洋打印机字体(Impact_S_TextOut 的 nFontType)
    /// </summary>
    public enum FONTTYPE
    {
        FONT_A = 0,
        FONT_C = 2
    }
}
