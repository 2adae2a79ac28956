/*
 * Base for the data-access classes: Manager hands out a new ManagerBase on every read, and Dispose
 * forces a full garbage collection and waits for pending finalizers.
 */
using System;
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
namespace MILELOR.Food.DAL
{
    public class BaseCommon : IDisposable
    {
        protected IManagerBase Manager
        {
            get
            {
                return new ManagerBase();
            }
        }

        public void Dispose()
        {
            Log.WriteDebug("正在BaseCommon回收资源");
            global::System.GC.Collect();
            //从终结队列 运行终结器
            global::System.GC.WaitForPendingFinalizers();
        }
    }
}
