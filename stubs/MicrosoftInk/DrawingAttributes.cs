// Stands in for the Tablet PC ink SDK (Microsoft.Ink): how new ink is drawn.
using System.Drawing;

namespace Microsoft.Ink
{
    public class DrawingAttributes
    {
        public Color Color { get; set; } = Color.Black;
    }
}
