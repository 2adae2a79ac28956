// Stands in for the Tablet PC ink SDK (Microsoft.Ink): one pen stroke.
namespace Microsoft.Ink
{
    public class Stroke
    {
    }
}
