/*
 * Names the connection kind, USB or serial COM, that ICard.Connect takes for a card reader.
 */
namespace MILELOR.Cloud.POS.Device
{
    public enum CardPortType
    {
        Usb,
        Com
    }
}
