using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Same envelope as SysSingleBizResult but with a list payload.
    /// </summary>
    public class SysBizResult<T> where T : class, new() 
    {
        /// <summary>
        /// 返回信息
        /// </summary>
        public string resp_mag { get; set; }
        /// <summary>
        /// 返回0000成功 ，9999失败
        /// </summary>
        public string resp_code { get; set; }
        /// <summary>
        /// May be null or empty; callers should check before iterating.
        /// </summary>
        public List<T> data { get; set; }

    }
    /// <summary>
    /// Non-generic form whose payload is raw text rather than a typed object.
    /// </summary>
    public class SysBizResult 
    {
        /// <summary>
        /// 返回信息
        /// </summary>
        public string resp_mag { get; set; }
        /// <summary>
        /// 返回0000成功 ，9999失败
        /// </summary>
        public string resp_code { get; set; }



        public string data { get; set; }

        /// <summary>
        /// Text field returned beside the payload.
        /// </summary>
        public string cost { get; set; }

    }
}
