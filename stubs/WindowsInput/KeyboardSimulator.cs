// Stands in for the InputSimulator library (WindowsInput): sends key presses to the focused control through SendKeys.
using System.Text;
using System.Windows.Forms;
using WindowsInput.Native;

namespace WindowsInput
{
    public class KeyboardSimulator
    {
        public KeyboardSimulator KeyPress(VirtualKeyCode keyCode)
        {
            SendKeys.SendWait(ToSendKeys(keyCode));
            return this;
        }

        public KeyboardSimulator ModifiedKeyStroke(VirtualKeyCode modifierKeyCode, VirtualKeyCode keyCode)
        {
            string prefix = modifierKeyCode == VirtualKeyCode.SHIFT ? "+" : modifierKeyCode == VirtualKeyCode.CONTROL ? "^" : modifierKeyCode == VirtualKeyCode.MENU ? "%" : "";
            SendKeys.SendWait(prefix + "(" + ToSendKeys(keyCode) + ")");
            return this;
        }

        public KeyboardSimulator TextEntry(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text ?? "")
            {
                if ("+^%~(){}[]".IndexOf(c) >= 0) sb.Append('{').Append(c).Append('}');
                else sb.Append(c);
            }
            SendKeys.SendWait(sb.ToString());
            return this;
        }

        /// <summary>
        /// The SendKeys text for one key, typed without shift.
        /// </summary>
        public static string ToSendKeys(VirtualKeyCode keyCode)
        {
            int code = (int)keyCode;
            if (code >= (int)VirtualKeyCode.VK_0 && code <= (int)VirtualKeyCode.VK_9) return ((char)code).ToString();
            if (code >= (int)VirtualKeyCode.VK_A && code <= (int)VirtualKeyCode.VK_Z) return char.ToLowerInvariant((char)code).ToString();
            if (code >= (int)VirtualKeyCode.NUMPAD0 && code <= (int)VirtualKeyCode.NUMPAD9) return ((char)('0' + code - (int)VirtualKeyCode.NUMPAD0)).ToString();
            switch (keyCode)
            {
                case VirtualKeyCode.BACK: return "{BACKSPACE}";
                case VirtualKeyCode.TAB: return "{TAB}";
                case VirtualKeyCode.RETURN: return "{ENTER}";
                case VirtualKeyCode.ESCAPE: return "{ESC}";
                case VirtualKeyCode.SPACE: return " ";
                case VirtualKeyCode.DELETE: return "{DEL}";
                case VirtualKeyCode.DECIMAL: return ".";
                case VirtualKeyCode.MULTIPLY: return "{MULTIPLY}";
                case VirtualKeyCode.ADD: return "{ADD}";
                case VirtualKeyCode.SUBTRACT: return "{SUBTRACT}";
                case VirtualKeyCode.DIVIDE: return "{DIVIDE}";
                case VirtualKeyCode.OEM_1: return ";";
                case VirtualKeyCode.OEM_PLUS: return "=";
                case VirtualKeyCode.OEM_COMMA: return ",";
                case VirtualKeyCode.OEM_MINUS: return "-";
                case VirtualKeyCode.OEM_PERIOD: return ".";
                case VirtualKeyCode.OEM_2: return "/";
                case VirtualKeyCode.OEM_3: return "`";
                case VirtualKeyCode.OEM_4: return "{[}";
                case VirtualKeyCode.OEM_5: return "\\";
                case VirtualKeyCode.OEM_6: return "{]}";
                case VirtualKeyCode.OEM_7: return "'";
                default: return "";
            }
        }
    }
}
