/*
 * Abstract base whose concrete subclasses must implement DoPrint, turning one PrintObject into a
 * Result.
 */
namespace MILELOR.Printer.Device
{
    public abstract class IprintBase
    {
        public abstract MILELOR.Printer.Model.Result DoPrint(MILELOR.Printer.Model.PrintObject item);
    }
}
