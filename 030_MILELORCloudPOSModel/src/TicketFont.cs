/*
 * Holds three tiers of ticket fonts: big, middle and small. They default to bold faces at 14, 12
 * and 8.8 points. Each tier is paired with an integer width and height, and each instance builds
 * its own three Font objects when it is created.
 */
using System.Drawing;

namespace MILELOR.Cloud.POS.Model
{
    public class TicketFont
    {
        public Font BigFont { get; set; } = new Font("宋体", 14F, FontStyle.Bold);
        public Font MiddleFont { get; set; } = new Font("宋体", 12F, FontStyle.Bold);
        public Font SmallFont { get; set; } = new Font("宋体", 8.8F, FontStyle.Bold);
        /// <summary>
        /// Width and height defaults step down 2, 1, 0, in line with the three font sizes above.
        /// </summary>
        public int BigWidth { get; set; } = 2;
        public int BigHeight { get; set; } = 2;
        public int MiddleWidth { get; set; } = 1;
        public int MiddleHeight { get; set; } = 1;
        public int SmallWidth { get; set; } = 0;
        public int SmallHeight { get; set; } = 0;
    }
}
