/*
 * Reads Redis settings from the application configuration. When "openredis" is 1, it builds a
 * LoadRedis from the company ID and branch number stored as system parameters, plus the configured
 * host and port. LoadInitRedis does this setup once per process, guarded by the IsLoadInitRedis
 * flag. InitRedis calls it and then, if Redis is on and StaticModel.IsLoadRedis is false, loads
 * the base data through the built instance. Both methods log exceptions instead of throwing them.
 */
using System;
using MILELOR.Food.DAL;
using MILELOR.Food.DAL.System;
using MILELOR.Food.Model.Static;
using MILELOR.Utility;
using System.Configuration;

namespace MILELOR.Food.Srv.BLL
{
    public static class LoadRedisHelper
    {
        private static LoadRedis Load;
        private static bool IsLoadInitRedis = false;

        /// <summary>
        /// 做所有产品ID和门店号的redis加载
        /// </summary>
        public static void LoadInitRedis()
        {
            // The flag is set only after a full pass or when Redis is off, so an exception
            // part-way through lets the next call try again.
            if (IsLoadInitRedis) return;//只加载一次

            try
            {
                DalSystem dalSystem = new DalSystem();
                StaticModel.isRedis = Utils.ToIntEx(ConfigurationManager.AppSettings["openredis"]) == 1;
                Log.WriteDebug(string.Format("LoadRedisHelper.Redis是否开启：{0}", StaticModel.isRedis));

                //redis没有开启，则不加载
                if (!StaticModel.isRedis)
                {
                    IsLoadInitRedis = true;
                    return;
                }

                string redisip = Utils.ToStringEx(ConfigurationManager.AppSettings["redisip"]);//获取redis的ip
                // A missing or blank redisip falls back to the local host address.
                if (string.IsNullOrEmpty(redisip) || redisip.Trim() == "")
                {
                    redisip = "127.0.0.1";
                }
                Log.WriteDebug("LoadRedisHelper.Redis的IP：" + redisip);

                string sRedisport = ConfigurationManager.AppSettings["redisport"];//获取redis端口
                int redisport = Utils.ToIntEx(sRedisport);
                // A missing setting, or one that ToIntEx turns into 0, falls back to 6379, the
                // standard Redis port.
                if (sRedisport == null || redisport == 0) redisport = 6379;
                Log.WriteDebug(string.Format("LoadRedisHelper.Redis的Port：{0}", redisport));

                if (StaticModel.isRedis)
                {
                    string cmpy_id = dalSystem.GetValue(0, "1006");
                    int iscmpy;
                    // A value that parses as an integer is used as it is; anything else is first
                    // passed through IOEDString.Out with a key. The branch number below follows
                    // the same rule.
                    if (!Int32.TryParse(cmpy_id, out iscmpy))
                    {
                        cmpy_id = IOEDString.Out(cmpy_id, "CMPY_KEY_PLACEHOLDER");
                    }
                    int redis_cmpyid = Utils.ToIntEx(cmpy_id);
                    Log.WriteDebug(string.Format("LoadRedisHelper.Redis中的企业ID：{0}", redis_cmpyid));

                    string branch_no = dalSystem.GetValue(0, "1015");//需要解密

                    int isbranch;
                    if (!Int32.TryParse(branch_no, out isbranch))
                    {
                        branch_no = IOEDString.Out(branch_no, "BRANCH_KEY_PLACEHOLDER");
                    }
                    Log.WriteDebug("LoadRedisHelper.Redis中的门店：" + branch_no);
                   
                        Load = new LoadRedis(redis_cmpyid, branch_no, redisip, redisport);
                }

                IsLoadInitRedis = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadRedisHelper), ex);
            }
        }

        public static void InitRedis()
        {
            try
            {
                Log.WriteDebug("获取Redis参数");
                LoadInitRedis();
                if (StaticModel.isRedis && !StaticModel.IsLoadRedis)
                {
                    Log.WriteDebug("Redis加载基础表");
                    // Load is still null if LoadInitRedis threw after setting isRedis but before
                    // building it; the exception this causes is caught below and logged.
                    Load.LoadData();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LoadRedisHelper), ex);
            }
        }
    }
}
