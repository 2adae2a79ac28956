/*
 * Lists three horizontal positions, left, center and right.
 */
namespace MILELOR.Cloud.POS.Device
{
    public enum DJVDirection
    {
        Left,
        Center,
        Right
    }
}
