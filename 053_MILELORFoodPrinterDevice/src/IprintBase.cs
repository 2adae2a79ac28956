using MILELOR.Food.Model;
using MILELOR.Food.Model.PrintModel;

namespace MILELOR.Food.Printer.Device
{
    /// <summary>
    /// 打印机基础类
    /// </summary>
    public abstract class IprintBase
    {
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public abstract Result DoPrint(PrintObject item);
        /// <summary>
        /// network打开连接
        /// </summary>
        /// <param name="sIP"></param>
        /// <returns></returns>
        public abstract Result DoOpenConn(string sIP);
        /// <summary>
        /// network关闭连接
        /// </summary>
        /// <returns></returns>
        public abstract Result DoCloseConn();
    }
}
