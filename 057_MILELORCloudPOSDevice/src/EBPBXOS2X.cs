/*
 * Exposes functions of the native SensorDll.dll as static extern methods so managed code can call
 * them directly. The class holds no state, so any required call order comes from the native
 * library alone. Two public delegate types are declared alongside the imports.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace MILELOR.Cloud.POS.Device
{
    public class EBPBXOS2X
    {
        /// <summary>
        /// Only this import and a few others set CharSet and StdCall explicitly; the rest rely on
        /// the DllImport defaults, which are Ansi strings and the platform default calling
        /// convention (StdCall on Windows).
        /// </summary>
        [DllImport("SensorDll.dll", EntryPoint = "__Open", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern Boolean __Open(String CommName, Int32 BaudRate);
        [DllImport("SensorDll.dll", EntryPoint = "__Close")]
        public static extern Boolean __Close();
        [DllImport("SensorDll.dll", EntryPoint = "__GetWeight")]
        public static extern String __GetWeight();

        /// <summary>
        /// The native side writes into the buffer the caller passes, so the StringBuilder must be
        /// created with enough capacity for the whole reply.
        /// </summary>
        [DllImport("SensorDll.dll", EntryPoint = "__GetWeightEx", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern Boolean __GetWeightEx(StringBuilder ret);
        [DllImport("SensorDll.dll", EntryPoint = "__Weight")]
        public static extern Boolean __Weight(String Id);
        [DllImport("SensorDll.dll", EntryPoint = "__SetUnitValue")]
        public static extern Boolean __SetUnitValue(UInt16 value, String Id);

        [DllImport("SensorDll.dll", EntryPoint = "__Zero")]
        public static extern Boolean __Zero(String Id);
        [DllImport("SensorDll.dll", EntryPoint = "__Tare")]
        public static extern Boolean __Tare(String Id);

        /// <summary>
        /// The marshaler turns the delegate into a native function pointer but does not keep it
        /// alive, so the caller must hold a reference to the delegate for as long as the library
        /// may call it.
        /// </summary>
        [DllImport("SensorDll.dll", EntryPoint = "__SetCallBackFunc", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void __SetCallBackFunc(String funcId, Delegate funcInfo);
        [DllImport("SensorDll.dll", EntryPoint = "__ChangeProtocol")]
        public static extern Boolean __ChangeProtocol(UInt16 value);
        [DllImport("SensorDll.dll", EntryPoint = "__EnumUsbDeviceStr")]
        public static extern Boolean __EnumUsbDeviceStr(ref StringBuilder devs);
        [DllImport("SensorDll.dll", EntryPoint = "__SetCommMode")]
        public static extern Boolean __SetCommMode(UInt16 iMode);
        [DllImport("SensorDll.dll", EntryPoint = "__SetUsbDeviceStr")]
        public static extern Boolean __SetUsbDeviceStr(String sDev);
        /// <summary>
        /// Returns the raw native pointer; nothing here converts it to a managed value or releases
        /// it.
        /// </summary>
        [DllImport("SensorDll.dll", EntryPoint = "GetWeight")]
        public static extern IntPtr GetWeight();

        [DllImport("SensorDll.dll", EntryPoint = "__udeTare", CharSet = CharSet.Ansi)]
        public static extern Int32 __udeTare();
        [DllImport("SensorDll.dll", EntryPoint = "__uCleart", CharSet = CharSet.Ansi)]
        public static extern Int32 __uCleart();

        public delegate void IS1Info(string status, string sign, string Weight, string fUnit, int flag);
        public delegate void SensorInfo(double NetWeight, double Tare, double Grossweight, int Mode, int DecimalDigit, int UnitChar, int OldAd, int FilterAd, int ZeroAd, int WeightAd, int flag);

    }
}
