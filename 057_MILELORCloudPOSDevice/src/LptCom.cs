/*
 * Sends raw bytes to a printer port opened as a file through kernel32. Open obtains a write
 * handle, the two Write overloads push text or bytes through WriteFile, and Close releases the
 * handle. PrintImage turns a bitmap into ESC/POS-style raster commands and sends it in 24-dot
 * bands, one 3-byte column per write. All calls share the single handle field, which is -1 after
 * Close.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    public class LptCom
    {
        /// <summary>
        /// Win32 handle kept as an int: 0 before the first Open, and -1 after Close or a failed
        /// open.
        /// </summary>
        private int iHandle;
        /// <summary>
        /// A zero-filled instance with five 32-bit fields in order is passed to each WriteFile
        /// call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct OVERLAPPED
        {
            private Int32 Internal;
            private Int32 InternalHigh;
            private Int32 Offset;
            private Int32 OffSetHigh;
            private Int32 hEvent;
        } //定义了一个重叠I/O结构体   

 
  
        [DllImport("kernel32.dll", EntryPoint = "CreateFile")]
        private static extern int CreateFile(String lpFileName,
                                             uint dwDesiredAccess,
                                             int dwShareMode,
                                             int lpSecurityAttributes,
                                             int dwCreationDisposition,
                                             int dwFlagsAndAttributes,
                                             int hTemplateFile
                                             );

        [DllImport("kernel32.dll", EntryPoint = "WriteFile")]
        private static extern bool WriteFile(int hFile, byte[] lpBuffer, int nNumberOfBytesToWrite,
                                             ref int lpNumberOfBytesWritten, ref OVERLAPPED lpOverlapped);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        private static extern bool CloseHandle(int hObject);
        /// <summary>
        /// 打开端口
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool Open(string port = "LPT1")
        {
            if (string.IsNullOrWhiteSpace(port))
            {
                throw new Exception("请选择打印机类型！");
            }
            // An earlier handle is closed first so a reopen does not hold two. Values 0 and -1 are
            // skipped because they mean nothing is open.
            if (iHandle != -1 && iHandle != 0)
            {
                CloseHandle(iHandle);
            }
            // 0x40000000 is GENERIC_WRITE, share mode 0 is exclusive, and 3 is OPEN_EXISTING, so
            // the port must already exist. A return of -1 is INVALID_HANDLE_VALUE.
            iHandle = CreateFile(port, 0x40000000, 0, 0, 3, 0, 0);
            if (iHandle != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //以下给并口发送ASCⅡ码字符串信号
        /// <summary>
        /// 写数据
        /// </summary>
        /// <param name="Mystring"></param>
        /// <returns></returns>
        public bool Write(string Mystring)
        {
            if (iHandle != -1)
            {
                Int32 Ret = 0;
                OVERLAPPED ol = new OVERLAPPED();
                // Text is encoded with the system's default code page, and the result is
                // WriteFile's success flag.
                byte[] Buf = System.Text.Encoding.Default.GetBytes(Mystring);
                return (WriteFile(iHandle, Buf, Buf.Length, ref Ret, ref ol));
            }
            else
            {
                throw new Exception("端口未打开!");
            }
        }

        /// <summary>
        /// 关闭端口
        /// </summary>
        /// <returns></returns>
        public bool Close()
        {
            // The handle is reset after closing, so Write after Close fails the -1 check.
            bool closed = CloseHandle(iHandle);
            iHandle = -1;
            return closed;
        }

        //以下给并口发送二进制信号
        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="mybyte"></param>
        /// <returns></returns>
        public bool Write(byte[] mybyte)
        {
            if (iHandle != -1)
            {

                OVERLAPPED ol = new OVERLAPPED();

                Int32 ret = 0;
                return (WriteFile(iHandle, mybyte, mybyte.Length, ref ret, ref ol));
            }
            else
            {
                throw new Exception("不能连接到打印机!");
            }
        }

        /// <summary>
        /// 发送打印图片
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public bool PrintImage(System.Drawing.Image image)
        {
            System.Drawing.Bitmap bm = new System.Drawing.Bitmap(image);

            //调用“ESC 3 n”，设置行间距
            Write("\n");
            // ESC 3 0 sets line spacing to zero so that consecutive bands print without gaps. The
            // same 3-byte array is reused below as the column buffer.
            string tmpstr = "\x1b\x33\x00";
            byte[] OutCMD1 = new byte[tmpstr.Length];
            for (int i = 0; i < tmpstr.Length; i++)
            {
                OutCMD1[i] = (byte)tmpstr[i];
            }
            Write(OutCMD1);

            //调用“ESC * m nL nH d1...dk”，发送图片数据
            OutCMD1[0] = 0;
            OutCMD1[1] = 0;
            OutCMD1[2] = 0;
            byte[] OutCMD2 = new byte[] { 0x1b, 0x2A, 0, 0, 0 };//初始化图片打印命令
            // Mode 33 selects 24-dot double density. The width is split into low and high bytes,
            // so a 300-pixel bitmap gives nL = 44 and nH = 1.
            OutCMD2[2] = 33;//设置点图模式为33
            OutCMD2[3] = (byte)(bm.Width % 256);//取宽度余数
            OutCMD2[4] = (byte)(bm.Width / 256);//取宽度除数
            // The loop runs Height/24 bands rounded up; a height of 48 gives 2 bands, while rows
            // past the height stay empty.
            for (int h = 0; h < (bm.Height + 23) / 24; h++)
            {
                Write(OutCMD2);
                for (int w = 0; w < bm.Width; w++)
                {
                    // Each column packs 24 vertical dots into 3 bytes, top dot in the high bit.
                    // For example, j = 10 lands in byte 1 with mask 128 >> 2 = 32. A dot is
                    // printed when the pixel's red channel is 0.
                    for (int j = 0; j < 24; j++)
                    {
                        if (((h * 24) + j) < bm.Height)
                        {
                            System.Drawing.Color dot = bm.GetPixel(w, (h * 24) + j);
                            if (dot.R == 0)
                            {
                                // Adding acts as a bitwise OR here because each bit is set at most
                                // once per column.
                                OutCMD1[j / 8] += (byte)(128 >> (j % 8));
                            }
                        }
                    }
                    Write(OutCMD1);
                    // The three column bytes are cleared after each write so the next column
                    // starts empty.
                    OutCMD1[0] = 0;
                    OutCMD1[1] = 0;
                    OutCMD1[2] = 0;
                }
                // A line feed ends each band before the next ESC * header is sent.
                byte[] OutCMD3 = new byte[] { 0x0A };
                Write(OutCMD3);
            }

            bm.Dispose();
            // Earlier write results are ignored; only the result of this final double line feed is
            // returned.
            return Write("\n\n");

        }
    }
}
