/*
 * Keeps login-time settings in one lazily created shared object. Because the constructor is
 * private, all code reads and writes the same instance through Instance, so a value set in one
 * place is seen everywhere for the life of the process. Every field is a string, including softid,
 * login_count and the dates, so callers must parse these themselves.
 */
using System.ComponentModel.DataAnnotations;



namespace MILELOR.Cloud.POS.Model
{
    public class PreSysPara
    {
        private static PreSysPara instance = null; 
        public static PreSysPara Instance 
        {
            get
            {
                if (instance == null)
                {
                    instance = new PreSysPara();
                }
                return instance;
            }
        }

        /// <summary>
        /// Private, so Instance is the only way to get an object. All fields stay null until
        /// something assigns them.
        /// </summary>
        private PreSysPara(){}

        // 登录
        public string receipt_title { get; set; }
        public string receipt_foot { get; set; }
        public string receipt_foot2 { get; set; }
        public string jh { get; set; }
        public string branch_jh { get; set; }
        public string login_count { get; set; }
        public string softid { get; set; }
        public string oper_id { get; set; }
        public string rapid_login_user_id { get; set; }
        public string ent_name { get; set; }
        public string branch_name { get; set; }
        public string free_ver { get; set; }
        public string stock_no { get; set; }
        public string expire_date { get; set; }
        
        public string login_time { get; set; }
        public string branch_no { get; set; }
        
        public string trade_prop { get; set; }
        
        public string vipTypeNoCache { get; set; }

    }
}
