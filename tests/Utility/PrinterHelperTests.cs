using System.Drawing;
using MILELOR.Utility;
using Xunit;

namespace BackEnd.Tests.Utility
{
    /// <summary>PrinterHelper's splitting of receipt text into printed rows.</summary>
    public class PrinterHelperTests
    {
        [Fact]
        public void SplitRow_KeepsTheLastCharacterWhenItOverflowsTheFirstRow()
        {
            // No room left on the first row (as the payment lines pass 0), so the one character
            // overflows it and must start the next row.
            using (Bitmap bmp = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            {
                Assert.Equal("5", string.Concat(g.SplitRow(font, "5", 189f, 0f)));
            }
        }
    }
}
