/*
 * Decides whether an exercise plan window is open now for the current operator. The plan is cached
 * under one fixed key that holds neither softid nor operId, and a "false" string is cached when no
 * plan exists. After the first lookup the cached answer serves every later call until the cache
 * drops it. Any exception is logged and yields false.
 */
using System;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
namespace MILELOR.Cloud.POS.BLL
{
    public class BizSysExeplan
    {
        public static bool IsExercisePay()
        {
            bool isExe = false;
            sys_exeplan exeplan = null;
            DalSysExeplan dalSysExeplan = new DalSysExeplan();
            object exeplanCache = new object();
            try
            {
                exeplanCache = DataCache.GetCache("BizSysExeplan_IsExercisePay");
                // An empty or missing cache entry triggers a data-layer read; either outcome is
                // cached, so the database is queried at most once while the entry lives.
                if (exeplanCache == null || exeplanCache.Equals(null) || exeplanCache.Equals(""))
                {
                    exeplan = dalSysExeplan.GetModel(SysPara.softid, SysPara.operId);
                    if (exeplan == null)
                    {
                        DataCache.SetCache("BizSysExeplan_IsExercisePay", "false");
                        return  isExe = false;
                    }
                    else
                        DataCache.SetCache("BizSysExeplan_IsExercisePay", exeplan);

                }
                else
                {
                    // The "false" text marks a lookup that found no plan; any other cached object
                    // is cast straight to sys_exeplan.
                    if (exeplanCache.ToStringEx() == "false")
                        return isExe = false;
                    else
                        exeplan = (sys_exeplan)exeplanCache;
                }


                // The Days component of each date difference and the total seconds of each time
                // difference are compared.
                TimeSpan spanStartDay = (TimeSpan)(exeplan.start_date - DateTime.Now);
               TimeSpan spanEndDay = (TimeSpan)(exeplan.end_date - DateTime.Now);
                // A time-of-day string such as "09:00" converts to today's date at that time, so
                // the time check compares against today only.
                DateTime startTime = Convert.ToDateTime(exeplan.start_time);
                DateTime endTime = Convert.ToDateTime(exeplan.end_time);
                TimeSpan spanStartTime = (TimeSpan)(startTime - DateTime.Now);
                TimeSpan spanEndTime = (TimeSpan)(endTime - DateTime.Now);

                // Example: start_time 09:00, end_time 18:00, now 12:00 gives spans of minus three
                // hours and plus six hours, so the time part passes. Because Days truncates toward
                // zero, a start_date up to a day ahead still counts as zero days and passes, and
                // so does an end_date up to a day behind.
                if (spanStartDay.Days <= 0&&spanStartTime.TotalSeconds <= 0&&spanEndDay.Days >= 0&&spanEndTime.TotalSeconds >= 0)
                {
                    isExe = true;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysExeplan), ex);
            }
            return isExe;
        }
    }
}
