// Stands in for the Tablet PC ink SDK (Microsoft.Ink): a recognition result with its alternates.
using System;

namespace Microsoft.Ink
{
    public class RecognizerContextRecognitionWithAlternatesEventArgs : EventArgs
    {
        public RecognitionStatus RecognitionStatus { get; set; }

        public RecognitionResult Result { get; set; }
    }
}
