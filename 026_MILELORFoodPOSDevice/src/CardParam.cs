namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 卡类型
    /// </summary>
    public enum CardFlags
    {
        /// <summary>
        /// These values are set explicitly, so keep them as they are if they are stored or compared
        /// as numbers.
        /// </summary>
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

    public enum EbType
    {
        DingJian,//鼎建
        DaHua_TMA07,//大华
        TuoLiDuo,//托利多
        YouSheng,//有生
        SiGangTop2000,//诗港Top2000
        SiGangHappy2000,//诗港Happy2000
        ShuHeng_BCS100,//舒衡 BCS100
        XinBaDa_PLS30//信巴达 PLS30
    }
}
