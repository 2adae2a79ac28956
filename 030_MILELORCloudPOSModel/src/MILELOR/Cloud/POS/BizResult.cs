using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 业务类返回结果类
    /// </summary>
    public class BizResult : IResult
    {
        /// <summary>
        /// The single-letter slots I, D, S and B carry a bare integer, decimal, string or flag
        /// result, so a caller reads the one that matches the operation it called.
        /// </summary>
        public int I { get; set; }
        public decimal D { get; set; }
        public string S { get; set; }
        public bool B { get; set; }
        /// <summary>
        /// Untyped payload; the caller must cast it to the type the operation returned, and a wrong
        /// cast fails only at run time.
        /// </summary>
        public object oResult { get; set; }

        /// <summary>
        /// 自定义错误消息编码
        /// </summary>
        public string sErrCode { get; set; }
        /// <summary>
        /// 自定义错误消息
        /// </summary>
        public string sErrMsg { get; set; }
    }

    /// <summary>
    /// 业务类返回结果类
    /// </summary>
    ///  <typeparam name="T"></typeparam>
    public class BizResultPlus<T> : BizResult where T : class, new()
    {
        /// <summary>
        /// Holds a one-record result, while Lst holds a result of many records; T must be a class
        /// with a parameterless constructor.
        /// </summary>
        public T Single { get; set; }

        public List<T> Lst { get; set; }
    }

    /// <summary>
    /// Despite the interface-style name this is a concrete base class, and its members are virtual
    /// so derived results can override them.
    /// </summary>
    public class IResult
    {
        /// <summary>
        /// 请求结果 true/false
        /// </summary>
        public virtual bool bResult { get; set; }
        /// <summary>
        /// 请求消息
        /// </summary>
        public virtual string errMsg { get; set; }
    }
}
