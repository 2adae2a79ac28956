// Stands in for the InputSimulator library (WindowsInput): the device state reader, which callers only create.
namespace WindowsInput
{
    public class WindowsInputDeviceStateAdaptor
    {
    }
}
