// Stands in for the Tablet PC ink SDK (Microsoft.Ink): the result of a recognition.
namespace Microsoft.Ink
{
    public class RecognitionResult
    {
        private readonly RecognitionAlternates alternates = new RecognitionAlternates();

        public RecognitionAlternates GetAlternatesFromSelection()
        {
            return alternates;
        }
    }
}
