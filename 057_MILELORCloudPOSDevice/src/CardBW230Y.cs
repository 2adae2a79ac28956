/*
 * Drives a contactless card reader through native functions of hcrfBW230Y.dll. It connects,
 * detects a card, reads and writes a 16-byte record, and checks or changes the card key. Connect
 * stores the flag, port type, password, baud rate and port number in fields that every later
 * method reads. Only the RF flag does any work; the RD flag leaves each method's default failure
 * result. ReadData, WriteData and ResetPwd each close and reopen the handle, select the card, load
 * a key and authenticate sector 0 before touching block 1, while FindCard, CheckPwd, BreakCardOp,
 * ReSet and Exit use the handle already held in icdev. Native calls report success as status 0.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Device
{
    public class CardBW230Y : ICard
    {
        /// <summary>
        /// Native entry points of the reader library; hc_init returns the device handle, and most
        /// others return a short status that the methods below treat as success only when it is 0.
        /// </summary>
        [DllImport("hcrfBW230Y.dll")]
        public static extern IntPtr hc_init(short port, int baud);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short hc_exit(IntPtr icdev);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_beep(IntPtr icdev, int msec);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_get_status(IntPtr icdev, byte[] state);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_load_key(IntPtr icdev, byte mode, byte secnr, byte[] keybuff);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_load_key_hex(IntPtr icdev, byte mode, byte secnr, byte[] keybuff);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short a_hex(byte[] asc, byte[] hex, short len);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short hex_a(byte[] hex, byte[] asc, short len);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_reset(IntPtr icdev, short msec);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_request(IntPtr icdev, byte mode, out ushort tagtype);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_anticoll(IntPtr icdev, byte bcnt, out uint snr);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_select(IntPtr icdev, uint snr, out byte size);
        /// <summary>
        /// Fills snr with the card serial; every method here calls it with mode 1.
        /// </summary>
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_card(IntPtr icdev, byte mode, byte[] snr);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_authentication(IntPtr icdev, byte mode, byte secnr);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_authentication_2(IntPtr icdev, byte mode, byte keynr, byte blocknr);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_read(IntPtr icdev, byte blocknr, byte[] databuff);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_read_hex(IntPtr icdev, byte blocknr, byte[] databuff);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_write_hex(IntPtr icdev, int blocknr, byte[] databuff);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_write(IntPtr icdev, byte blocknr, byte[] databuff);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_halt(IntPtr icdev);
        /// <summary>
        /// Takes a sector, key A, five single bytes and key B; WriteData and ResetPwd pass the same
        /// 6-byte key for both keys and the same byte values.
        /// </summary>
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_changeb3(IntPtr icdev, byte sector, byte[] keya, byte B0,
        byte B1, byte B2, byte B3, byte Bk, byte[] keyb);

        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_pro_rst(IntPtr icdev, byte[] _Data);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_pro_trn(IntPtr icdev, byte[] problock, byte[] recv);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_ctl_mode(IntPtr icdev, byte mode);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_setbright(IntPtr icdev, byte bright);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_disp_mode(IntPtr icdev, byte mode);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_settime(IntPtr icdev, byte[] time);
        [DllImport("hcrfBW230Y.dll", EntryPoint = "rf_settimehex", CharSet = CharSet.Ansi)]
        public static extern short rf_settimehex(IntPtr icdev, string time);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_CtlBackLight(IntPtr icdev, byte cOpenFlag);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_LcdClrScrn(IntPtr icdev, byte cLine);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_DispMainMenu(IntPtr icdev);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_DispLcd(IntPtr icdev, byte line, byte type);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_DispInfo(IntPtr icdev, byte line, byte offset, byte[] data);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_disp8(IntPtr icdev, short disp_len, byte[] disp_str);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short hc_initval(IntPtr icdev, byte _Adr, uint _Value);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_readval(IntPtr icdev, byte _Adr, out uint _Value);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_increment(IntPtr icdev, byte _Adr, uint _Value);
        [DllImport("hcrfBW230Y.dll")]
        public static extern short rf_decrement(IntPtr icdev, byte _Adr, uint _Value);
        /// <summary>
        /// Reader family chosen in Connect; every method switches on it and only RF does work, so
        /// RD and any other value return the default failure result.
        /// </summary>
        protected CardFlags cardFlag
        {
            get;
            set;
        }
        /// <summary>
        /// Decides whether hc_init is given port 100 or the zero-based serial port ComNum - 1.
        /// </summary>
        protected CardPortType cardPortType
        {
            get;
            set;
        }
        /// <summary>
        /// Password text that becomes the card key after F padding to 12 characters; set by Connect
        /// and used by ReadData and WriteData.
        /// </summary>
        protected string CardCheckPwd = string.Empty;
        /// <summary>
        /// Handle returned by hc_init; ReadData, WriteData and ResetPwd replace it on each call,
        /// and a value not above zero is treated as a failed open.
        /// </summary>
        protected IntPtr icdev
        {
            get;
            set;
        }
        /// <summary>
        /// Baud rate passed to every hc_init call.
        /// </summary>
        protected int Rate = 9600;
        /// <summary>
        /// One-based serial port number; hc_init receives ComNum - 1, so ComNum 1 becomes port 0.
        /// </summary>
        protected int ComNum = 1;
        /// <summary>
        /// Status of the most recent native call; 0 means success.
        /// </summary>
        protected short st
        {
            get;
            set;
        }
        /// <summary>
        /// Five-byte buffer that rf_card fills on each detection.
        /// </summary>
        protected byte[] snr = new byte[5];
        /// <summary>
        /// Stores the settings, opens the reader and, when its status query succeeds, loads the
        /// padded password as the key for sectors 0 to 15. The result counts as success once
        /// rf_get_status returns 0; a later rf_load_key failure only changes errMsg and leaves
        /// bResult true. Exceptions are logged and yield the failure result.
        /// </summary>
        public Result Connect(CardFlags cFlag, CardPortType cPortType, string cCheckPwd, int rate = 9600, int comNum = 1)
        {
            cardFlag = cFlag;
            cardPortType = cPortType;
            CardCheckPwd = cCheckPwd;
            Rate = rate;
            ComNum = comNum;
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "连接失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        try
                        {
                            // Closes any earlier handle before reopening; on the first call icdev
                            // is still IntPtr.Zero, and any exception from this call is swallowed
                            // so the open still runs.
                            hc_exit(icdev);
                        }
                        catch { }
                        if (cardPortType == CardPortType.Usb)
                        {
                            // USB readers are opened with port number 100, serial ones with the
                            // zero-based port.
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        }
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        // A handle not above zero means the open failed, and the failure result is
                        // returned as it stands.
                        if (icdev.ToInt32() > 0)
                        {
                            byte[] state = new byte[30];
                            st = rf_get_status(icdev, state);
                            if (st == 0)
                            {
                                result.bResult = true;
                                result.errMsg = "连接成功";
                                // Appends twelve F characters and keeps the first 12, so "123456"
                                // becomes "123456FFFFFF" and any text longer than 12 characters is
                                // cut; the 12 characters are then handed to
                                // StringOp.strToToHexByte to build the key buffer.
                                string s = CardCheckPwd;
                                s += "FFFFFFFFFFFF";
                                s = s.Substring(0, 12);
                                byte[] plainkey = new byte[6];
                                plainkey = StringOp.strToToHexByte(s);
                                byte mode = 0x00;
                                // Loads the same key in mode 0 for each of the 16 sectors; the
                                // loop keeps going after a failure, so later sectors are still
                                // loaded.
                                for (byte i = 0; i < 16; i++)
                                {
                                    st = rf_load_key(icdev, mode, i, plainkey);
                                    if (st != 0)
                                    {
                                        string aa = Convert.ToString(i);
                                        result.errMsg = "读取装载密码错误";
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Polls for a card with rf_card on the current handle without reopening it; returns true
        /// only for status 0, and false for RD or after a logged exception.
        /// </summary>
        public bool FindCard()
        {
            bool flag = false;
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        st = rf_card(icdev, 1, snr);
                        if (st == 0)
                        {
                            flag = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
            }
            return flag;
        }
        /// <summary>
        /// Opens a fresh handle, selects the card, authenticates sector 0 with the configured key
        /// and returns block 1 as text in oResult. When that key fails it retries with the all-F
        /// key: success there reports a new card, failure a password error, both with bResult
        /// false. Only a successful read reaches the beep and hc_exit; the early returns leave the
        /// handle open.
        /// </summary>
        public Result ReadData()
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "读卡失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        try
                        {
                            hc_exit(icdev);
                        }
                        catch { }
                        if (cardPortType == CardPortType.Usb)
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (!(icdev.ToInt32() > 0))
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }
                        st = rf_card(icdev, 1, snr);
                        if (st != 0)
                        {
                            result.errMsg = "没有找到会员卡";
                            return result;
                        }
                        string s = CardCheckPwd;
                        s += "FFFFFFFFFFFF";
                        s = s.Substring(0, 12);
                        byte[] plainkey = new byte[6];
                        plainkey = StringOp.strToToHexByte(s);
                        // Only sector 0 gets the key here, which is the only sector authenticated
                        // below.
                        st = rf_load_key(icdev, 0x00, 0, plainkey);
                        if (st != 0)
                        {
                            result.errMsg = "装载密码错误";
                            return result;
                        }
                        byte secnr = 0;
                        st = rf_authentication(icdev, 0, secnr);
                        if (st != 0)
                        {
                            // A failed authentication is followed by a fresh rf_card before the
                            // retry; if the card no longer answers, the no-card message is
                            // returned.
                            st = rf_card(icdev, 1, snr);
                            if (st != 0)
                            {
                                result.errMsg = "没有找到会员卡";
                                return result;
                            }
                            // The concatenation and Substring follow the same shape as the
                            // password path and still yield exactly twelve F characters.
                            s = "FFFFFFFFFFFF";
                            s += "FFFFFFFFFFFF";
                            s = s.Substring(0, 12);
                            byte[] keybuff = new byte[6];
                            keybuff = StringOp.strToToHexByte(s);
                            st = rf_load_key(icdev, 0x00, 0, keybuff);
                            if (st != 0)
                            {
                                result.errMsg = "装载密码错误";
                                return result;
                            }
                            st = rf_authentication(icdev, 0, secnr);
                            // Success with the all-F key means the card still has its initial key,
                            // so it is reported as new instead of being read.
                            if (st == 0)
                            {
                                result.errMsg = "发现一张新卡";
                                //发现一张新卡
                                return result;
                            }
                            else
                            {
                                result.errMsg = "验证密码错误";
                                //验证密码错误
                                return result;
                            }
                        }
                        byte[] str = new byte[32];
                        // With secnr 0 this reads block 0 * 4 + 1 = 1, the same block WriteData
                        // fills.
                        st = rf_read(icdev, Convert.ToByte(secnr * 4 + 1), str);
                        if (st != 0)
                        {
                            result.errMsg = "读取数据错误";
                            return result;
                        }
                        else
                        {
                            // All 32 buffer bytes are decoded with the system default encoding, so
                            // bytes beyond the stored data come through as NUL characters in the
                            // string.
                            result.oResult = System.Text.Encoding.Default.GetString(str);
                            result.errMsg = "读取数据正确";
                            result.bResult = true;
                        }
                        // Reached only after a successful read: the reader beeps and the handle is
                        // closed.
                        rf_beep(icdev, 25);
                        hc_exit(icdev);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Writes up to 16 bytes to block 1 of a card that still accepts the all-F key, then
        /// replaces sector 0's keys with the padded CardCheckPwd. A card already keyed with
        /// anything else fails authentication and is rejected. bResult is true only when both the
        /// write and the key change succeed; halt and close follow either outcome of the write but
        /// not the earlier returns.
        /// </summary>
        public Result WriteData(string data)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "写入数据失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        try
                        {
                            hc_exit(icdev);
                        }
                        catch { }
                        if (cardPortType == CardPortType.Usb)
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (!(icdev.ToInt32() > 0))
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }

                        st = rf_card(icdev, 1, snr);
                        if (st != 0)
                        {
                            result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return result;
                        }

                        byte secnr = 0;
                        string s = "FFFFFFFFFFFF";
                        byte[] plainkey = new byte[6];
                        plainkey = StringOp.strToToHexByte(s);
                        // Loads the all-F key for sectors 0 and 1; whether this worked is judged
                        // only by the sector 0 authentication that follows.
                        st = rf_load_key(icdev, 0x00, 0, plainkey);
                        st = rf_load_key(icdev, 0x00, 1, plainkey);
                        st = rf_authentication(icdev, 0, secnr);
                        if (st != 0)
                        {
                            result.errMsg = "初始密码错误，可能此卡不是新卡，换一张新卡重试";
                            return result;
                        }
                        // Block data is 16 bytes: longer text is cut after 16 encoded bytes and
                        // shorter text is zero-padded, so "AB" in an ASCII-compatible default
                        // encoding gives 0x41 0x42 followed by 14 zero bytes.
                        byte[] str = new byte[16];
                        byte[] dataBytes = System.Text.Encoding.Default.GetBytes(data);
                        Array.Copy(dataBytes, str, Math.Min(dataBytes.Length, str.Length));
                        st = rf_write(icdev, Convert.ToByte(secnr * 4 + 1), str);
                        if (st != 0)
                        {
                            result.errMsg = "写卡错误";
                        }
                        else
                        {
                            //写卡成功修改密码
                            s = CardCheckPwd;
                            // Uses the same F padding as Connect and ReadData, so ReadData can
                            // later authenticate this card with the same CardCheckPwd.
                            s += "FFFFFFFFFFFF";
                            s = s.Substring(0, 12);       
                            byte[] keya = new byte[6];
                            keya = StringOp.strToToHexByte(s);
                            byte[] keyb = new byte[6];
                            keyb = StringOp.strToToHexByte(s);
                            // Passes the same key as key A and key B with byte values 0, 0, 0, 1,
                            // 0 for sector 0; a nonzero status leaves the data written but reports
                            // the key change as failed.
                            st = rf_changeb3(icdev, secnr, keya, 0x00, 0x00, 0x00, 0x01, 0x00, keyb);
                            if (st == 0)
                            {
                                result.bResult = true;
                                result.errMsg = "写卡成功";
                            }
                            else
                            {
                                result.errMsg = "写卡修改密码错误";
                            }
                        }
                        // Halts the card and closes the handle whether or not the write and key
                        // change succeeded.
                        rf_halt(icdev);
                        hc_exit(icdev);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sends rf_halt on the current handle; the local st shadows the property, so the stored
        /// status is left unchanged.
        /// </summary>
        public Result BreakCardOp()
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "中断失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        int st = rf_halt(icdev);
                        if (st == 0)
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Tests a password against sector 0 on the current handle without reopening it, by loading
        /// the padded key, selecting the card and authenticating. The key is loaded before rf_card,
        /// so a missing card is only reported after a successful load. Nothing is halted or closed
        /// here, and the local st leaves the stored status untouched.
        /// </summary>
        public Result CheckPwd(string pwd)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "密码验证失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        // Same padding as Connect: twelve F characters are appended and the text
                        // is cut to 12.
                        string s = pwd;
                        s += "FFFFFFFFFFFF";
                        s = s.Substring(0, 12);
                        byte[] plainkey = new byte[6];
                        plainkey = StringOp.strToToHexByte(s);
                        int st = rf_load_key(icdev, 0x00, 0, plainkey);
                        if (st != 0)
                        {
                            result.errMsg = "装载密码错误";
                        }
                        else
                        {
                            //执行验证
                            st = rf_card(icdev, 1, snr);
                            if (st != 0)
                            {
                                result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                                return result;
                            }
                            st = rf_authentication(icdev, 0, 0);
                            if (st != 0)
                            {
                                result.errMsg = "验证密码错误";
                            }
                            else
                            {
                                result.bResult = true;
                                result.errMsg = "验证成功";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Restores the all-F key on a card whose current key is pwd by reopening the reader,
        /// selecting the card, authenticating sector 0 with the padded pwd and rewriting that
        /// sector's keys. It reverses WriteData's key change, so after success WriteData's all-F
        /// authentication accepts the card again.
        /// </summary>
        public Result ResetPwd(string pwd)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "恢复初始密码失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        try
                        {
                            hc_exit(icdev);
                        }
                        catch { }

                        if (cardPortType == CardPortType.Usb)
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (!(icdev.ToInt32() > 0))
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }
                        st = rf_card(icdev, 1, snr);
                        if (st != 0)
                        {
                            result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return result;
                        }

                        byte secnr = 0;
                        // For example pwd "A1B2" becomes "A1B2FFFFFFFF" before conversion to key
                        // bytes.
                        string s = pwd + "FFFFFFFFFFFF";
                        s = s.Substring(0, 12);
                        byte[] plainkey = new byte[6];
                        plainkey = StringOp.strToToHexByte(s);
                        // As in WriteData, only the authentication status decides whether to
                        // continue.
                        st = rf_load_key(icdev, 0x00, 0, plainkey);
                        st = rf_load_key(icdev, 0x00, 1, plainkey);
                        st = rf_authentication(icdev, 0, secnr);
                        if (st != 0)
                        {
                            result.errMsg = "密码验证错误";
                            return result;
                        }
                        s = "FFFFFFFFFFFF";
                        byte[] keya = new byte[6];
                        keya = StringOp.strToToHexByte(s);
                        byte[] keyb = new byte[6];
                        keyb = StringOp.strToToHexByte(s);
                        // Same byte values as WriteData, with the all-F key as both key A and key
                        // B.
                        st = rf_changeb3(icdev, secnr, keya, 0x00, 0x00, 0x00, 0x01, 0x00, keyb);
                        if (st == 0)
                        {
                            result.bResult = true;
                            result.errMsg = "恢复密码成功";
                        }
                        else
                        {
                            result.errMsg = "恢复密码失败";
                        }
                        rf_halt(icdev);
                        hc_exit(icdev);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sends rf_pro_rst on the current handle into a 256-byte buffer, and status 0 counts as
        /// success. The first reply byte is used as the length for hex_a, which writes into a
        /// 512-byte buffer with room for two characters for each of up to 256 bytes.
        /// </summary>
        public Result ReSet()
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "重置失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        byte[] str = new byte[256];
                        byte[] str1 = new byte[512];
                        st = rf_pro_rst(icdev, str);
                        if (st == 0)
                        {
                            hex_a(str, str1, str[0]);
                            result.bResult = true;
                            result.errMsg = "重置成功";
                        }
                        else
                        {
                            result.errMsg = "重置失败";
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Closes the current handle and reports success only when hc_exit returns 0; icdev keeps
        /// its old value, and the next Connect, ReadData, WriteData or ResetPwd opens a new handle
        /// before use.
        /// </summary>
        public Result Exit()
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "断开失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        st = hc_exit(icdev);
                        if (st == 0)
                        {
                            result.bResult = true;
                            result.errMsg = "断开成功";
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
            }
            return result;
        }
    }
}
