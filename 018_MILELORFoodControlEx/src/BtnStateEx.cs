using System.Drawing;

namespace MILELOR.Food.ControlEx
{
    /// <summary>
    /// State button of a menu code (a discount or similar): its text is drawn in GotForeColor
    /// while checked and in LostForeColor otherwise; the menu* properties carry the code shown.
    /// </summary>
    public class BtnStateEx : BtnState
    {
        public Color GotForeColor { get; set; } = Color.White;

        public Color LostForeColor { get; set; } = Color.Black;

        public override Color ForeColor
        {
            get { return Checked ? GotForeColor : LostForeColor; }
            set { base.ForeColor = value; }
        }

        public string menuCode { get; set; }

        public string menuHotKey { get; set; }

        public string menuKey { get; set; }

        public string menuType { get; set; }

        public string menuValue { get; set; }

        public string menuGrant { get; set; }
    }
}
