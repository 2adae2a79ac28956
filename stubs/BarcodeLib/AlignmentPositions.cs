// Stands in for the BarcodeLib library: where the bars sit across the image.
namespace BarcodeLib
{
    public enum AlignmentPositions
    {
        CENTER
    }
}
