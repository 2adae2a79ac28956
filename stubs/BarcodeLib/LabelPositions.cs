// Stands in for the BarcodeLib library: where the text under the bars goes.
namespace BarcodeLib
{
    public enum LabelPositions
    {
        BOTTOMCENTER
    }
}
