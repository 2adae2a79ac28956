using System.Drawing;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// Title background of the Cloud screens (042's handover forms paint their title with it). Each
    /// edition calls SetBackground with its trade at start (Program.cs of 019, 043, 055, 064). No
    /// part gives a trade a colour of its own, so every trade keeps the title colour of the default
    /// theme (POSTheme) and SetBackground changes nothing.
    /// </summary>
    public static class Background
    {
        public static Color TitleBack { get; } = Color.FromArgb(90, 157, 224);

        public static void SetBackground(PosTrade trade)
        {
        }
    }
}
