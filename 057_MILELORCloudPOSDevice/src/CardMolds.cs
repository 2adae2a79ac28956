using System;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 读卡器模式枚举[卡片类型]
    /// </summary>
    public enum CardMolds
    {
        /// <summary>
        /// RF--Smart Card Operation
        /// </summary>
        MHRF,
        /// <summary>
        /// RD--Memory Card Operation
        /// </summary>
        MHRD,
        /// <summary>
        /// HCRF--灏朵粨闈㈢
        /// </summary>
        HCRF,
        /// <summary>
        /// HCRD--灏朵粨闈㈢
        /// </summary>
        HCRD,
        /// <summary>
        /// BWRF--寰寰璇诲啓鏀瑰崱
        /// </summary>
        BWRF,
        /// <summary>
        /// BWRFNew
        /// </summary>
        BWRFNew,
        /// <summary>
        /// 妯″く鏄楂樿朵寒涓婕壆鍗℃満鍣?
        /// </summary>
        MHURFR330,
    }
}
