// A stand-in for the template print service bwWebDriveSrv (套打服务), outside software that is in no part of the
// suite: the label and bill screens post it a <bwWebDriveSrv> command and read boolReturn and message from its JSON
// answer. There is no template renderer here. A print or preview prints the command's title and records as plain
// text, one "CName: Value" line a field, on the CUPS printer that the command names (lp); a design answers with
// the template it was sent, unchanged.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using System.Xml;

namespace bwWebDriveSrv
{
    static class Program
    {
        /// <summary>
        /// Listens at http://127.0.0.1:SrvPort/ ([Option] of bwWebDriveSrv.INI beside it, 7097 without one), and
        /// ends at once when that port is taken.
        /// </summary>
        static int Main()
        {
            string port = "7097";
            string ini = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bwWebDriveSrv.INI");
            if (File.Exists(ini))
            {
                bool option = false;
                foreach (string line in File.ReadAllLines(ini).Select(l => l.Trim()))
                {
                    string[] pair = line.Split('=');
                    if (line.StartsWith("[")) option = line.Equals("[Option]", StringComparison.OrdinalIgnoreCase);
                    else if (option && pair.Length == 2 && pair[0].Trim().Equals("SrvPort", StringComparison.OrdinalIgnoreCase) && pair[1].Trim() != "")
                        port = pair[1].Trim();
                }
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            try
            {
                listener.Start();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("bwWebDriveSrv: port " + port + ": " + ex.Message);
                return 1;
            }
            while (true)
            {
                Answer(listener.GetContext());
            }
        }

        /// <summary>
        /// The form value WebCommand= or param= holds the command as "%" and the hex of each of its UTF-8 bytes.
        /// </summary>
        static void Answer(HttpListenerContext ctx)
        {
            bool ok = false;
            string message;
            try
            {
                string body;
                using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                string value = body.Split('&').Where(p => p.StartsWith("WebCommand=") || p.StartsWith("param=")).Select(p => p.Substring(p.IndexOf('=') + 1)).FirstOrDefault();
                if (value == null)
                    message = "no WebCommand or param value in the request";
                else
                    ok = Run(Encoding.UTF8.GetString(value.Split(new[] { '%' }, StringSplitOptions.RemoveEmptyEntries).Select(h => Convert.ToByte(h, 16)).ToArray()), out message);
            }
            catch (Exception ex)
            {
                message = "unreadable command: " + ex.Message;
            }
            byte[] answer = Encoding.UTF8.GetBytes(new JavaScriptSerializer().Serialize(new Dictionary<string, object> { { "boolReturn", ok }, { "message", message } }));
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(answer, 0, answer.Length);
            ctx.Response.Close();
        }

        /// <summary>
        /// Dataset PrintType 0 (print) and 1 (preview) print; 2 (design) gives back the CDATAText template as it came.
        /// </summary>
        static bool Run(string command, out string message)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(command);
            XmlElement dataset = doc.SelectSingleNode("/bwWebDriveSrv/WebCommand/CmmdInfo/CmmdTxt/Dataset") as XmlElement;
            if (dataset == null)
            {
                message = "unreadable command: no Dataset";
                return false;
            }
            string printType = dataset.GetAttribute("PrintType");
            if (printType == "2")
            {
                int start = command.IndexOf("<CDATAText>") + "<CDATAText>".Length;
                message = command.Substring(start, command.IndexOf("</CDATAText>") - start);
                return true;
            }
            if (printType != "0" && printType != "1")
            {
                message = "unreadable command: PrintType '" + printType + "' is no print, preview or design";
                return false;
            }
            StringBuilder text = new StringBuilder(dataset.GetAttribute("Title") + "\n");
            foreach (XmlElement table in dataset.ChildNodes.OfType<XmlElement>())
            {
                string[] names = table.SelectNodes("Fields/Field").Cast<XmlElement>().Select(f => f["CName"] == null ? "" : f["CName"].InnerText).ToArray();
                foreach (XmlElement record in table.SelectNodes("Records/Record"))
                {
                    XmlElement[] values = record.SelectNodes("Value").Cast<XmlElement>().ToArray();
                    for (int i = 0; i < values.Length; i++)
                        text.Append((i < names.Length ? names[i] : "") + ": " + values[i].InnerText + "\n");
                    text.Append("\n");
                }
            }
            return Print(dataset.GetAttribute("Printer"), text.ToString(), out message);
        }

        /// <summary>Prints text on the named CUPS printer (lp -d), in the system's text encoding; lp's own message says why it failed.</summary>
        static bool Print(string printer, string text, out string message)
        {
            ProcessStartInfo lp = new ProcessStartInfo("lp", "-d \"" + printer.Replace("\"", "") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process p = Process.Start(lp))
            {
                byte[] data = Encoding.Default.GetBytes(text);
                p.StandardInput.BaseStream.Write(data, 0, data.Length);
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                message = p.ExitCode == 0 ? output.Trim() : "printer '" + printer + "': " + error.Trim();
                return p.ExitCode == 0;
            }
        }
    }
}
