using System;
using System.Runtime.InteropServices;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// 并口打印
    /// </summary>
    public class LptCom
    {
        private int iHandle;
        [StructLayout(LayoutKind.Sequential)]
        private struct OVERLAPPED
        {
            private Int32 Internal;
            private Int32 InternalHigh;
            private Int32 Offset;
            private Int32 OffSetHigh;
            private Int32 hEvent;
        }

        [DllImport("kernel32.dll", EntryPoint = "CreateFile")]
        private static extern int CreateFile(String lpFileName, uint dwDesiredAccess, int dwShareMode, int lpSecurityAttributes,
                                             int dwCreationDisposition, int dwFlagsAndAttributes, int hTemplateFile);

        [DllImport("kernel32.dll", EntryPoint = "WriteFile")]
        private static extern bool WriteFile(int hFile, byte[] lpBuffer, int nNumberOfBytesToWrite,
                                             ref int lpNumberOfBytesWritten, ref OVERLAPPED lpOverlapped);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        private static extern bool CloseHandle(int hObject);

        /// <summary>
        /// 打开端口
        /// </summary>
        public bool Open(string port = "LPT1")
        {
            if (string.IsNullOrWhiteSpace(port))
            {
                throw new Exception("请选择打印机类型！");
            }
            if (iHandle != -1 && iHandle != 0)
            {
                CloseHandle(iHandle);
            }
            iHandle = CreateFile(port, 0x40000000, 0, 0, 3, 0, 0);
            return iHandle != -1;
        }

        /// <summary>
        /// 写数据
        /// </summary>
        public bool Write(string Mystring)
        {
            if (iHandle != -1)
            {
                Int32 Ret = 0;
                OVERLAPPED ol = new OVERLAPPED();
                byte[] Buf = System.Text.Encoding.Default.GetBytes(Mystring);
                return WriteFile(iHandle, Buf, Buf.Length, ref Ret, ref ol);
            }
            else
            {
                throw new Exception("端口未打开!");
            }
        }

        /// <summary>
        /// 关闭端口
        /// </summary>
        public bool Close()
        {
            bool closed = CloseHandle(iHandle);
            iHandle = -1;
            return closed;
        }
    }
}
