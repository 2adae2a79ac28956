/*
 * Writes timestamped status lines into a RichTextBox, blue for success and red for failure, from
 * any thread. The list overload turns each ShowMsgInfo into a success flag (IState above zero) and
 * its own date, then passes it to the single-message overload. That overload hands off to
 * InvokeSetText, which builds the line and queues the append on the control's UI thread with
 * BeginInvoke. A static lock serialises the formatting and queueing, and exceptions are logged
 * rather than thrown.
 */
using MILELOR.Food.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using MILELOR.Utility;

namespace MILELOR.Food.Transfer.BLL
{
    public class AppUtils
    {
        /// <summary>
        /// Shared by all callers; it guards only the formatting and the BeginInvoke call, not the
        /// later append on the UI thread.
        /// </summary>
        static object objText = new object();
        public static void Append(List<ShowMsgInfo> msgInfos, RichTextBox tabControl)
        {
            bool state = false;
            if (null != msgInfos)
            {
                foreach (ShowMsgInfo info in msgInfos)
                {
                    // An IState of 0 or below is shown as an error line in red.
                    state = info.IState > 0;
                    Append(state, info.MsgStr, tabControl, info.OperDate);
                }
            }
        }

        public static void Append(bool iState, string text, RichTextBox richTextBox, string dateTime = "")
        {
            InvokeSetText(iState, richTextBox, dateTime, text);
        }

        private static void InvokeSetText(bool iState, RichTextBox textBox, string dateTime, string text)
        {
            try
            {
                lock (objText)
                {
                    if (string.IsNullOrEmpty(text))
                    {
                        return;
                    }

                    if (string.IsNullOrEmpty(dateTime))
                    {
                        dateTime = MILELOR.Utility.Utils.DateFormart(DateTime.Now, "yyyy-mm-dd hh:mm:ss");
                    }

                    // Example: dateTime "10:05" and text " ok " give "[10:05] ok " followed by
                    // CRLF.
                    string strText = string.Format("[{0}] {1} \r\n", dateTime, text.Trim());

                    // BeginInvoke returns at once, so the caller does not wait for the append; if
                    // the control has no handle yet, the exception is logged by the catch below.
                    textBox.BeginInvoke(new System.Threading.ThreadStart(() =>
                    {
                        if (!iState)
                        {
                            // The colour is set before AppendText so the new text takes it; moving
                            // SelectionStart to the end afterwards keeps the caret, and the view,
                            // on the newest line.
                            textBox.SelectionColor = Color.Red;
                            textBox.AppendText(strText);
                            textBox.SelectionStart = textBox.Text.Length;
                            textBox.SelectionLength = 0;
                            textBox.Focus();
                        }
                        else
                        {
                            textBox.SelectionColor = Color.Blue;
                            textBox.AppendText(strText);
                            textBox.SelectionStart = textBox.Text.Length;
                            textBox.SelectionLength = 0;
                            textBox.Focus();
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(AppUtils), ex);
            }
        }

    }
}
