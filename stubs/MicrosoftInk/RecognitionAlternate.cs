// Stands in for the Tablet PC ink SDK (Microsoft.Ink): one recognized text; ToString gives it.
namespace Microsoft.Ink
{
    public class RecognitionAlternate
    {
        private readonly string text;

        public RecognitionAlternate(string text)
        {
            this.text = text;
        }

        public override string ToString()
        {
            return text;
        }
    }
}
