// Stands in for the Tablet PC ink SDK (Microsoft.Ink): collects pen strokes over a window.
// No pen is attached here, so it never collects a stroke.
using System;
using System.Windows.Forms;

namespace Microsoft.Ink
{
    public class InkCollector : IDisposable
    {
        private readonly Ink ink = new Ink();
        private readonly DrawingAttributes defaultDrawingAttributes = new DrawingAttributes();

        public InkCollector(IntPtr handle)
        {
        }

        public event InkCollectorStrokeEventHandler Stroke;

        public bool Enabled { get; set; }

        public Ink Ink
        {
            get { return ink; }
        }

        public bool CollectingInk
        {
            get { return false; }
        }

        public DrawingAttributes DefaultDrawingAttributes
        {
            get { return defaultDrawingAttributes; }
        }

        public Cursor Cursor { get; set; }

        public void Dispose()
        {
        }
    }
}
