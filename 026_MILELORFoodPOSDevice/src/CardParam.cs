/*
 * Card-reader setting enumerations: a card flag fixed at 0 or 1, card mold kinds, and USB or COM
 * port mode.
 */
namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 卡类型
    /// </summary>
    public enum CardFlags
    {
        RF=0,
        RD=1
    }

    public enum CardMolds
    {
        MHRF,
        MHRD,
        NEWHCRF,
        HCRF,
        HCRD
    }

    /// <summary>
    /// 操作模式
    /// </summary>
    public enum CardPortType
    {
        Usb,
        Com
    }

}
