using System.Drawing;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The keyboard and function button: a ButtonEx that also carries the pay code (CardNo),
    /// hot key and pay flag the forms read back.
    /// </summary>
    public class Bntex : ButtonEx
    {
        public string CardNo { get; set; }

        public string HotKey { get; set; }

        public string IsPay { get; set; }

        public Color EnterColor { get; set; }
    }
}
