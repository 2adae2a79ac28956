/*
 * Provides a WebClient whose requests use a configurable timeout in milliseconds, 60000 by
 * default. GetWebRequest applies it to every request the base class creates.
 */
using MILELOR.Tools.BLL;
using System;
using System.Net;

namespace System.Net
{
    public class BWWebClient : WebClient
    {
        public int Timeout { get; set; } = 60000;

        public BWWebClient() : base() { }
        public BWWebClient(int timeout) : this()
        {
            Timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = Timeout;
            return request;
        }
    }
}
