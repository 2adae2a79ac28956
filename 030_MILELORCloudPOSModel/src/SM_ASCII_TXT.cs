/*
 * Holds one line of label text for native interop: a 4-byte font size followed by a fixed 100-byte
 * buffer, packed to 104 contiguous bytes.
 */
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Model
{
    [StructLayoutAttribute(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
    public struct SM_ASCII_TXT
    {
        /// <summary>
        /// 字体大小
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int TwsFontSize;
        /// <summary>
        /// 字符数组
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public byte[] TxtValue;

        /// <summary>
        /// 字符数组初始化
        /// </summary>
        public void Initialize()
        {
            // Marshalling by value expects exactly 100 bytes, and a default struct leaves this
            // array null.
            TxtValue = new byte[100];
        }
    };
}
