namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// Scale and label-device models. Values are implicit and follow declaration order, so DingJian
    /// is 0 and each later member is one more. Inserting or reordering members renumbers every
    /// member after them and changes any value already stored as a number, so add new models at the
    /// end.
    /// </summary>
    public enum EbType
    {
        DingJian,
        DaHua_TMA07,
        TuoLiDuo,
        YouSheng,
        SiGangTop2000,
        SiGangHappy2000,
        ShuHeng_BCS100,
        /// <summary>
        /// 新霸达PLS30
        /// </summary>
        XinBaDa_PLS30,
        /// <summary>
        /// Kept after XinBaDa_PLS30 so the members above it keep their numbers.
        /// </summary>
        TuoLiDuobPlus,
        /// <summary>
        /// 鼎键LS6X
        /// </summary>
        DingJian_LS6X,
        /// <summary>
        /// 四钢秤SM-110
        /// </summary>
        SiGangSM_110,
        /// <summary>
        /// MUA_BLS_TFT电子秤
        /// </summary>
        MUABLS_TFT,
        /// <summary>
        /// 鼎键LS3X
        /// </summary>
        DingJian_LS3X,
        /// <summary>
        /// 龙大佳标签打印机
        /// </summary>
        RongDaLabel,
        /// <summary>
        /// 四刚SM_110New
        /// </summary>
        SM_110New,
        /// <summary>
        /// 怡玛STBC8000L1
        /// </summary>
        ST_BC8000L1,
        /// <summary>
        /// 托利多统一接口
        /// </summary>
        TH_FBx,
        /// <summary>
        /// 大华TM15F
        /// </summary>
        DaHua_TM15F,
        /// <summary>
        /// 龙达山华一代
        /// </summary>
        RongDaLabel2,
        /// <summary>
        /// 亦佳艺
        /// </summary>
        YiJiaYi_AI,
        /// <summary>
        /// 耐克斯
        /// </summary>
        Naikesi_ADS_MDS,
        /// <summary>
        /// 迪高秤
        /// </summary>
        Dibal500,
        /// <summary>
        /// 鼎键LS2X
        /// </summary>
        DingJian_LS2X,
        /// <summary>
        /// 鼎键-LS6新
        /// </summary>
        DingJian_LS6XNew,
        /// <summary>
        /// 博林斯TMC
        /// </summary>
        BLS_TMC,
        /// <summary>
        /// Last member; new models go after it.
        /// </summary>
        BiCai_ERII,
    }
}
