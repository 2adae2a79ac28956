using System.Drawing;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The plain message dialog: FrmMessage3 centred on the screen with only its OK button,
    /// showing the message and, below it, the second line when there is one.
    /// </summary>
    public class FrmMessage : FrmMessage3
    {
        public FrmMessage(string sMsg, string sMsg2 = "")
            : base(ScreenCenter(), string.IsNullOrEmpty(sMsg2) ? sMsg : sMsg + "\n" + sMsg2, MessageBoxButtons.OK)
        {
        }

        private static Point ScreenCenter()
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            return new Point(area.X + area.Width / 2, area.Y + area.Height / 2);
        }
    }
}
