/*
 * Picks one of two driver families for each device kind by probing the local disk, then returns
 * that family's device object or name list. Printers, printer modes and cash drawers follow the
 * IsSNBCPrinter probe, while scales follow the separate IsNormelorScale probe, so one machine can
 * end up with a printer from one family and a scale from the other. Nothing is cached here: the
 * probes run again on every call. Devices are returned without being initialized, so the caller
 * must run Initialize itself.
 */
using System.Collections.Generic;
using System.IO;

namespace TalriFen
{
    public class DevicesControler
    {
        #region Consts and Statics
        /// <summary>
        /// True when either of the two program folders exists, so both the 64-bit and the 32-bit
        /// Program Files layouts are detected.
        /// </summary>
        private static bool IsNormelorScale()
        {
            bool ret = Directory.Exists(NORMELOR_DIR1) || Directory.Exists(NORMELOR_DIR2);
            return ret;
        }

        /// <summary>
        /// True when either printer driver file is found in the x64 or the w32x86 spool driver
        /// folder; only the file's presence is tested, not whether a printer is connected.
        /// </summary>
        private static bool IsSNBCPrinter()
        {
            bool ret = File.Exists(SNBC_PRINTER_FLAG_64) || File.Exists(SNBC_PRINTER_FLAG_32);
            return ret;
        }

        private const string NORMELOR_DIR1 = @"C:\Program Files\Bizerba";		
        private const string NORMELOR_DIR2 = @"C:\Program Files (x86)\Bizerba";
        private const string SNBC_PRINTER_FLAG_64 = @"C:\Windows\System32\spool\drivers\x64\3\BTPS80.GPD";        
        private const string SNBC_PRINTER_FLAG_32 = @"C:\Windows\System32\spool\drivers\w32x86\3\BTPS80XP.GPD";
        #endregion

        #region Public methods

        /*
         * Retrieves printers for the machine.
         * @param printerNo: the printer index
         */
        public static Printer GetPrinter(int printerNo)
        {
            Printer retPrinter = null;
            // Only indexes 1 and 2 pass; 0, negative values and 3 or more return null without
            // probing the disk. The EVNOVIA printer ignores the index and returns its single
            // shared instance, so 1 and 2 give the same object there.
            if (printerNo > 0 && printerNo < 3)
            {
                if (IsSNBCPrinter())
                {
                    retPrinter = EVNOVIA.EvnoViaPrinter.GetPrinter(printerNo);
                }
                else
                {
                    retPrinter = NORMELOR.NormelorPrinter.GetPrinter(printerNo);
                }
            }
            return retPrinter;
        }

        public static List<string> GetPrinters()
        {
            // The empty list is replaced in both branches, so the result is whatever list the
            // chosen family builds.
            List<string> retNames = new List<string>();
            {
                if (IsSNBCPrinter())
                {
                    retNames = EVNOVIA.EvnoViaPrinter.GetPrinters();
                }
                else
                {
                    retNames = NORMELOR.NormelorPrinter.GetPrinters();
                }
            }
            return retNames;
        }

        public static List<string> GetPrinterModes()
        {
            // When the IsSNBCPrinter probe matches, this returns null rather than an empty list,
            // so callers must check for null before iterating.
            List<string> modes = new List<string>();
            {
                if (IsSNBCPrinter())
                {
                    return null;
                }
                else
                {
                    modes = NORMELOR.NormelorPrinter.GetPrinterModes();
                }
            }
            return modes;
        }

        /*
         * Gets list of cash drawers on the machine.
         * @return: the cash drawer name list
         */
        public static List<string> GetAllCashDrawers()
        {
            List<string> cashDrawers = new List<string>();
            if (IsSNBCPrinter())
            {
                cashDrawers = EVNOVIA.EvnoViaCashDrawer.GetAllCashDrawers();
            }
            else
            {
                cashDrawers = NORMELOR.NormelorCashDrawer.GetAllCashDrawers();
            }
            return cashDrawers;
        }

        /*
         * Retrieves cash drawers for the machine.
         * @param devNo: the cash darwer index
         */
        public static CashDrawer GetCashDrawer(int devNo)
        {
            CashDrawer retDrawer = null;
            // Uses the same rule as GetPrinter: only 1 or 2 are accepted, and any other index
            // yields null.
            if (devNo > 0 && devNo < 3)
            {
                if (IsSNBCPrinter())
                {
                    retDrawer = EVNOVIA.EvnoViaCashDrawer.GetCashdarwer(devNo);
                }
                else
                {
                    retDrawer = NORMELOR.NormelorCashDrawer.GetCashDrawer(devNo);
                }
            }
            return retDrawer;
        }

        /*
         * Retrieves scales for the machine.
         * @return: the scales names list
         */
        public static List<string> GetAllScales()
        {
            List<string> scaleNames = new List<string>();
            {
                // Scales are chosen by the folder probe, not by the printer-driver probe used
                // above, so the scale family can differ from the printer family.
                if (IsNormelorScale())
                {
                    scaleNames = NORMELOR.NormelorScale.GetAllScales();
                }
                else
                {
                    scaleNames = EVNOVIA.EvnoViaScale.GetAllScales();
                }
            }
            return scaleNames;
        }

        /*
         * Retrieves scales for the machine.
         * @param devNo: the scale index
         */
        public static Scale GetScale(int devNo)
        {
            Scale retScale = null;
            // Both scale families ignore the index and hand back one shared instance, so 1 and 2
            // return the same object.
            if (devNo > 0 && devNo < 3)
            {
                if (IsNormelorScale())
                {
                    retScale = NORMELOR.NormelorScale.GetScale(devNo);
                }
                else
                {
                    retScale = EVNOVIA.EvnoViaScale.GetScale(devNo);
                }
            }
            return retScale;

        }
        #endregion
    }
}
