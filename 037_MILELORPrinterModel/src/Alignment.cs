/*
 * Four alignment choices, numbered 0 to 3 in declaration order.
 */
namespace MILELOR.Printer.Model
{
    public enum Alignment
    {
        Left,
        Right,
        Center,
        LeftSpace
    }
}
