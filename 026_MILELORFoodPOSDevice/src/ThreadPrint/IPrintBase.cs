/*
 * Defines an abstract printer with print, open-connection and close-connection operations that
 * each return a Result, and a dispatcher that picks a concrete printer for every call. PrintCmd
 * builds a fresh printer object through GetInstance on each Print, OpenConn or CloseConn call, so
 * PrintCmd itself keeps no connection state between calls. Which printer is built depends on a
 * type code and, for network printing, on an exact model string.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.POS.Device.ThreadPrint;
namespace MILELOR.Food.POS.Device.ThreadPrint
{
  public  abstract class IprintBase
    {  
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public abstract Result DoPrint(PrintObject item);
        /// <summary>
        ///   建立连接
        /// </summary>
        /// <param name="sIP">网模客户端的IP</param>
        /// <returns></returns>
        public abstract Result DoOpenConn(string sIP);
        /// <summary>
        ///  关闭连接
        /// </summary>
        /// <returns></returns>
        public abstract Result DoCloseConn();
    }

  public class PrintCmd
  {
      /// <summary>
      /// 打印
      /// </summary>
      /// <param name="printType">打印类型</param>
      /// <param name="printModel">打印机型号</param>
      /// <param name="item">打印的信息</param>
      /// <returns></returns>
      public Result Print(string printType, string printModel, PrintObject item)
      {
          return GetInstance(printType, printModel).DoPrint(item);
      }

      /// <summary>
      /// 打开连接
      /// </summary>
      /// <param name="printType"></param>
      /// <param name="printModel"></param>
      /// <param name="sIP">IP端口</param>
      /// <returns></returns>
      public Result OpenConn(string printType, string printModel, string sIP)
      {
          return GetInstance(printType, printModel).DoOpenConn(sIP);
      }

      /// <summary>
      /// 关闭连接
      /// </summary>
      /// <param name="printType"></param>
      /// <param name="printModel"></param>
      /// <returns></returns>
      public Result CloseConn(string printType,string printModel)
      {
          return GetInstance(printType, printModel).DoCloseConn();
      }

      /// <summary>
      /// Maps the type code to a printer. "01" gives a DrivePrinter whatever the model. "02" gives
      /// one of two network printer classes, but only when the model string matches one of its two
      /// cases exactly, spacing included. "03", any other code and any other "02" model leave the
      /// result null.
      /// </summary>
      private IprintBase GetInstance(string printType,string printModel)
      {
          IprintBase ibase=null;

          switch (printType)
          {
              case "01":
                  ibase = new DrivePrinter();
                  break;
              case "02":                 
                  switch (printModel)
                  {
						  case "智百威 ZBW325-L":
                      ibase = new IpBWPrinter();
                      break;
						  case "北洋 BTP-M388":
                      ibase = new IpBYPrinter();
                      break;
                      default:
                      break;
                  }
                  break;
              case "03":               
                  break;
              default:
                  break;
          }
          return ibase;
      }
  }
}
