using System;
using MILELOR.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Tools.Device
{
    /// <summary>
    /// 标签打印:按打印机类型把PrintObj交给对应的打印机驱动类
    /// </summary>
    public class PrintBarCode
    {
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="printType">打印机类型</param>
        /// <param name="pobj">按模版构造的打印对象</param>
        /// <param name="isOldMinPrint">旧小票打印模式(本部分的驱动类都不分新旧模式)</param>
        public Result Print(PrintType printType, PrintObj pobj, bool isOldMinPrint)
        {
            Result ret = new Result() { bResult = false, errMsg = "打印标签失败" };
            try
            {
                switch (printType)
                {
                    case PrintType.GoDEX:
                        ret = PrintGoDEX.Print(pobj);
                        break;
                    case PrintType.BeiYang_A6T:
                        ret = PrintBeiYang_A6T.Print(pobj);
                        break;
                    case PrintType.BeiYang_L520:
                        ret = PrintBeiYang_L520.Print(pobj);
                        break;
                    default:
                        ret = PrintTsc.Print(pobj);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(PrintBarCode), ex);
                ret.errMsg = "打印标签错误," + ex.Message;
            }
            return ret;
        }
    }
}
