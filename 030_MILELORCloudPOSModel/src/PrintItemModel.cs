/*
 * Pairs a piece of text with the font, rectangle, StringFormat and color used to draw it. Each
 * longer constructor calls the next shorter one and then sets one more value, ending at the
 * text-only constructor.
 */
using System.Drawing;


namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 打印项实体
    /// </summary>
    public class PrintItemModel
    {
        public PrintItemModel() { }

        public PrintItemModel(string text)
        {
            this.Text = text;
        }

        /// <summary>
        /// The single-value constructors for rectangle, format, font and color each set only that
        /// member and leave Text null.
        /// </summary>
        public PrintItemModel(RectangleF rectangle)
        {
            this.Rectangle = rectangle;
        }

        public PrintItemModel(StringFormat stringFormat)
        {
            this.StringFormat = stringFormat;
        }

        public PrintItemModel(Font font)
        {
            this.Font = font;
        }

        public PrintItemModel(Color color)
        {
            this.Color = color;
        }

        public PrintItemModel(string text, Font font)
            : this(text)
        {
            this.Font = font;
        }

        public PrintItemModel(string text, Font font, RectangleF rectangle)
            : this(text, font)
        {
            this.Rectangle = rectangle;
        }

        public PrintItemModel(string text, Font font, RectangleF rectangle, StringFormat stringFormat)
            : this(text, font, rectangle)
        {
            this.StringFormat = stringFormat;
        }

        /// <summary>
        /// Runs through the four-argument, three-argument, two-argument and text-only constructors
        /// in turn, then sets Color last.
        /// </summary>
        public PrintItemModel(string text, Font font, RectangleF rectangle, StringFormat stringFormat, Color color)
            : this(text, font, rectangle, stringFormat)
        {
            this.Color = color;
        }

        public string Text { get; set; }
        /// <summary>
        /// Stays black unless the five-argument or color-only constructor sets it.
        /// </summary>
        public Color Color { get; set; } = Color.Black;
        /// <summary>
        /// RectangleF is a struct, so an unset Rectangle is an all-zero rectangle rather than null.
        /// </summary>
        public RectangleF Rectangle { get; set; }

        /// <summary>
        /// StringFormat and Font are null unless a constructor or caller sets them.
        /// </summary>
        public StringFormat StringFormat { get; set; }

        public Font Font { get; set; }
    }
}
