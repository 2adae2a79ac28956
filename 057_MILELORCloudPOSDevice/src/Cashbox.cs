/*
 * Opens the cash drawer through the path the settings point to. That path is the drawer's own port
 * or, when the drawer is attached to the printer, the printer's name. The lowercased name is
 * tested in this order: blank or none, a COM port, an LPT port, three vendor device names with
 * their own libraries, and then driver printing. The bool reports success, and errMsg carries the
 * message on the paths that set one.
 */
using System;


using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Net.Sockets;
using System.IO.Ports;
using MILELOR.Cloud.POS.Model;


using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 钱箱操作
    /// </summary>
    public class Cashbox
    {
        /// <summary>
        ///  打开钱箱
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool Open(ref string errMsg)
        {

            bool bResult = false;


            LptCom lptCom = new LptCom();

            string LptorCom=string.Empty;

            // With no money-box settings at all the method returns false and leaves errMsg
            // untouched.
            if (SysPara.Instance.setupMoneyBox != null)
            {
                //钱箱指令非空
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupMoneyBox.MoneyBoxCmd))
                {

                    errMsg = "钱箱指令为空！";
                    return false;
                }

                // The name is lowercased and trimmed here, so the comparisons below only match
                // lowercase text.
                if (SysPara.Instance.setupMoneyBox.IsConPrinter)
                    LptorCom = SysPara.Instance.setupPrintSet.PrinterName.ToLower().Trim();
                else
                    LptorCom = SysPara.Instance.setupMoneyBox.MoneyBoxPort.ToLower().Trim();

                // A blank port or one named none counts as success, and nothing is sent.
                if (string.IsNullOrWhiteSpace(LptorCom) || LptorCom == "none")
                {
                    bResult = true;
                }
                else if (LptorCom.IndexOf("com") >= 0)
                {
                    #region 如果是CYW-5890KM 打印机
                    // IndexOf matches com anywhere in the name, so this branch is taken ahead of
                    // every later test for any name that contains it. A printer of mold PT58KM is
                    // driven through YanKePrint rather than by sending the raw command.
                    if (SysPara.Instance.setupMoneyBox.IsConPrinter
                        && SysPara.Instance.setupPrintSet.PrinterMold == "PT58KM")
                    {
                        try
                        {

                            // The port number is what is left after removing com; for example,
                            // com3 gives 3.
                            int _PortNum = Utils.ToIntEx(LptorCom.Replace("com", ""));
                            YanKePrint.OpenDevice(_PortNum, 9600);


                            // YanKePrint reports success as 0. The return inside try still runs
                            // the finally, so the device is closed on both outcomes.
                            bResult = (YanKePrint.OpenCashBox() == 0) ? true : false; 

                            return bResult; 

                        }
                        catch (Exception ex)
                        {
                            // After an exception, control falls through to the last return with
                            // bResult still false.
                            errMsg = ex.Message;
                        }
                        finally
                        {
                            YanKePrint.CloseDevice();
                        }

                    }
                    #endregion
                    else
                    {
                        // The drawer command goes out on the chosen port, fixed at 9600 baud,
                        // 8 data bits, no parity, 1 stop bit.
                        SyncSerialPort syncSerialPort = new SyncSerialPort(LptorCom, 9600, Parity.None, 8, StopBits.One);
                        try
                        {
                            // MoneyBoxCmd is sent as the string itself, whereas the LPT branch
                            // parses it into character codes.
                            syncSerialPort.Open(false);
                            syncSerialPort.Send(SysPara.Instance.setupMoneyBox.MoneyBoxCmd);
                            return bResult = true;
                        }
                        catch (Exception ex)
                        {
                            errMsg = ex.Message;
                        }
                        finally
                        {
                            syncSerialPort.Close(false);
                        }
                    }
                }
                else if (LptorCom.IndexOf("lpt") >= 0)
                {

                    try
                    {
                        // If the port does not open, nothing is written and the method returns
                        // false without setting errMsg.
                        if (lptCom.Open(LptorCom))
                        {

                            string cash_ascii = string.Empty;
                            // For LPT the command is a comma-separated list of character codes,
                            // and each code becomes one char; for example, 65,66 becomes AB.
                            string[] cash_array = SysPara.Instance.setupMoneyBox.MoneyBoxCmd.Split(',');
                            foreach (string t in cash_array)
                            {
                                cash_ascii += Convert.ToChar(Utils.ToIntEx(t)).ToString();
                            }


                            lptCom.Write(cash_ascii);
                            bResult = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Here the exception itself is only logged, and the caller gets a fixed
                        // message instead of the exception text.
                        errMsg = "打开钱箱失败！";
                        Log.WriteLog(typeof(Cashbox), ex);
                        bResult = false;
                    }
                    finally
                    {
                        lptCom.Close();
                    }
                }
                else if (LptorCom == "托利多-(freshway-t)")
                {

                    // The vendor-named branches count the drawer as opened only when their library
                    // returns 240.
                    if (EBFreshWay.OpenCashDrawerEx() == 240)
                        bResult = true;

                }
                else if (LptorCom == "中科英泰-acs-s313")
                {
                    if (EBYingTai.OpenCashDrawerEx() == 240)
                        bResult = true;
                   
                }
                else if (LptorCom == "中科英泰-acs-s系列")
                {
                    if (EBYingTaiNew.OpenCashDrawerEx_stdcall() == 240)
                        bResult = true;
                    
                }
                else if (SysPara.Instance.setupPrintSet.PrintType == PrintMode.DrivePost)
                {
                    // Driver printing sends the command through Printer.cookprintcomm with the
                    // printer name and reports success without checking any result. If the drawer
                    // is not attached to the printer, this branch returns false.
                    if (SysPara.Instance.setupMoneyBox.IsConPrinter)
                    {
                        string strCmd = string.Empty;

                        strCmd = SysPara.Instance.setupMoneyBox.MoneyBoxCmd;
                                               Log.WriteDebug("开钱箱指令：" + strCmd);
                        Printer.cookprintcomm(LptorCom, strCmd);
                        Log.WriteDebug("钱箱打开完成1...");

                        bResult = true;
                    }
                }
                else if (LptorCom == "寺冈5800II")//只能支持232
                {
                    if (EBSiGangII.OpenCashDrawerEx() == 240)
                        bResult = true;

                }
            }
            return bResult;

        }




    }
}
