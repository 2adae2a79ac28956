/*
 * An exception that carries a MessageCode and an IsWrite flag besides its message; the
 * constructors differ only in which code and flag they store.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class CustomErrorException : Exception
    {
        public string MessageCode;

        public override string Message => base.Message;

        public bool IsWrite = false;

        public CustomErrorException(string msg, string code, bool IsWrite = false) : base(msg)
        {
            this.MessageCode = code;
            this.IsWrite = IsWrite;
        }

        public CustomErrorException(string msg, bool IsWrite) : base(msg)
        {
            this.MessageCode = "0000";
            this.IsWrite = IsWrite;
        }

        /// <summary>
        /// Given only a message, MessageCode becomes "9999" and IsWrite keeps its field default,
        /// false.
        /// </summary>
        public CustomErrorException(string msg) : base(msg)
        {
            this.MessageCode = "9999";
        }
    }
}
