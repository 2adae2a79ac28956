/*
 * Extends WebClient with a request timeout in milliseconds, 60000 by default, applied to each
 * request it creates.
 */
using System;
using System.Net;

namespace System.Net
{
    public class BWWebClient : WebClient
    {
        public int Timeout { get; set; } = 60000;

        public BWWebClient()
        {

        }

        public BWWebClient(int timeout)
        {
            this.Timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest webRequest = base.GetWebRequest(address);
            // Timeout is read as each request is created, so a change applies from the next
            // request.
            webRequest.Timeout = Timeout;
            return webRequest;
        }

    }
}
