// Stands in for the Tablet PC ink SDK (Microsoft.Ink): recognizes the strokes given to it.
// No recognizer is installed here, so it never reports a result.
using System;

namespace Microsoft.Ink
{
    public class RecognizerContext : IDisposable
    {
        public event RecognizerContextRecognitionWithAlternatesEventHandler RecognitionWithAlternates;

        public Strokes Strokes { get; set; }

        public void StopBackgroundRecognition()
        {
        }

        public void BackgroundRecognizeWithAlternates(int customData)
        {
        }

        public void Dispose()
        {
        }
    }
}
