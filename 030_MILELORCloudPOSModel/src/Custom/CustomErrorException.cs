/*
 * Defines an exception that carries a message code and an IsWrite flag, with constructors that
 * fill the code when the caller gives none.
 */
using System;

namespace MILELOR.Cloud.POS.Model.Custom
{
    public class CustomErrorException : Exception
    {
        public string MessageCode = null;
        public bool IsWrite; 

        public CustomErrorException(String msg, string code, bool IsWrite = false) : base(msg)
        {
            this.MessageCode = code;
            this.IsWrite = IsWrite;
        }

        /// <summary>
        /// When only the flag is given, the code is fixed to "0000".
        /// </summary>
        public CustomErrorException(String msg,bool IsWrite) : base(msg)
        {
            this.MessageCode = "0000";
            this.IsWrite = IsWrite;
        }

        /// <summary>
        /// With just a message, the code becomes "9999" and IsWrite keeps its default of false.
        /// </summary>
        public CustomErrorException(String msg) : base(msg)
        {
            this.MessageCode = "9999";
           
        }
    }
}
