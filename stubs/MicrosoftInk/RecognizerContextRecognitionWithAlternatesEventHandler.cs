// Stands in for the Tablet PC ink SDK (Microsoft.Ink): handler of RecognizerContext.RecognitionWithAlternates.
namespace Microsoft.Ink
{
    public delegate void RecognizerContextRecognitionWithAlternatesEventHandler(object sender, RecognizerContextRecognitionWithAlternatesEventArgs e);
}
