using System;
using System.Runtime.InteropServices;
using MILELOR.Tools.Model;
using MILELOR.Utility;

namespace MILELOR.Tools.Device
{
    /// <summary>
    /// TSC标签打印机(驱动TSCLIB.dll)
    /// </summary>
    public class PrintTsc
    {
        #region TSCLIB.dll
        [DllImport("TSCLIB.dll", EntryPoint = "openport")]
        public static extern int openport(string printername);
        [DllImport("TSCLIB.dll", EntryPoint = "setup")]
        public static extern int setup(string width, string height, string speed, string density, string sensor, string vertical, string offset);
        [DllImport("TSCLIB.dll", EntryPoint = "clearbuffer")]
        public static extern int clearbuffer();
        [DllImport("TSCLIB.dll", EntryPoint = "windowsfont")]
        public static extern int windowsfont(int x, int y, int fontheight, int rotation, int fontstyle, int fontunderline, string szFaceName, string content);
        [DllImport("TSCLIB.dll", EntryPoint = "barcode")]
        public static extern int barcode(string x, string y, string type, string height, string readable, string rotation, string narrow, string wide, string code);
        [DllImport("TSCLIB.dll", EntryPoint = "printlabel")]
        public static extern int printlabel(string set, string copy);
        [DllImport("TSCLIB.dll", EntryPoint = "closeport")]
        public static extern int closeport();
        #endregion

        /// <summary>
        /// 打印:一行(LableNum个标签)为一张,每张清缓存、画文本和条码后打印
        /// </summary>
        public static Result Print(PrintObj pobj)
        {
            Result res = new Result() { bResult = false, errMsg = "打印标签失败" };
            try
            {
                openport(pobj.PrintName);
                Log.WritePrintLog(string.Format("openport({0});", pobj.PrintName));
                setup(Utils.ToStringEx(pobj.PageWidth), Utils.ToStringEx(pobj.pageHeight), "5", "10", "0", "2", "0");
                Log.WritePrintLog("setup(" + Utils.ToStringEx(pobj.PageWidth) + "," + Utils.ToStringEx(pobj.pageHeight) + ", '5', '10', '0', '2', '0');");
                if (pobj.ListPlabel != null && pobj.ListPlabel.Count > 0)
                {
                    int rowNum = pobj.LableNum > 0 ? pobj.LableNum : 1;
                    int index = 0;
                    clearbuffer();
                    foreach (PLabel plab in pobj.ListPlabel)
                    {
                        foreach (object poj in plab.ListPobj)
                        {
                            if (poj is PWinfont)
                            {
                                PWinfont p = (PWinfont)poj;
                                windowsfont(p.X, p.Y, p.fontheight, p.rotation, p.fontstyle, p.fontunderline, p.szFaceName, p.content);
                            }
                            else if (poj is PBarCode)
                            {
                                PBarCode p = (PBarCode)poj;
                                barcode(Utils.ToStringEx(p.X), Utils.ToStringEx(p.Y), GetStrCodeType(p.code), Utils.ToStringEx(p.height), "1", "0", "2", "2", p.code);
                            }
                        }
                        index++;
                        // 一行满或最后一个标签时打印这一张
                        if (index % rowNum == 0 || index == pobj.ListPlabel.Count)
                        {
                            printlabel("1", "1");
                            clearbuffer();
                        }
                    }
                    res.bResult = true;
                    res.errMsg = "成功发送";
                }
                closeport();
                Log.WritePrintLog("closeport();");
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(PrintTsc), exp);
                res.errMsg = "打印标签错误";
                try
                {
                    closeport();
                }
                catch (Exception)
                {
                }
            }
            return res;
        }

        /// <summary>
        /// TSC条码类型:EAN8、EAN13、39,其余128
        /// </summary>
        public static string GetStrCodeType(string code)
        {
            EnumCode barcodeType = DeCommon.GetBarcodeType(code);
            if (barcodeType == EnumCode.EAN8) return "EAN8";
            if (barcodeType == EnumCode.EAN13) return "EAN13";
            if (barcodeType == EnumCode.Code39) return "39";
            return "128";
        }
    }
}
