/*
 * Supplies shared helpers for a queue-number terminal. They pick the next waiting entry to call,
 * draw QR codes, build and print waiting slips, speak queued numbers through a native
 * text-to-speech library, and send text-message reminders. Static lists filled in the static
 * constructor hold images and colours. The public list acts as a queue that callers fill and
 * VoiceAnnouncements drains in its own polling loop. Reminders run from the list overload of
 * SendMessages to the phone overload, which signs and posts the request; the sent flag is then
 * written back through a local data manager.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.RowNumber;
using MILELOR.Food.POS.Device;
using MILELOR.Food.RowNumber.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using ThoughtWorks.QRCode.Codec;
using MILELOR.Food.RowNumber.BLL;
using System.Windows.Forms;
using MILELOR.Utility;
using Newtonsoft.Json.Linq;
using MILELOR.SrvProxy;

namespace MILELOR.Food.RowNumber
{
    public static class SetUp
    {
        /// <summary>
        /// Native entry point that must run before the other BWTTS calls. VoiceAnnouncements pairs
        /// it with BWTTS_Free in its finally block, but only once this call has returned.
        /// </summary>
        [DllImport("BWWinTTSSDK.dll", EntryPoint = "BWTTS_Init", CharSet = CharSet.Ansi)]
        public static extern void BWTTS_Init();

        [DllImport("BWWinTTSSDK.dll", EntryPoint = "BWTTS_Free", CharSet = CharSet.Ansi)]
        public static extern void BWTTS_Free();

        /// <summary>
        /// No CharSet is given, so the strings are marshaled with the default ANSI setting, the
        /// same as the other imports.
        /// </summary>
        [DllImport("BWWinTTSSDK.dll", EntryPoint = "BWTTS_Speek")]
        public static extern void BWTTS_Speek(string aText, string aLang, int aRate, int aVolume, int aModel);

        /// <summary>
        /// The native side writes the installed voice names into the StringBuilder buffer, which
        /// the caller sizes.
        /// </summary>
        [DllImport("BWWinTTSSDK.dll", EntryPoint = "BWTTS_GetSysVoices", CharSet = CharSet.Ansi)]
        public static extern void BWTTS_GetSysVoices(StringBuilder pVoices);

        /// <summary>
        /// Runs once, before the class is first used. ImgList gets eleven bitmaps and PointList ten
        /// colours, so an index shared between them lines up only for 0 to 9.
        /// </summary>
        static SetUp()
        {
            ImgList.Add(Resources._109_216_161);
            ImgList.Add(Resources._120_147_250);
            ImgList.Add(Resources._135_109_216);
            ImgList.Add(Resources._219_127_236);
            ImgList.Add(Resources._225_65_87);
            ImgList.Add(Resources._252_168_66);
            ImgList.Add(Resources._253_111_67);
            ImgList.Add(Resources._70_193_214);
            ImgList.Add(Resources._86_192_252);
            ImgList.Add(Resources._89_208_28);
            ImgList.Add(Resources.所有背景);


            PointList.Add(Color.FromArgb(109, 216, 161));
            PointList.Add(Color.FromArgb(120, 147, 250));
            PointList.Add(Color.FromArgb(135, 109, 216));
            PointList.Add(Color.FromArgb(219, 127, 236));
            PointList.Add(Color.FromArgb(225, 65, 87));
            PointList.Add(Color.FromArgb(252, 168, 66));
            PointList.Add(Color.FromArgb(253, 111, 67));
            PointList.Add(Color.FromArgb(70, 193, 214));
            PointList.Add(Color.FromArgb(86, 192, 252));
            PointList.Add(Color.FromArgb(89, 208, 28));

        }

        //参数值
        public static bool PrintFormat = false;
        //播报次数
        public static int PhoneticNumber = 2;
        //是否发送短信
        public static bool SendTextMessages = false;

        public static List<Bitmap> ImgList = new List<Bitmap>();

        public static List<Color> PointList = new List<Color>();

        /// <summary>
        /// Text waiting to be spoken. Callers add to it and VoiceAnnouncements removes each item
        /// after speaking it; both sides lock on the list itself.
        /// </summary>
        public static List<string> list = new List<string>();

        /// <summary>
        /// Used only to write the is_phone flag back after a reminder is sent.
        /// </summary>
        private static SortData_Local_Manager SortDataMan = new SortData_Local_Manager();

        /// <summary>
        /// Depth-first search for the focused control. It descends only into PanelEx children,
        /// returns the first focused non-PanelEx control it finds, and gives null when none is
        /// focused. A focused PanelEx is never returned itself, and other containers are checked
        /// only for their own focus, not their children.
        /// </summary>
        public static Control GetActivity(Control.ControlCollection control)
        {
            foreach (Control con in control)
            {
                if (con is PanelEx)
                {
                    Control resCon = GetActivity(con.Controls);
                    if (resCon != null)
                    {
                        return resCon;
                    }
                }
                else if (con.Focused)
                {
                    return con;
                }
            }
            return null;
        }
        /// <summary>
        /// 排号机的规则
        /// </summary>
        /// <param name="SortDataList">等位数据</param>
        /// <param name="SortclsList">等位类型</param>
        /// <param name="sortdata">当前排到的号码</param>
        /// <param name="sortcls">打印的新号码类型</param>
        /// <returns></returns>
        public static pos_sortdata_local SorRule(List<pos_sortdata_local> SortDataList, List<pos_sortcls> SortclsList, pos_sortdata_local sortdata, out pos_sortcls sortcls)
        {
            //返回值
            pos_sortdata_local res = null;
            //类型
            sortcls = null;
            //是否有未叫号的数据  有则赋值 无则下次再查
            if (SortDataList != null && SortclsList != null)
            {
                // Scans in list order, so the earliest waiting entry that fits a class wins. For
                // each entry, classes are tried in SortclsList order, and the first range that
                // holds man_nums is returned in sortcls.
                for (int i = 0; i < SortDataList.Count; i++)
                {
                    //判断当前数据 是否与刚刚叫过的数据相同 如果相同 则跳过
                    if (sortdata != null)
                    {
                        // Skips only the entry just called; a null sortdata means nothing is
                        // skipped.
                        if (sortdata.rownum_no == SortDataList[i].rownum_no)
                        {
                            continue;
                        }
                    }
                    //判断该数据的人数是否在打印类型的范围之内
                    for (int x = 0; x < SortclsList.Count; x++)
                    {
                        // Both bounds are inclusive. Example: classes spanning 1 to 2 and 3 to 4
                        // people, and an entry for 3 people, give the second class. If nothing
                        // fits, res stays null and sortcls stays null.
                        if (SortDataList[i].man_nums <= SortclsList[x].man_nums && SortDataList[i].man_nums >= SortclsList[x].Min_nums)
                        {
                            res = SortDataList[i];
                            sortcls = SortclsList[x];
                            return res;
                        }
                    }
                }
            }

            return res;
        }

        public static Bitmap QRCode(string CodeNumber, int Size)
        {
            // Byte mode encodes the string's bytes, and QRCodeScale sets how many pixels each
            // module takes, so a larger Size gives a larger bitmap. Error correction level M is
            // the medium level of the QR standard.
            QRCodeEncoder encoder = new QRCodeEncoder();
            encoder.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
            encoder.QRCodeScale = Size;
            encoder.QRCodeVersion = 0;
            encoder.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
            Bitmap image = encoder.Encode(CodeNumber);
            return image;
        }

        /// <summary>
        /// 大票打印
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Address"></param>
        /// <param name="Phone"></param>
        /// <param name="num"></param>
        /// <param name="No"></param>
        /// <param name="img"></param>
        /// <param name="str"></param>
        public static void StaPrinter(string Name, string Address, string Phone, int num, string No, Image img, string str)
        {
            // Builds the slip line by line: large centred lines for the name, title and number,
            // and plain lines for the rest. The address and the closing text are wrapped at 15
            // characters.
            string msg = string.Empty;
            List<PrintText> article = new List<PrintText>();
            article.Add(new PrintText() { text = Name, isCenter = true, isBig = true });
            article.Add(new PrintText() { text = "等位小票", isCenter = true, isBig = true });
            LiteralCalculation(article, "门店：" + Address, 15);
            article.Add(new PrintText() { text = "人数：" + num.ToString(), isCenter = false, isBig = false });
            article.Add(new PrintText() { text = "电话：" + Phone, isCenter = false, isBig = false });
            article.Add(new PrintText() { text = "时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), isCenter = false, isBig = false });
            article.Add(new PrintText() { text = "您的就餐号码是：", isCenter = false, isBig = false });
            article.Add(new PrintText() { text = No + "号", isCenter = true, isBig = true });
            LiteralCalculation(article, str, 15);
            bool res = Printer.Print(article, img, ref msg);
        }
        /// <summary>
        /// Splits str into chunks of num characters and appends each chunk as a plain line.
        /// Example: 35 characters at num 15 gives ceil(35/15)=3 lines of 15, 15 and 5; 30
        /// characters gives 2 lines of 15. A null list or a null or empty string adds nothing. A
        /// num of 0 makes the decimal division throw.
        /// </summary>
        private static void LiteralCalculation(List<PrintText> printLst, string str, int num)
        {
            if (printLst != null && !string.IsNullOrEmpty(str))
            {
                for (int i = 0; i < Math.Ceiling((decimal)str.Length / Convert.ToDecimal(num)); i++)
                {
                    // The last chunk takes whatever remains, which may be shorter than num.
                    if ((decimal)i + 1 == Math.Ceiling((decimal)str.Length / Convert.ToDecimal(num)))
                    {
                        printLst.Add(new PrintText() { text = str.Substring(i * num, str.Length - i * num), isCenter = false, isBig = false });
                    }
                    else
                    {
                        printLst.Add(new PrintText() { text = str.Substring(i * num, num), isCenter = false, isBig = false });
                    }
                }
            }
        }
        /// <summary>
        /// 小票打印
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="Address"></param>
        /// <param name="Phone"></param>
        /// <param name="num"></param>
        /// <param name="No"></param>
        /// <param name="img"></param>
        /// <param name="str"></param>
        public static void StaPrinters(string Name, string Address, string Phone, int num, string No, Image img, string str)
        {
            // Same layout as StaPrinter; only the wrap width of 22 characters differs.
            string msg = string.Empty;
            List<PrintText> article = new List<PrintText>();
            article.Add(new PrintText() { text = Name, isCenter = true, isBig = true });
            article.Add(new PrintText() { text = "等位小票", isCenter = true, isBig = true });
            LiteralCalculation(article, "门店：" + Address, 22);
            article.Add(new PrintText() { text = "人数：" + num.ToString(), isCenter = false, isBig = false });
            article.Add(new PrintText() { text = "电话：" + Phone, isCenter = false, isBig = false });
            article.Add(new PrintText() { text = "时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), isCenter = false, isBig = false });
            article.Add(new PrintText() { text = "您的就餐号码是：", isCenter = false, isBig = false });
            article.Add(new PrintText() { text = No + "号", isCenter = true, isBig = true });
            LiteralCalculation(article, str, 22);
            bool res = Printer.Print(article, img, ref msg);
        }

        /// <summary>
        /// 语音播报
        /// </summary>
        public static void VoiceAnnouncements()
        {
            // Blocks its calling thread for as long as it runs. After the voice check it polls
            // list every second and leaves the loop only through an exception.
            bool init = false;
            try
            {
                BWTTS_Init();
                // Set only after Init returns, so the finally block frees the library only if it
                // was started.
                init = true;
                string nameStr = string.Empty;
                StringBuilder pVoices = new StringBuilder(4096);
                BWTTS_GetSysVoices(pVoices);
                // Treats both line breaks and commas as separators between voice names, then looks
                // for one exact name.
                string[] vALL = pVoices.ToString().Replace("\r\n", ",").Split(',');
                for (int i = 0; i < vALL.Length; i++)
                {
                    if (vALL[i] == "VW Lily")
                    {
                        nameStr = vALL[i];
                        break;
                    }
                }

                // Without that voice nothing is spoken. The method shows a message and returns,
                // and finally still frees the library.
                if (string.IsNullOrEmpty(nameStr))
                {
                    MessageBoxEx.ShowNo("请先安装语音包，安装完成之后重启软件！");
                    return;
                }
                while (true)
                {
                    Thread.Sleep(1000);
                    if (list.Count > 0)
                    {
                        List<string> li;
                        // Works on a copy taken under the lock, so producers can keep adding to
                        // list while the slow speech calls run.
                        lock (list) li = new List<string>(list.ToArray());
                        for (int y = 0; y < li.Count; y++)
                        {
                            // Each item is spoken PhoneticNumber times. With 2 it is heard twice;
                            // with 0 or less it is not spoken but is still removed.
                            for (int x = 1; x <= PhoneticNumber; x++)
                            {
                                // Puts a comma after the third character, turning ABCDE into
                                // ABC,DE. A string shorter than three characters makes Insert
                                // throw, which ends the loop through the catch block.
                                var line = li[y].ToStringEx().Insert(3, ",");
                                // The chosen voice name is passed in the aLang argument.
                                BWTTS_Speek(line, nameStr, 0, 100, 1);
                            }
                            // Remove takes out only the first equal entry, so a text queued twice
                            // is spoken once for each copy.
                            lock (list) list.Remove(li[y]);
                        }
                        li = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the native calls, ends the announcement loop
                // for good after it is logged.
                Log.WriteLog(typeof(SetUp), ex);
            }
            finally
            {
                if (init) BWTTS_Free();
            }
        }

        /// <summary>
        /// 发送短信
        /// </summary>
        /// <param name="SortDataList">等位数据</param>
        /// <param name="SortclsList">等位类型</param>
        public static void SendMessages(List<pos_sortdata_local> SortDataList, List<pos_sortcls> SortclsList, string Name, string Address)
        {
            //短信信息
            string message = "尊敬的顾客您好，您在" + Name + "餐厅的排号已经快要到您了，请您及时前往等候，以免错过排队叫号。感谢您的光临，餐厅地址" + Address;

            // row and cls hold indexes already paired, so each class is matched to at most one
            // entry.
            List<int> row = new List<int>();
            List<int> cls = new List<int>();
            if (SortDataList != null && SortclsList != null)
            {
                for (int i = 0; i < SortDataList.Count; i++)
                {
                    if (row.Contains(i))
                    {
                        continue;
                    }
                    for (int x = 0; x < SortclsList.Count; x++)
                    {
                        if (cls.Contains(x))
                        {
                            continue;
                        }
                        // Unlike SorRule, this needs an exact match on man_nums, the class's upper
                        // bound, and ignores Min_nums.
                        if (SortDataList[i].man_nums == SortclsList[x].man_nums)
                        {
                            row.Add(i);
                            cls.Add(x);
                            // Only the fourth pairing leads to a reminder, which goes to that
                            // fourth entry. Example: take classes for 2, 4, 6 and 8 people and
                            // entries for 2, 2, 4, 6 and 8. The second entry for 2 finds no free
                            // class, so the entries for 4, 6 and 8 fill the pairs, and the entry
                            // for 8 is the one checked.
                            if (row.Count == 4)
                            {

                                // A value of "0" means no reminder has been sent yet. With any
                                // other value the method stops without texting anyone else.
                                if (SortDataList[row[3]].is_phone == "0")
                                {
                                    if (SendMessages(SortDataList[row[3]].cust_tel, message))
                                    {
                                        pos_sortdata_local data = new pos_sortdata_local()
                                        {
                                            rownum_no = SortDataList[row[3]].rownum_no,
                                            sortcls_no = SortDataList[row[3]].sortcls_no,
                                            is_phone = "1"
                                        };
                                        // Writes is_phone "1" for this entry's rownum_no and
                                        // sortcls_no. Once that value is read back, the check
                                        // above returns without sending again.
                                        SortDataMan.SortData_Local_Update(data);
                                        return;
                                    }
                                }
                                else
                                {
                                    return;
                                }
                            }
                            // After a pairing the class loop stops and the next entry is tried. If
                            // a send fails, the scan also carries on this way, but row is then
                            // past four, so no later pairing sends.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 发短信
        /// </summary>
        /// <param name="Phone">电话</param>
        /// <param name="content">内容</param>
        /// <returns></returns>
        public static bool SendMessages(string Phone, string content)
        {
            // Signs and posts one message request and returns the server's success flag. A failure
            // is logged with the returned error text.
            BizResult result = new BizResult();
            SendMessagesModel para = new SendMessagesModel();
            para.bizType = BizType.BT_SendTextMessages;
            para.appid = "YOUR_APP_ID";
            // appkey is sent as the upper-case MD5 of the key. The sign is the upper-case MD5 of:
            // Base64 of "sms_task", then "MILELOR", appid, today's date as yyyyMMdd, appkey and
            // the suffix. Because the date is part of the sign, it changes every day.
            para.appkey = HashEncode.GetMD5("YOUR_APP_KEY").ToUpper();
            string sign = "";
            string tmpstr = "sms_task";
            tmpstr = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(tmpstr));
            tmpstr += "MILELOR" + para.appid + DateTime.Now.ToString("yyyyMMdd") + para.appkey + "YOUR_SIGN_SUFFIX";
            sign = HashEncode.GetMD5(tmpstr).ToUpper();
            para.sign = sign;
            // The payload holds one sms_insert record. msg_uid is a fresh GUID with its dashes
            // removed, 32 hex characters, so each call makes a distinct message.
            JObject json = new JObject(
                        new JProperty("oper_id", SysParam.operId),
                        new JProperty("sms_insert", new JArray(
                            new JObject(
                                    new JProperty("msg_uid", Guid.NewGuid().ToString().Replace("-","")),
                                    new JProperty("softid",  SysParam.softId),
                                    new JProperty("branch_no", SysParam.BranchNo),
                                    new JProperty("content",content),
                                    new JProperty("source","01"),
                                    new JProperty("level","3"),
                                    new JProperty("on_time", (object)null),
                                    new JProperty("on_time_type","1"),
                                    new JProperty("is_re_send","1"),
                                    new JProperty("re_send_times","0"),
                                    new JProperty("tel_no", Phone),
                                    new JProperty("rev_no", (object)null)
                                    )
                                )));
            para.send_tent = json.ToStringEx();
            result = AliSrvProxy.WebRequest(pubQueryModel.UploadSendTextMessages, para);
            if (!result.bResult)
            {
                Log.WriteLog(typeof(SetUp), "发送短信失败：" + result.errMsg);
            }
            return result.bResult;
        }
    }
}
