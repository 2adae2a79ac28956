/*
 * Routes print, connect and disconnect requests to a printer object chosen from a type code and,
 * for type "02", a model name. Each public method builds a fresh IprintBase through GetInstance
 * and forwards one call, so this class keeps nothing between OpenConn, Print and CloseConn.
 */
using MILELOR.Food.Model.PrintModel;
using MILELOR.Food.Printer.BLL;
using MILELOR.Food.Model;
namespace MILELOR.Food.Printer.Device
{
    public class PrintCmd
    {
        public Model.Result Print(string printType, string printModel, PrintObject item)
        {
            return GetInstance(printType, printModel).DoPrint(item);
        }
        public Model.Result OpenConn(string printType, string printModel, string sIP)
        {
            return GetInstance(printType, printModel).DoOpenConn(sIP);
        }

        public Model.Result CloseConn(string printType, string printModel)
        {
            return GetInstance(printType, printModel).DoCloseConn();
        }
        /// <summary>
        /// Returns null for type "03", for any unknown type, and for any "02" model other than the
        /// two listed. The public methods then call through null and throw NullReferenceException.
        /// Type "01" ignores the model.
        /// </summary>
        private IprintBase GetInstance(string printType, string printModel)
        {
            IprintBase iprinter = null;
            switch (printType)
            {
                case "01":
                    iprinter = new NewDrivePrinter();
                    break;
                case "02":
                    switch (printModel)
                    {
                        case "智百威 ZBW325-L":
                            iprinter = new IpBWPrinter();
                            break;
                        case "北洋 BTP-M388":
                            iprinter = new IpBYPrinter();
                            break;
                        default:
                            break;
                    }
                    break;
                case "03":
                    break;
                default:
                    break;
            }
            return iprinter;
        }
    }
}
