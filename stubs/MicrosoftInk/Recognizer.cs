// Stands in for the Tablet PC ink SDK (Microsoft.Ink): a handwriting recognizer.
namespace Microsoft.Ink
{
    public class Recognizer
    {
        public RecognizerContext CreateRecognizerContext()
        {
            return new RecognizerContext();
        }
    }
}
