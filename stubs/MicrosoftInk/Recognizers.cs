// Stands in for the Tablet PC ink SDK (Microsoft.Ink): the handwriting recognizers installed.
namespace Microsoft.Ink
{
    public class Recognizers
    {
        public Recognizer GetDefaultRecognizer()
        {
            return new Recognizer();
        }
    }
}
