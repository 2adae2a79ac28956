// Stands in for the Tablet PC ink SDK (Microsoft.Ink): the alternates of a recognition result.
using System.Collections.Generic;

namespace Microsoft.Ink
{
    public class RecognitionAlternates : List<RecognitionAlternate>
    {
    }
}
