// Stands in for the Tablet PC ink SDK (Microsoft.Ink): the stroke just drawn.
using System;

namespace Microsoft.Ink
{
    public class InkCollectorStrokeEventArgs : EventArgs
    {
        public InkCollectorStrokeEventArgs(Stroke stroke)
        {
            Stroke = stroke;
        }

        public Stroke Stroke { get; private set; }
    }
}
