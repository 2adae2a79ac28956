/*
 * Exception type that carries only a message and adds nothing beyond the base Exception.
 */
using System;
using System.Security.Cryptography;
using System.Web;

namespace MILELOR.Cloud.POS.Pay.Wx
{
    /// <summary>
    /// 微信支付异常
    /// </summary>
    public class WxPayException : Exception
    {
        public WxPayException(string msg) : base(msg) { }
    }
}
