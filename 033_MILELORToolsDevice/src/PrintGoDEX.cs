/*
 * Sends a label job to a GoDEX printer through PrintGoDEXDll. It opens the driver by printer name,
 * sends setup commands, then draws each label's text and barcode elements, ending one sheet and
 * starting the next whenever a row fills. At the end it sends E to print and closes the port, on
 * both the success and exception paths. Barcode type strings come from GetStrCodeType, which maps
 * the type DeCommon reports for the code text. The outcome is returned in a Result that starts as
 * a failure.
 */
using MILELOR.Tools.Model;
using MILELOR.Utility;
using System;

namespace MILELOR.Tools.Device
{
    public class PrintGoDEX
    {
        public static Result Print(PrintObj pobj)
        {
            // rlt stays a failure unless a non-null, non-empty label list is fully sent, which
            // sets bResult true.
            Result rlt = new Result();
            rlt.bResult = false;
            rlt.errMsg = "打印标签失败";
            // pTotalNum is the 1-based position of the current label, and it drives the
            // sheet-break check below.
            int pTotalNum = 1;
            string strCodeType = string.Empty;
            try
            {
                // If OpenDriver fails, the method returns at once without sending closeport.
                bool b = PrintGoDEXDll.OpenDriver(pobj.PrintName);
                if (!b)
                {
                    rlt.errMsg = "无法连接到打印机";
                    return rlt;
                }
                // Setup commands go out before ^L opens the first sheet, and every ^L is later
                // closed by an E.
                LabelSetup(pobj);//参数设置
                PrintGoDEXDll.sendcommand("^L");
                if (pobj.ListPlabel != null && pobj.ListPlabel.Count > 0)
                {
                    int pageNum = 1;
                    foreach (PLabel pobject in pobj.ListPlabel)
                    {
                        #region 一行打印多个标签
                        if (pTotalNum <= pobj.ListPlabel.Count)
                        {
                            // A new sheet starts before the first label of each new row. Example
                            // with LableNum 3: at label 4, 3/3+1 = 2 > pageNum 1 and 3 % 3 = 0, so
                            // E closes the current sheet and ^L opens the next one. At label 3,
                            // 2/3+1 = 1 does not exceed pageNum. A LableNum of 0 throws here, and the
                            // catch reports it as a print error.
                            if (((pTotalNum - 1) / pobj.LableNum + 1) > pageNum)
                            {
                                if ((pTotalNum - 1) % pobj.LableNum == 0)
                                {
                                    pageNum = ((pTotalNum - 1) / pobj.LableNum + 1);
                                    PrintGoDEXDll.sendcommand("E");
                                    PrintGoDEXDll.sendcommand("^L");
                                }
                            }
                        }
                        #endregion
                        // Elements are drawn in list order, and objects that are neither PWinfont
                        // nor PBarCode are passed over.
                        foreach (object obj in pobject.ListPobj)
                        {
                            if (obj is PWinfont)
                            {
                                PWinfont p = (PWinfont)obj;
                                int iTextOut = PrintGoDEXDll.ecTextOut(p.X, p.Y, p.fontheight,
                                                                       p.szFaceName, p.content);


                            }
                            else if (obj is PBarCode)//条码
                            {
                                PBarCode pb = (PBarCode)obj;
                                // The printer type string is chosen separately for each barcode
                                // from its own code text.
                                strCodeType = GetStrCodeType(pb.code);
                                // Q2 and the default case use the same 1 and 3 bar widths, so the
                                // "A3" string gets these too. B uses 2 and 6, and E goes through
                                // Bar_S, which takes no height or width arguments.
                                switch (strCodeType)
                                {
                                    case "Q2":
                                        PrintGoDEXDll.Bar(strCodeType, pb.X, pb.Y, 1, 3, pb.height, 0, 1, pb.code);
                                        break;
                                    case "E":
                                        PrintGoDEXDll.Bar_S(strCodeType, pb.X, pb.Y, pb.code);
                                        break;
                                    case "B":
                                        PrintGoDEXDll.Bar(strCodeType, pb.X, pb.Y, 2, 6, pb.height, 0, 1, pb.code);
                                        break;
                                    default:
                                        PrintGoDEXDll.Bar(strCodeType, pb.X, pb.Y, 1, 3, pb.height, 0, 1, pb.code);
                                        break;

                                }
                            }
                        }
                        pTotalNum++;

                    }
                    // Success here means every command was sent, not that the printer confirmed
                    // the output.
                    rlt.bResult = true;
                    rlt.errMsg = "成功发送";
                }
                else
                {
                    // A null or empty label list reports the connection message, yet E and
                    // closeport below are still sent.
                    rlt.errMsg = "无法连接到打印机";
                }
                // This final E prints the last open sheet, including the only sheet when no row
                // break occurred.
                PrintGoDEXDll.sendcommand("E");//打印命令,打印多条标签只击打一次
                PrintGoDEXDll.closeport();//关闭端口连接                
            }
            catch (Exception ex_)
            {
                // Any exception from a DLL call or from the row arithmetic is logged here. The
                // port is then closed with its own errors swallowed, so a Result is always
                // returned.
                Log.WriteLog(typeof(PrintGoDEX), ex_);
                rlt.errMsg = "打印标签错误";
                try
                {
                    PrintGoDEXDll.closeport();//关闭端口连接
                }
                catch (Exception)
                {
                }
            }
            return rlt;
        }


        #region 参数设置
        private static void LabelSetup(PrintObj pobj)
        {
            // Height, width and darkness values are concatenated directly into the command text.
            // For example, a pageHeight of 30 gives "^Q30,2".
            int iLable = PrintGoDEXDll.sendcommand("^Q" + pobj.pageHeight + ",2");
            int pageWidth = PrintGoDEXDll.sendcommand("^W" + pobj.PageWidth); //label width
            int iDarkness = PrintGoDEXDll.sendcommand("^H" + pobj.iDarkness);
            int iMedia = PrintGoDEXDll.sendcommand("^S3");
            int iXmove = PrintGoDEXDll.sendcommand("^P1");
            int iDoubleCp = PrintGoDEXDll.sendcommand("^C1");
        }
        #endregion

        #region 条码类型 Q2、E、B  转换
        public static string GetStrCodeType(string code)
        {
            // A4 and any type not listed below keep the "Q2" default; A3 maps to "A3", A2 to "E"
            // and A1 to "B". For example, a code that DeCommon reports as A2 is drawn by Print
            // through Bar_S.
            string strCodeType = "Q2";
            EnumCode barcodeType = DeCommon.GetBarcodeType(code);
            if (barcodeType == EnumCode.A4)
            {
                strCodeType = "Q2";
            }
            else if (barcodeType == EnumCode.A3)
            {
                strCodeType = "A3";
            }
            else if (barcodeType == EnumCode.A2)
            {
                strCodeType = "E";
            }
            else if (barcodeType == EnumCode.A1)
            {
                strCodeType = "B";
            }
            return strCodeType;
        }
        #endregion
    }

}
