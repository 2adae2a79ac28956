using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// Tells whether the active input method is a Chinese one.
    /// </summary>
    public static class InputMethodChecker
    {
        public static bool IsChineseInputMethod()
        {
            InputLanguage lang = InputLanguage.CurrentInputLanguage;
            return lang != null && lang.Culture != null && lang.Culture.Name.StartsWith("zh");
        }
    }
}
