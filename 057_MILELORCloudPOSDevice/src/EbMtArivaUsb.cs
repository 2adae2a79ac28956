/*
 * Keeps a USB HID scale connection in step with Windows plug and unplug events, using
 * communication calls inherited from EbMtArivaBase. A host window passes its handle to
 * RegisterForUsbEvents and forwards its window messages to DoWndProc. DoWndProc hands each message
 * to NotifyMtArivaCommUsbDevice unless the base reports port type 1. An arrival runs
 * MtArivaOpenUsb and stores the result in the shared isOpened flag, and a removal closes the
 * device. The static notification handle belongs to the single Instance and is released through
 * UnregisterForUsbEvents or OnFormClosed.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    public class EbMtArivaUsb : EbMtArivaBase
    {
        /// <summary>
        /// Field order and the Unicode 256-character name follow the Win32
        /// DEV_BROADCAST_DEVICEINTERFACE filter; as a class it is marshaled by reference to
        /// RegisterDeviceNotification.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        public class DeviceBroadcastInterface
        {
            public int Size;
            public int DeviceType;
            public int Reserved;
            public Guid ClassGuid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string Name;
        }

        public const int WM_DEVICECHANGE = 0x219;  // device 改变
        public const int DEVICE_ARRIVAL = 0x8000;  // 设备到达
        public const int DEVICE_REMOVECOMPLETE = 0x8004;
        public const int DEVTYP_DEVICEINTERFACE = 5;
        public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;

        /// <summary>
        /// Zero means no registration is held; UnregisterForUsbEvents tests this before releasing
        /// and resets it afterwards, so repeated calls do nothing.
        /// </summary>
        private static nint hNotificationHandle = IntPtr.Zero;

        private static EbMtArivaUsb instance;

        [DllImport("user32.dll", SetLastError = true)]
        protected static extern nint RegisterDeviceNotification(nint hwnd, DeviceBroadcastInterface oInterface, int nFlags);
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        protected static extern bool UnregisterDeviceNotification(nint hHandle);
        [DllImport("hid.dll", SetLastError = true)]
        protected static extern void HidD_GetHidGuid(out Guid gHid);

        private EbMtArivaUsb() { }

        public static EbMtArivaUsb Instance
        {
            get
            {
                if (instance == null)
                { 
                    instance = new EbMtArivaUsb();
                }

                return instance;
            }
        }

        /// <summary>
        /// Returns true only when init returns 1, the HID type is 3, SetProtocolType accepts the
        /// protocol and the continuous-output start returns 1; exceptions are logged, not shown.
        /// </summary>
        public bool MtArivaOpenUsb(ArivaProtocolType protocol = ArivaProtocolType.Contrans)
        {                        
            try
            {
                int r = MtArivaComm_Init(0, 0, 0, 0, 0);
                if (r != 1) // USB HID 端口
                {
                    return false;
                }
                
                // Any HID type other than 3 cleans up the communication layer and shows a generic
                // error.
                switch (MtArivaComm_GetUsbHidType())
                {
                    case 3:  // CN0C80/CN0C00/CL5Z33N 型号 USB HID 秤
                    {
                        // A rejected protocol closes the port before the message appears; only
                        // Mt8217 gets a specific text.
                        if (!SetProtocolType(protocol))
                        {
                            MtArivaClose();

                            string errmsg;
                            switch (protocol)
                            {
                                case ArivaProtocolType.Mt8217:
                                    errmsg = "MT 8217 协议不支持 USB HID 端口!";
                                    break;
                                default:
                                    errmsg = "未知协议类型!";
                                    break;
                            }

                            MessageBox.Show(errmsg, "Error", MessageBoxButtons.OK);

                            return false;
                        }
                        else
                        {
                            if (!isWeightWithTare)
                            {
                                r = MtProtocol_StartContinueOutputScaleWgtInfo();
                            }
                            else
                            { 
                                r = MtProtocol_StartContinueOutputScaleWgtTareInfo(); 
                            }

                            // Only a 0 result closes the port, and true is returned for 1 alone.
                            if (r == 0)
                            {
                                MtArivaClose();
                            }

                            return r == 1;
                        }
                    }
                    default:
                    {
                        MtArivaComm_Cleanup();
                        MessageBox.Show("打开设备出错。");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            { 
                MILELOR.Utility.Log.Error("打开USB秤出错。", ex);
                return false;
            }
        }

        /// <summary>
        /// Registers the window for device-interface events of the HID class GUID read from hid.dll
        /// (device type 5, flag 0), so WM_DEVICECHANGE for any HID device reaches hWnd; the handle
        /// is stored unchecked.
        /// </summary>
        public void RegisterForUsbEvents(IntPtr hWnd)
        {
            Guid classGuid;
            HidD_GetHidGuid(out classGuid);

            DeviceBroadcastInterface bcastInterface = new DeviceBroadcastInterface();
            bcastInterface.Size = Marshal.SizeOf(bcastInterface);
            bcastInterface.ClassGuid = classGuid;
            bcastInterface.DeviceType = DEVTYP_DEVICEINTERFACE;
            bcastInterface.Reserved = 0;

            hNotificationHandle = RegisterDeviceNotification(hWnd, bcastInterface, DEVICE_NOTIFY_WINDOW_HANDLE);
        }

        public void UnregisterForUsbEvents()
        {
            if (hNotificationHandle == IntPtr.Zero) return;

            UnregisterDeviceNotification(hNotificationHandle);
            hNotificationHandle = IntPtr.Zero;
        }

        public void OnFormClosed()
        {
            UnregisterForUsbEvents();
            MtArivaComm_Cleanup();
            isOpened = false;
        }

        /// <summary>
        /// Returns 0 when an arrival reopens the scale, 1 after a removal, and -1 for a failed
        /// reopen or any other message.
        /// </summary>
        public int NotifyMtArivaCommUsbDevice(ref Message m)
        {
            if (m.Msg == WM_DEVICECHANGE)
            {
                switch (m.WParam.ToInt32())
                {
                    // The arrival of any HID interface triggers a full reopen with the default
                    // Contrans protocol.
                    case DEVICE_ARRIVAL:
                        {
                            isOpened = this.MtArivaOpenUsb();
                            return isOpened ? 0 : -1;
                        }
                    case DEVICE_REMOVECOMPLETE:
                        {
                            MtArivaClose();
                            return 1;
                        }
                }
            }

            return -1;
        }

        /// <summary>
        /// Takes each message of the host window procedure; errors are logged and rethrown so the
        /// caller still sees them.
        /// </summary>
        public void DoWndProc(ref Message m)
        {
            try
            {
                // Port type 1 is the value MtPortType.UART carries, so device-change handling is
                // skipped for it.
                if (EbMtArivaBase.MtArivaComm_GetPortType() == 1)
                {
                    return;
                }

                // WM_DEVICECHANGE
                int iRet = NotifyMtArivaCommUsbDevice(ref m); 
            }
            catch (Exception ex) 
            {
                Utility.Log.Error(ex); 
                throw;
            }
        }
    }
}
