// Stands in for the Tablet PC ink SDK (Microsoft.Ink): handler of InkCollector.Stroke.
namespace Microsoft.Ink
{
    public delegate void InkCollectorStrokeEventHandler(object sender, InkCollectorStrokeEventArgs e);
}
