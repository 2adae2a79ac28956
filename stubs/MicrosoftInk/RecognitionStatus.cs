// Stands in for the Tablet PC ink SDK (Microsoft.Ink): how a recognition ended.
namespace Microsoft.Ink
{
    public enum RecognitionStatus
    {
        NoError = 0
    }
}
