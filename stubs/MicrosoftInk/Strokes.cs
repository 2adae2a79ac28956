// Stands in for the Tablet PC ink SDK (Microsoft.Ink): a collection of strokes.
using System.Collections.Generic;

namespace Microsoft.Ink
{
    public class Strokes : List<Stroke>
    {
    }
}
