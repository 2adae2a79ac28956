using System.Text;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// Keyboard state and key sending for the on-screen keyboards and the login box.
    /// </summary>
    public static class InputHelper
    {
        /// <summary>
        /// Whether caps lock is on.
        /// </summary>
        public static bool IsCapsLook()
        {
            return Control.IsKeyLocked(Keys.CapsLock);
        }

        /// <summary>
        /// Sends a key to the focused control: "BACK" is backspace, any other text is typed as it is.
        /// </summary>
        public static void KeyDown(string key)
        {
            if (key == "BACK")
            {
                SendKeys.SendWait("{BACKSPACE}");
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (char c in key ?? "")
            {
                if ("+^%~(){}[]".IndexOf(c) >= 0) sb.Append('{').Append(c).Append('}');
                else sb.Append(c);
            }
            SendKeys.SendWait(sb.ToString());
        }
    }
}
