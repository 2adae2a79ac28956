using System.Runtime.InteropServices;
using System.Text;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// Text-to-speech DLL BWWinTTSSDK.dll. Init and GetSysVoices return 1 on success.
    /// </summary>
    public static class BWWinTTSSDK
    {
        [DllImport("BWWinTTSSDK.dll", EntryPoint = "BWTTS_Init", CharSet = CharSet.Ansi)]
        public static extern int BWTTS_Init();

        [DllImport("BWWinTTSSDK.dll", EntryPoint = "BWTTS_Free", CharSet = CharSet.Ansi)]
        public static extern void BWTTS_Free();

        [DllImport("BWWinTTSSDK.dll", EntryPoint = "BWTTS_Speek")]
        public static extern void BWTTS_Speek(string aText, string aLang, int aRate, int aVolume, int aModel);

        [DllImport("BWWinTTSSDK.dll", EntryPoint = "BWTTS_GetSysVoices", CharSet = CharSet.Ansi)]
        public static extern int BWTTS_GetSysVoices(StringBuilder pVoices);

        /// <summary>
        /// Speaks the text in the voice chosen in the settings.
        /// </summary>
        public static void BWTTSSpeek(string aText)
        {
            BWTTS_Speek(aText, SysPara.Instance.setupOpSet.SysVoice, 0, 100, 0);
        }
    }
}
