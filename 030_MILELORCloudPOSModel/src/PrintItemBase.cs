/*
 * Describes one element to draw: text, color, font, string format, position, size, bounding
 * rectangle, page width and the wrap and line flags.
 */
using System.Drawing;

namespace MILELOR.Cloud.POS.Model
{
    public class PrintItemBase
    {
        public PrintItemBase() { }

        /// <summary>
        /// The int pageWidth widens to the float PageWidth. Each longer constructor chains to a
        /// shorter one, so PageWidth is always set first.
        /// </summary>
        public PrintItemBase(int pageWidth)
        {
            this.PageWidth = pageWidth;
        }

        public PrintItemBase(int pageWidth, string printText)
            : this(pageWidth)
        {
            this.PrintText = printText;
        }

        public PrintItemBase(int pageWidth, string printText, Color color)
            : this(pageWidth, printText)
        {
            this.Color = color;
        }

        public float PageWidth { get; set; }

        public float X { get; set; }

        public float Y { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public string PrintText { get; set; }
        /// <summary>
        /// Black is kept by every constructor that takes no color.
        /// </summary>
        public Color Color { get; set; } = Color.Black;
        /// <summary>
        /// Rectangle is stored apart from X, Y, Width and Height, and nothing here keeps the two in
        /// step.
        /// </summary>
        public RectangleF Rectangle { get; set; }

        public StringFormat StringFormat { get; set; }

        public Font Font { get; set; }

        /// <summary>
        /// Both flags start false.
        /// </summary>
        public bool IsWrap { get; set; } = false;

        public bool isLine { get; set; } = false;
    }
}
