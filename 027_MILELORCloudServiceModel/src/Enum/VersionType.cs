using System;

namespace MILELOR.Cloud.ServiceModel.Enum
{
    /// <summary>
    /// 版本类型
    /// </summary>
    public enum VersionType
    {
        /// <summary>
        /// 通用
        /// </summary>
        Business = 1,
        /// <summary>
        /// 食品
        /// </summary>
        Food = 2,
        /// <summary>
        /// 服装
        /// </summary>
        Clothing = 3,
        /// <summary>
        /// 自助点菜
        /// </summary>
        SelfService = 4,
        /// <summary>
        /// 称重
        /// </summary>
        Weigh = 5,
        /// <summary>
        /// Values are not contiguous, and clients send them as VerType, so existing numbers must
        /// stay fixed.
        /// </summary>
        Farm = 11,
        /// <summary>
        /// 母婴
        /// </summary>
        MotherInfant = 12,
        /// <summary>
        /// 金珠宝
        /// </summary>
        JS = 16,
        /// <summary>
        /// 智慧云
        /// </summary>
        ZHY = 99,
        /// <summary>
        /// New members must use an unused value; 99 is already taken by ZHY, which sits out of
        /// numeric order.
        /// </summary>
        BrileNor = 20,


        /// <summary>
        /// The values 41 to 47 form a group of related editions.
        /// </summary>
        CTX = 41,

        /// <summary>
        /// Android
        /// </summary>
        CTXAndroid = 42,

        /// <summary>
        /// 扫码
        /// </summary>
        CTXScanCode = 43,

        /// <summary>
        /// 正餐服务端
        /// </summary>
        Dinner = 44,

        /// <summary>
        /// 小食
        /// </summary>
        Snack = 45,

        /// <summary>
        /// 奶茶
        /// </summary>
        MilkTea = 46,

        /// <summary>
        /// 自助
        /// </summary>
        SelfSrv = 47,
    }
}
