/*
 * Speaks queued text aloud through a native text-to-speech library. VoiceAnnouncements starts the
 * engine and looks for the voice "VW Lily" in the system voice list. It then loops forever, taking
 * a copy of the shared static list, speaking each entry PhoneticNumber times and removing it. Once
 * a voice is found the method does not return, so it holds its calling thread. The engine is freed
 * only when an exception ends the loop or no voice is found.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using MILELOR.Food.ControlEx;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Base
{
    public class SetUp
    {
        [DllImport("BWWinTTSSDK.dll")]
        public static extern void BWTTS_Init();

        [DllImport("BWWinTTSSDK.dll")]
        public static extern void BWTTS_Free();

        [DllImport("BWWinTTSSDK.dll")]
        public static extern void BWTTS_Speek(string aText, string aLang, int aRate, int aVolume, int aModel);

        [DllImport("BWWinTTSSDK.dll")]
        public static extern void BWTTS_GetSysVoices(StringBuilder pVoices);

        /// <summary>
        /// How many times each queued entry is spoken.
        /// </summary>
        public static int PhoneticNumber = 2;
        /// <summary>
        /// Texts waiting to be spoken; each one is removed after it has been spoken.
        /// </summary>
        public static List<string> list = new List<string>();
        public static void VoiceAnnouncements()
        {
            // Set only after BWTTS_Init returns, so the finally block frees the engine only if it
            // was started.
            bool init = false;
            try
            {
                BWTTS_Init();
                init = true;
                string aLang = string.Empty;
                StringBuilder sb = new StringBuilder(4096);
                BWTTS_GetSysVoices(sb);
                string str = sb.ToString();
                // Voice names may be separated by CRLF or by commas, so CRLF is turned into commas
                // and one Split handles both.
                string[] Voices = str.Replace("\r\n", ",").Split(',');
                for (int i = 0; i < Voices.Length; i++)
                {
                    if (Voices[i] == "VW Lily")
                    {
                        aLang = Voices[i];
                        break;
                    }
                }
                if (string.IsNullOrEmpty(aLang))
                {
                    MessageBoxEx.ShowNo("请先安装语音包，安装完成之后重启软件！");
                    return;
                }


                while (true)
                {

                    if (list.Count > 0)
                    {
                        // The loop works on a copy because list.Remove changes the shared list
                        // while the entries are spoken.
                        List<string> listTemp = new List<string>(list.ToArray());
                        for (int j = 0; j < listTemp.Count; j++)
                        {
                            // With PhoneticNumber 2, each entry waits 2 s, then 0.8 s before each
                            // of its two readings: about 3.6 s of pauses plus speech time.
                            Thread.Sleep(2000);
                            for (int f = 1; f <= PhoneticNumber; f++)
                            {
                                Thread.Sleep(800);
                                // Inserting a comma after the third character puts a pause in the
                                // spoken text. Text shorter than three characters is spoken as is.
                                string aText = Utils.ToStringEx(listTemp[j]);
                                if (aText.Length >= 3)
                                    aText = aText.Insert(3, ",");
                                BWTTS_Speek(aText, aLang, 0, 100, 0);
                            }
                            // Remove deletes the first equal entry, so duplicates in the copy each
                            // remove one occurrence.
                            list.Remove(listTemp[j]);
                        }
                        listTemp = null;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(SetUp), ex);
            }
            finally
            {
                if (init) BWTTS_Free();
            }
        }

    }
}
