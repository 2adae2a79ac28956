using System;
using System.IO.Ports;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 钱箱操作：按钱箱设置(PosConfig.PosInstance.MoneyBox)把钱箱指令发到串口或并口
    /// </summary>
    public class Cashbox
    {
        /// <summary>
        ///  打开钱箱
        /// </summary>
        public static bool Open(ref string errMsg)
        {
            bool bResult = false;
            SetupMoneyBox moneyBox = PosConfig.PosInstance.MoneyBox;
            if (moneyBox == null)
            {
                errMsg = "未设置钱箱！";
                return false;
            }
            //钱箱指令非空
            if (string.IsNullOrWhiteSpace(moneyBox.MoneyBoxCmd))
            {
                errMsg = "钱箱指令为空！";
                return false;
            }
            string LptorCom;
            if (moneyBox.IsConPrinter)
                LptorCom = Utils.ToStringEx(PosConfig.PosInstance.PrintSetup.PrinterName).ToLower().Trim();
            else
                LptorCom = Utils.ToStringEx(moneyBox.MoneyBoxPort).ToLower().Trim();

            if (string.IsNullOrWhiteSpace(LptorCom) || LptorCom == "none")
            {
                bResult = true;
            }
            else if (LptorCom.IndexOf("com") >= 0)
            {
                SyncSerialPort syncSerialPort = new SyncSerialPort(LptorCom, 9600, Parity.None, 8, StopBits.One);
                try
                {
                    syncSerialPort.Open();
                    syncSerialPort.Send(moneyBox.MoneyBoxCmd);
                    bResult = true;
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
            else if (LptorCom.IndexOf("lpt") >= 0)
            {
                LptCom lptCom = new LptCom();
                try
                {
                    if (lptCom.Open(LptorCom))
                    {
                        string cash_ascii = string.Empty;
                        foreach (string t in moneyBox.MoneyBoxCmd.Split(','))
                        {
                            cash_ascii += Convert.ToChar(Utils.ToIntEx(t)).ToString();
                        }
                        bResult = lptCom.Write(cash_ascii);
                    }
                    else
                    {
                        errMsg = "打开端口" + LptorCom + "失败！";
                    }
                }
                catch (Exception ex)
                {
                    errMsg = "打开钱箱失败！";
                    Log.WriteLog(typeof(Cashbox), ex);
                    bResult = false;
                }
                finally
                {
                    lptCom.Close();
                }
            }
            else
            {
                errMsg = "钱箱端口" + LptorCom + "不可用！";
            }
            return bResult;
        }
    }
}
