/*
 * Prints an item by choosing a printer implementation from a type code and, for network printers,
 * an exact model name, then returning the Result of that implementation's DoPrint.
 */
using MILELOR.Printer.Model;

namespace MILELOR.Printer.Device
{
    public class PrintCmd
    {
        /// <summary>
        /// The type and model must be a combination GetInstance maps to an implementation, because
        /// its return value is used without a check.
        /// </summary>
        public Result Print(string printType, string printModel, PrintObject item)
        {
            IprintBase white = GetInstance(printType, printModel);
            return white.DoPrint(item);
        }

        private IprintBase GetInstance(string printType, string printModel)
        {
            IprintBase white = null;

            switch (printType)
            {

                case "01"://走纸
                    white = new Device.WinPrinter();
                    break;

                case "02"://ip
                    // Model names must match the full string exactly, spaces included; any other
                    // model leaves the result null.
                    switch (printModel)
                    {
                        case
                            "智百威 ZBW325-L":
                            white = new Device.IpBWPrinter();
                            break;

                        case "北洋 BTP-M388":
                            white = new Device.IpBYPrinter();
                            break;

                        case
                            "芯烨 XP-N160II":
                            white = new Device.IpXyPrinter(); break;

                        default:
                           break;
                    }
                    break;

                // Nothing is created for "03", so it yields null.
                case "03"://云打印

                    break;

                default:
                    break;
            }
            return white;

        }

    }
}
