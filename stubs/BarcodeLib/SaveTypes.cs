// Stands in for the BarcodeLib library: the file formats GetImageData writes.
namespace BarcodeLib
{
    public enum SaveTypes
    {
        PNG
    }
}
