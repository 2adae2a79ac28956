/*
 * Runs a delegate on a task and waits at most the given number of seconds for it. A finished
 * task's result is returned; after a timeout, default(T) comes back instead.
 */
using System;
using System.Threading.Tasks;

namespace MILELOR.Utility
{
    /// <summary>
    /// 执行超时时间
    /// </summary>
    public class RunTimeout
    {
        /// <summary>
        /// 执行超时时间
        /// </summary>
        /// <typeparam name="T">执行方法的参数类型</typeparam>
        /// <param name="taskAction">执行的方法名</param>
        /// <param name="timeoutSeconds">超时时间(秒)</param>
        /// <returns>执行成功则返回方法的返回值，失败则返回默认值</returns>
        public static T RunTaskWithTimeout<T>(Func<T> taskAction, int timeoutSeconds)
        {
            try
            {
                var task = Task.Factory.StartNew(taskAction);
                // The wait cancels nothing: after a timeout the task keeps running and its later
                // result is dropped. A task that fails in time makes Wait throw an
                // AggregateException.
                task.Wait(new TimeSpan(0, 0, timeoutSeconds));
                if (task.IsCompleted)
                {
                    return task.Result;
                }
                return default(T);
            }
            catch (AggregateException ae)
            {
                throw ae;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
