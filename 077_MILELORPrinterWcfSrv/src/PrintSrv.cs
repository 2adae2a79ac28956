/*
 * Implements the print contract. The path segment is split into a length, a hash and a key. The
 * body stream is read up to that length and decoded as UTF-8, and "json=" is removed from the
 * text. The text is then passed with the hash and key to BizPosInfo.UpdataInfo, and its reply is
 * returned. Any exception in the three-argument overload comes back as its message text; GetState
 * returns a fixed string.
 */
using System;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Text;
using System.Security;
using MILELOR.Printer.BLL;
using MILELOR.Printer.Model;
using System.ServiceModel.Activation;

namespace MILELOR.Printer.WcfSrv
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class PrintSrv : IPrintSrv
    {
        /// <summary>
        /// The path's one segment "length&amp;md5&amp;key" (Mono's UriTemplate can't split a segment into several
        /// variables), handed on split.
        /// </summary>
        public string Printer(string args, Stream getStream)
        {
            string[] a = args.Split('&');
            return Printer(a[0], a[1], a[2], getStream);
        }

        public string Printer(string strLength,string md5,string key,Stream getStream)
        {
            string str = string.Empty;
            try
            {
                int count = Convert.ToInt32(strLength);
                if (count < 0)
                {
                    throw new ArgumentOutOfRangeException("strLength");
                }
                string s1;
                // The buffer is capped at 8192 bytes, so a large declared length is read in
                // chunks; a count of 0 gives an empty buffer and skips the loop.
                byte[] buffer = new byte[Math.Min(count, 8192)];
                using (MemoryStream ms = new MemoryStream())
                {
                    int total = 0;
                    while (total < count)
                    {
                        int read = getStream.Read(buffer, 0, Math.Min(buffer.Length, count - total));
                        // If the stream ends before count bytes, the bytes that did arrive are
                        // still decoded.
                        if (read <= 0)
                        {
                            break;
                        }
                        ms.Write(buffer, 0, read);
                        total += read;
                    }
                    // GetBuffer can be longer than the data written, so only ms.Length bytes are
                    // decoded.
                    s1 = System.Text.Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Length);
                }
    
                if (s1.IndexOf("json=") != -1)
                {
                    s1 = s1.Replace("json=", "");
                }
                RequestParam req = new RequestParam();
                req.Json = s1;
                req.Md5 = md5;
                req.key = key;
                str = BizPosInfo.UpdataInfo(req);
                return str;
            }
            catch (Exception e)
            {
                str = e.Message;
            }
            return str;

        }

        public string GetState()
        {
            return "ok";
        }
    }
}
