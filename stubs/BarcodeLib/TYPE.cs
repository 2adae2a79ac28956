// Stands in for the BarcodeLib library: the symbologies callers ask for.
namespace BarcodeLib
{
    public enum TYPE
    {
        CODE128
    }
}
