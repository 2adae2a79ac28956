namespace MILELOR.Food.POS.ServiceModel.Enum
{
    /// <summary>
    /// Product line or edition, sent with requests. The values are not contiguous, so persist or
    /// compare the number and never the position.
    /// </summary>
    public enum VersionType
    {
        /// <summary>
        ///  ★微云
        /// </summary>
        WeiYun = 0,
        /// <summary>
        ///  ★企业
        /// </summary>
        Business = 1,
        /// <summary>
        /// ★餐饮
        /// </summary>
        Food = 2,
        /// <summary>
        ///  ★服装
        /// </summary>
        Clothing = 3,
        /// <summary>
        /// ★自助
        /// </summary>

        SelfService = 4,
        /// <summary>
        /// ★称重
        /// </summary>
        Weigh = 5,
        /// <summary>
        ///  农家乐
        /// </summary>
        Farm = 11,
        /// <summary>
        /// 月子版
        /// </summary>
        MotherInfant = 12,
        /// <summary>
        /// These have no descriptions. Keep the numbers, since callers may send them as ints.
        /// </summary>
        JS = 16,
        ZHY = 99,
        /// <summary>
        ///  餐饮
        /// </summary>
        BrileNor = 20,
        CTX = 41,
        CTXAndroid = 42,
        /// <summary>
        /// 扫码版（PLAT_ID=41;BRANCHS_NO + '-224'）
        /// </summary>
        CTXScanCode = 43,
        /// <summary>
        /// peace酒楼版
        /// </summary>
        Dinner = 44,
        /// <summary>
        /// peace餐饮版
        /// </summary>
        Snack = 45,
        /// <summary>
        /// peace奶茶
        /// </summary>
        MilkTea = 46,
        /// <summary>
        /// peace餐饮自助1屏
        /// </summary>
        SelfSrv = 47,
        /// <summary>
        /// Sent by the HTTP POS service client (050) as its own version type; no other part names a
        /// value for it, so it takes the next free number.
        /// </summary>
        Android = 48
    }
}
