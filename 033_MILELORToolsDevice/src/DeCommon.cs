using System;
using System.Linq;
using System.Text.RegularExpressions;
using MILELOR.Tools.Model;

namespace MILELOR.Tools.Device
{
    /// <summary>
    /// 打印设备公用方法
    /// </summary>
    public static class DeCommon
    {
        /// <summary>
        /// 按条码内容取条码类型:校验位正确的8位、13位数字为EAN8、EAN13,
        /// Code39字符集(数字、大写字母、空格及-.$/+%)内的为Code39,其余为Code128
        /// </summary>
        public static EnumCode GetBarcodeType(this string code)
        {
            code = code ?? string.Empty;
            if ((code.Length == 8 || code.Length == 13) && code.All(char.IsDigit) && IsEanCheck(code))
            {
                return code.Length == 8 ? EnumCode.EAN8 : EnumCode.EAN13;
            }
            if (code.Length > 0 && Regex.IsMatch(code, @"^[0-9A-Z\-\. \$/\+%]+$"))
            {
                return EnumCode.Code39;
            }
            return EnumCode.Code128;
        }

        /// <summary>
        /// EAN校验位:从右起(不含校验位)奇数位乘3、偶数位乘1求和,补足10的倍数
        /// </summary>
        private static bool IsEanCheck(string code)
        {
            int sum = 0;
            for (int i = code.Length - 2, w = 3; i >= 0; i--, w = 4 - w)
            {
                sum += (code[i] - '0') * w;
            }
            return (10 - sum % 10) % 10 == code[code.Length - 1] - '0';
        }

        /// <summary>
        /// 毫米换算为打印机点数(pixels为每英寸点数)
        /// </summary>
        public static decimal mmToPixels(int pixels, decimal mm)
        {
            return mm * pixels / 25.4m;
        }

        /// <summary>
        /// 按打印机类型字符串(如"TSC_B_2404")取打印机类型:以哪个类型名开头即为哪类,
        /// 空或不认识的按TSC
        /// </summary>
        public static PrintType GetPrintType(this string printDivType)
        {
            printDivType = printDivType ?? string.Empty;
            PrintType ret = PrintType.TSC;
            foreach (PrintType type in Enum.GetValues(typeof(PrintType)))
            {
                if (printDivType.StartsWith(type.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    ret = type;
                }
            }
            return ret;
        }

        /// <summary>
        /// 打印机分辨率(每英寸点数):支持的各类标签打印机都按200点计(模板换算的默认值)
        /// </summary>
        public static int GetPixels(string printDivType)
        {
            return 200;
        }
    }
}
