/*
 * Carries a 10-byte item code and two integer barcode settings in a packed sequential layout, so
 * it marshals as 18 bytes inside a larger structure.
 */
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 商家自定义EAN/UPC10字码（条码42X）
    /// </summary>
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct SM_EANData
    {
        /// <summary>
        /// EAN/UPC10码内容
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] ItemCode;
        /// <summary>
        /// 条形码类型
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int BarCodeType;
        /// <summary>
        /// 条形码小数点后位数
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int BarRightData;


        public void Initializa()
        {
            // A default struct leaves ItemCode null, so allocate it at this fixed length before
            // marshalling.
            ItemCode = new byte[10];
        }
    };
}
