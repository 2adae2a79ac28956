/*
 * Drives a contactless card reader through the native hcrf32.dll library and exposes the results
 * through the ICard members as Result objects or booleans. Every public operation switches on the
 * stored card flag; only CardFlags.RF does any work, while RD and any other value return the
 * preset failure. Connect stores the flag, port, rate and password; ReadData, WriteData and
 * ResetPwd use those values to reopen the device on each call, and FindCard, CheckPwd,
 * BreakCardOp, ReSet and Exit use the stored handle as is. Card keys are built from a password
 * padded with 'F' and cut to 12 characters, and the card data lives in block 1 of sector 0.
 */
using System;
using System.Linq;
using System.Text;
using MILELOR.Cloud.POS.Model;
using System.Runtime.InteropServices;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// Card reader wrapper for the RF path; instance state (handle, last status, serial buffer,
    /// settings) is shared by all methods, so Connect must run before the others can pick the RF
    /// branch or know which port and key to use.
    /// </summary>
    public class CardBW230YNew:ICard
    {
        #region --DllImport
        /// <summary>
        /// All imports below target hcrf32.dll; callers treat a short return of 0 as success and
        /// any other value as failure, and pass the IntPtr handle returned by hc_init as icdev.
        /// </summary>
        [DllImport("hcrf32.dll", EntryPoint = "hc_init", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr hc_init(
          short port,
          int baud);
        [DllImport("hcrf32.dll", EntryPoint = "hc_exit", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short hc_exit(IntPtr icdev);
        [DllImport("hcrf32.dll", EntryPoint = "rf_beep", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_beep(IntPtr icdev, int msec);
        [DllImport("hcrf32.dll", EntryPoint = "rf_get_status", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_get_status(IntPtr icdev, byte[] state);
        [DllImport("hcrf32.dll", EntryPoint = "rf_load_key", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_load_key(IntPtr icdev, byte mode, byte secnr, byte[] keybuff);
        [DllImport("hcrf32.dll", EntryPoint = "rf_load_key_hex", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_load_key_hex(IntPtr icdev, byte mode, byte secnr, byte[] keybuff);
        /// <summary>
        /// a_hex and hex_a take no device handle; they convert between the buffers passed in, with
        /// len as the count that the library is told to process.
        /// </summary>
        [DllImport("hcrf32.dll", EntryPoint = "a_hex", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short a_hex(byte[] asc, byte[] hex, short len);
        [DllImport("hcrf32.dll", EntryPoint = "hex_a", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short hex_a(byte[] hex, byte[] asc, short len);
        [DllImport("hcrf32.dll", EntryPoint = "rf_reset", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_reset(IntPtr icdev, short msec);
        [DllImport("hcrf32.dll", EntryPoint = "rf_request", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_request(IntPtr icdev, byte mode, out ushort tagtype);
        [DllImport("hcrf32.dll", EntryPoint = "rf_anticoll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_anticoll(IntPtr icdev, byte bcnt, out uint snr);
        [DllImport("hcrf32.dll", EntryPoint = "rf_select", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_select(IntPtr icdev, uint snr, out byte size);
        [DllImport("hcrf32.dll", EntryPoint = "rf_card", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_card(IntPtr icdev, byte mode, byte[] snr);
        [DllImport("hcrf32.dll", EntryPoint = "rf_authentication", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_authentication(IntPtr icdev, byte mode, byte secnr);
        [DllImport("hcrf32.dll", EntryPoint = "rf_authentication_2", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_authentication_2(IntPtr icdev, byte mode, byte keynr, byte blocknr);
        [DllImport("hcrf32.dll", EntryPoint = "rf_read", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_read(IntPtr icdev, byte blocknr, byte[] databuff);
        [DllImport("hcrf32.dll", EntryPoint = "rf_read_hex", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_read_hex(IntPtr icdev, byte blocknr, byte[] databuff);
        [DllImport("hcrf32.dll", EntryPoint = "rf_write_hex", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_write_hex(IntPtr icdev, int blocknr, byte[] databuff);
        [DllImport("hcrf32.dll", EntryPoint = "rf_write", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_write(IntPtr icdev, byte blocknr, byte[] databuff);
        [DllImport("hcrf32.dll", EntryPoint = "rf_halt", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_halt(IntPtr icdev);
        /// <summary>
        /// rf_changeb3 receives the sector, two 6-byte key buffers and five single-byte values; the
        /// callers pass those five bytes through unchanged.
        /// </summary>
        [DllImport("hcrf32.dll", EntryPoint = "rf_changeb3", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_changeb3(IntPtr icdev, byte sector, byte[] keya, byte B0, byte B1, byte B2, byte B3, byte Bk, byte[] keyb);
        [DllImport("hcrf32.dll", EntryPoint = "rf_pro_rst", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_pro_rst(IntPtr icdev, byte[] _Data);
        [DllImport("hcrf32.dll", EntryPoint = "rf_pro_trn", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_pro_trn(IntPtr icdev, byte[] problock, byte[]  recv);
        [DllImport("hcrf32.dll", EntryPoint = "rf_ctl_mode", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_ctl_mode(IntPtr icdev, byte mode);
        /// <summary>
        /// Imports from here that give only the DLL name use the DllImport defaults, Winapi calling
        /// convention and Ansi character set, instead of the explicit Auto/StdCall settings above.
        /// </summary>
        [DllImport("hcrf32.dll")]
        public static extern short rf_setbright(IntPtr icdev, byte bright);
        [DllImport("hcrf32.dll")]
        public static extern short rf_disp_mode(IntPtr icdev, byte mode);
        [DllImport("hcrf32.dll")]
        public static extern short rf_settime(IntPtr icdev, byte[] time);
        /// <summary>
        /// Unlike the Auto imports, this one marshals the time string as Ansi.
        /// </summary>
        [DllImport("hcrf32.dll", EntryPoint = "rf_settimehex", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_settimehex(IntPtr icdev, string time);
        [DllImport("hcrf32.dll", EntryPoint = "rf_CtlBackLight", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_CtlBackLight(IntPtr icdev, byte cOpenFlag);
        [DllImport("hcrf32.dll", EntryPoint = "rf_LcdClrScrn", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_LcdClrScrn(IntPtr icdev, byte cLine);
        [DllImport("hcrf32.dll", EntryPoint = "rf_DispMainMenu", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_DispMainMenu(IntPtr icdev);
        [DllImport("hcrf32.dll", EntryPoint = "rf_DispLcd", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_DispLcd(IntPtr icdev, byte line, byte type);
        [DllImport("hcrf32.dll", EntryPoint = "rf_DispInfo", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_DispInfo(IntPtr icdev, byte line, byte offset, byte[] data);
        [DllImport("hcrf32.dll", EntryPoint = "rf_disp8", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern short rf_disp8(IntPtr icdev, short disp_len, byte[] disp_str);
        /// <summary>
        /// hc_initval, rf_readval, rf_increment and rf_decrement address a block by byte number and
        /// carry a 32-bit unsigned value.
        /// </summary>
        [DllImport("hcrf32.dll")]
        public static extern short hc_initval(IntPtr icdev, byte _Adr, uint _Value);
        [DllImport("hcrf32.dll")]
        public static extern short rf_readval(IntPtr icdev, byte _Adr,
out uint _Value);
        [DllImport("hcrf32.dll")]
        public static extern short rf_increment(IntPtr icdev, byte _Adr, uint _Value);
        [DllImport("hcrf32.dll")]
        public static extern short rf_decrement(IntPtr icdev, byte _Adr,
uint _Value);
      
        #endregion
        /// <summary>
        /// 读卡器标识
        /// </summary>
        protected CardFlags cardFlag { get; set; }
        /// <summary>
        /// Selects the port branch in every reinitialization: Usb uses a fixed port argument,
        /// anything else uses ComNum.
        /// </summary>
        protected CardPortType cardPortType { get; set; }
        /// <summary>
        /// Device handle from hc_init; overwritten on each reopen and shared by the methods that do
        /// not reopen.
        /// </summary>
        protected IntPtr icdev { get; set; }
        /// <summary>
        /// Status of the last native call; each method overwrites it, so it reflects only the most
        /// recent step.
        /// </summary>
        protected short st { get; set; }
        /// <summary>
        /// Password used to build the working card key; see Connect for the padding rule.
        /// </summary>
        protected string CardCheckPwd = string.Empty;
        protected int Rate = 9600;
        /// <summary>
        /// One-based COM port number; it is reduced by one before being passed to hc_init, so COM1
        /// becomes port 0.
        /// </summary>
        protected int ComNum = 1;
        /// <summary>
        /// Receives the card serial written by rf_card; it is reused by every call and never
        /// cleared.
        /// </summary>
        protected byte[] snr = new byte[5];

        /// <summary>
        /// 连接并初始化会员卡
        /// </summary>
        public Result Connect(CardFlags cFlag,CardPortType cPortType, string cCheckPwd, int rate = 9600, int comNum = 1)
        {
            // Settings are stored before any device call, so they persist even when the connection
            // fails and are reused later by the reopening methods.
            this.cardFlag = cFlag;
            cardPortType = cPortType;
            CardCheckPwd = cCheckPwd;
            Rate = rate;
            ComNum = comNum;
            // The result starts as a failure and is changed only on the success path, so RD,
            // unknown flags and exceptions all return "connection failed".
            Result rlt = new Result();
            rlt.bResult = false;
            rlt.errMsg = "连接失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        try
                        {
                            // Closes any earlier handle first; an exception here is swallowed so
                            // that reinitialization still proceeds on the first call or with a
                            // stale handle.
                            hc_exit(icdev);
                        }
                        catch
                        {
                        }
                        // USB passes port 100; serial passes ComNum - 1 cast to short, and both
                        // pass the stored Rate.
                        if (cardPortType == CardPortType.Usb)
                        {
                            icdev = hc_init(100, Convert.ToInt32(Rate));

                        }
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        // Only a positive handle value is treated as an open device; otherwise the
                        // preset failure is returned.
                        if (icdev.ToInt32() > 0)
                        {
                            byte[] statbuff;
                            statbuff = new byte[30];
                            // A status query on the new handle confirms that the reader answers
                            // before the connection is reported as successful.
                            st = rf_get_status(icdev, statbuff);

                            if (st == 0)
                            {
                                // Success is set before the key loading loop, so a later load
                                // failure changes only errMsg and leaves bResult true.
                                rlt.bResult = true;
                                rlt.errMsg = "连接成功";
                                byte[] keyb;
                                string strKey = this.CardCheckPwd;
                                // Padding then truncating to 12 characters gives a fixed-length
                                // key text: "123456" becomes "123456FFFFFF", "" or null (string
                                // concatenation treats null as empty) becomes "FFFFFFFFFFFF", and
                                // any character beyond the twelfth is dropped.
                                strKey += "FFFFFFFFFFFF";
                                strKey = strKey.Substring(0, 12);
                                keyb = StringOp.strToToHexByte(strKey);

                                // The same key is loaded with mode 0 into sectors 0 through 15,
                                // one call per sector.
                                byte mode = 0;
                                // 装载密码
                                for (byte sec = 0; sec < 16; sec++)
                                {
                                    st = rf_load_key(icdev, mode, sec, keyb);
                                    // A failing sector records the error message and the loop goes
                                    // on to the next sector, so all 16 loads are attempted.
                                    if (st != 0)
                                    {
                                        string ssd = Convert.ToString(sec);
                                        rlt.errMsg = "读取装载密码错误";
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Native or conversion exceptions are logged and the method still returns
                        // the preset or partly filled result.
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
                default:
                    break;
            }

            return rlt;
        }
        /// <summary>
        /// 查找会员卡
        /// </summary>
        /// <returns></returns>
        public bool FindCard()
        {
            // Returns true only in the RF branch when rf_card reports status 0; no reconnect is
            // done, so it depends on the handle left by an earlier call.
            bool rlt = false;
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        // rf_card with mode 1 fills snr with the detected card serial.
                        st = rf_card(icdev, 1, snr);
                        if (st == 0)
                        {
                            rlt = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
                default:
                    break;
            }
            return rlt;
        }
        /// <summary>
        /// Reopens the device, selects the card, authenticates sector 0 with the stored password
        /// and returns the text of block 1 in oResult; a card that opens only with the all-'F' key
        /// is reported as a new card with bResult false.
        /// </summary>
        public Result ReadData()
        {
            Result rlt = new Result();
            rlt.bResult = false;
            rlt.errMsg = "读卡失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        try
                        {
                            // Same close-then-reopen sequence as Connect, so ReadData works even
                            // if Connect's handle was closed by an earlier read or write.
                            hc_exit(icdev);
                        }
                        catch
                        {

                        }
                        if (cardPortType == CardPortType.Usb)
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        // Early returns from here on skip the closing hc_exit and leave the device
                        // open; the next reopening call closes it with its leading hc_exit.
                        if (icdev.ToInt32() <= 0)
                        {
                            rlt.errMsg = "连接失败";
                            return rlt;
                        }
                        // A card must be selected before its key can be authenticated.
                        st = rf_card(icdev, 1, snr);
                        if (st != 0)
                        {
                            rlt.errMsg = "没有找到会员卡";
                            return rlt;
                        }

                        byte[] key_a;
                        string strKey = this.CardCheckPwd;
                        strKey += "FFFFFFFFFFFF";
                        strKey = strKey.Substring(0, 12);
                        // The key comes from the stored password with the same 12-character
                        // padding as Connect, and is loaded only for sector 0 here.
                        key_a = StringOp.strToToHexByte(strKey);
                        byte mode = 0;
                        byte sec = (byte)0;

                        // 装载密码
                        st = rf_load_key(icdev, mode, sec, key_a);
                        // A load failure returns at once, before any authentication is attempted.
                        if (st != 0)
                        {
                            rlt.errMsg = "装载密码错误";
                            return rlt;
                        }

                        byte section = 0;
                        // 验证密码
                        st = rf_authentication(icdev, mode, section);

                        // Authentication with the stored password failed; the card is selected
                        // again and the all-'F' key is tried to tell a new card from a wrong
                        // password.
                        if (st != 0)
                        {
                            // 用初始化密码在验证一次
                            st = rf_card(icdev, 1, snr);
                            if (st != 0)
                            {
                                rlt.errMsg = "没有找到会员卡";
                                return rlt;
                            }
                            // The repeated padding and substring leave the key text at exactly
                            // twelve 'F' characters.
                            strKey = "FFFFFFFFFFFF";
                            strKey += "FFFFFFFFFFFF";
                            strKey = strKey.Substring(0, 12);
                            key_a = StringOp.strToToHexByte(strKey);
                            st = rf_load_key(icdev, mode, sec, key_a);
                            if (st != 0)
                            {
                                rlt.errMsg = "装载密码错误";
                                return rlt;
                            }
                            st = rf_authentication(icdev, mode, section);
                            // Success with the all-'F' key means the card has not been written by
                            // WriteData; this is still returned as a failure, with only the
                            // message telling the cases apart.
                            if (st == 0)
                            {
                                rlt.errMsg = "发现一张新卡";
                                return rlt;
                            }
                            else
                            {
                                rlt.errMsg = "验证密码错误";
                                return rlt;
                            }
                        }
                        Byte[] buffer = new byte[32];
                        // Block number is section * 4 + 1; with section 0 that is block 1, the
                        // same block WriteData writes.
                        st = rf_read(icdev, (byte)((section * 4) + 1), buffer);
                        if (st != 0)
                        {
                            rlt.errMsg = "读取数据错误";
                            return rlt;
                        }
                        // All 32 buffer bytes are decoded with Encoding.Default, so any trailing
                        // zero bytes appear as '\0' characters in the returned string.
                        rlt.oResult = System.Text.Encoding.Default.GetString(buffer);
                        rlt.errMsg = "读取数据正确";
                        rlt.bResult = true;
                        // The beep and the closing hc_exit run only after a successful read.
                        rf_beep(icdev, 25);
                        hc_exit(icdev);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
                default:
                    break;
            }
            return rlt;
        }
        /// <summary>
        /// Writes up to 16 bytes of data to block 1 of a card that still opens with the all-'F'
        /// key, then calls rf_changeb3 on sector 0 with the key built from the stored password;
        /// bResult is true only if both steps succeed.
        /// </summary>
        public Result WriteData(string data)
        {
            Result rlt = new Result();
            rlt.bResult = false;
            rlt.errMsg = "写入数据失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        try
                        {
                            // Close and reopen with the stored port settings, as in ReadData.
                            hc_exit(icdev);
                        }
                        catch
                        {

                        }
                        if (cardPortType == CardPortType.Usb)
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (icdev.ToInt32() <= 0)
                        {
                            rlt.errMsg = "连接失败";
                            return rlt;
                        }
                        // Without a selected card, authentication below could not run, so the
                        // method stops here.
                        st = rf_card(icdev, 1, snr);
                        if (st != 0)
                        {
                            rlt.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return rlt;
                        }

                        byte[] key_a;
                        // Writing accepts only a card still on the all-'F' key, which the error
                        // message below calls the initial password.
                        string strKey = "FFFFFFFFFFFF";
                        byte _Mode = 0;
                        byte _Sector = (Byte)0x00;

                        key_a = StringOp.strToToHexByte(strKey);
                        // 装载密码
                        st = rf_load_key(icdev, _Mode, _Sector, key_a);
                        // Both load results are overwritten without being checked; only the
                        // authentication status decides whether to continue.
                        st = rf_load_key(icdev, _Mode, (byte)0x01, key_a);
                        // 验证密码
                        st = rf_authentication(icdev, _Mode, _Sector);
                        // A failure here means sector 0 does not open with the all-'F' key,
                        // usually because WriteData already changed its key.
                        if (st != 0)
                        {
                            rlt.errMsg = "初始密码错误，可能此卡不是新卡，换一张新卡重试";
                            return rlt;
                        }

                        // The block buffer is fixed at 16 bytes, and the bytes not copied stay
                        // zero.
                        byte[] writeBuffer = new byte[16];
                        // A null data argument makes GetBytes throw ArgumentNullException, which
                        // the outer catch logs, returning the preset failure.
                        byte[] dataBytes = System.Text.Encoding.Default.GetBytes(data);
                        // Copies at most 16 bytes: "ABC" gives 3 data bytes and 13 zeros, and a
                        // 20-byte encoding keeps only its first 16 bytes, which with a multi-byte
                        // encoding can split a character.
                        Array.Copy(dataBytes, 0, writeBuffer, 0, Math.Min(dataBytes.Length, writeBuffer.Length));

                        // Block 1 (sector 0 * 4 + 1) is the block ReadData later reads.
                        st = rf_write(icdev, (byte)(_Sector * 4 + 1), writeBuffer);
                        if (st != 0)
                        {
                            rlt.errMsg = "写卡错误";
                        }
                        else
                        {

                            // New key for sector 0, built from the stored password with the same
                            // padding rule, is passed as both key arguments of rf_changeb3.
                            string pwd = this.CardCheckPwd;
                            pwd += "FFFFFFFFFFFF";
                            pwd = pwd.Substring(0, 12);
                            byte[] encryptPwd = StringOp.strToToHexByte(pwd);
                            byte[] encryptPwd2 = StringOp.strToToHexByte(pwd);
                            // The five single-byte arguments are the same as in ResetPwd, so the
                            // two methods differ only in the keys they pass.
                            st = rf_changeb3(icdev, _Sector, encryptPwd, 0x00, 0x00, 0x00, 0x01, 0x00,
                                encryptPwd2);
                            // After a failed write the key change is skipped, so the card stays on
                            // the all-'F' key and can be written again.
                            if (st == 0)
                            {
                                rlt.bResult = true;
                                rlt.errMsg = "写卡成功";
                            }
                            else
                            {
                                rlt.errMsg = "写卡修改密码错误";
                            }
                        }

                        // Halt and close run after both write outcomes, but not after the early
                        // returns above.
                        rf_halt(icdev);
                        hc_exit(icdev);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
                default:
                    break;
            }
            return rlt;
        }

        /// <summary>
        /// Calls rf_halt on the stored handle without reopening; success means status 0.
        /// </summary>
        public Result BreakCardOp()
        {
            Result rlt = new Result();
            rlt.bResult = false;
            rlt.errMsg = "中断失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        int rdo = rf_halt(icdev);
                        if (rdo == 0)
                        {
                            rlt.bResult = true;
                            rlt.errMsg = "成功";
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
                default:
                    break;
            }
            return rlt;
        }
        /// <summary>
        /// Checks a given password against sector 0 on the stored handle without reopening: the key
        /// is loaded, the card is selected, then sector 0 is authenticated.
        /// </summary>
        public Result CheckPwd(string pwd)
        {
            Result rlt = new Result();
            rlt.bResult = false;
            rlt.errMsg = "密码验证失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        // The key comes from the pwd parameter, not from CardCheckPwd, with the
                        // same pad-and-truncate rule.
                        string strPwd = pwd;
                        strPwd += "FFFFFFFFFFFF";
                        strPwd = strPwd.Substring(0, 12);
                        byte[] pwdbyte = StringOp.strToToHexByte(strPwd);
                        byte nMode = 0;

                        // The key is loaded before the card is selected; a load failure skips
                        // selection and returns "load password error".
                        int rdo = rf_load_key(icdev, nMode, 0, pwdbyte);
                        if (rdo != 0)
                        {
                            rlt.errMsg = "装载密码错误";
                        }
                        else
                        {
                            // The card is selected only after a successful key load; without a
                            // card the method returns early.
                            rdo = rf_card(icdev, 1, snr);
                            if (rdo != 0)
                            {
                                rlt.errMsg = "没有发现卡，请确认会员卡就正确放好";
                                return rlt;
                            }
                            // Status 0 from authentication is the only path to bResult true; the
                            // card is neither halted nor closed afterwards.
                            rdo = rf_authentication(icdev, nMode, 0);
                            if (rdo != 0)
                            {
                                rlt.errMsg = "验证密码错误";
                            }
                            else
                            {
                                rlt.bResult = true;
                                rlt.errMsg = "验证成功";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
                default:
                    break;
            }
            return rlt;
        }
        /// <summary>
        /// Reopens the device, authenticates sector 0 with the given password and calls rf_changeb3
        /// with all-'F' keys, which puts the card back on the key that WriteData accepts.
        /// </summary>
        public Result ResetPwd(string pwd)
        {
            Result rlt = new Result();
            rlt.bResult = false;
            rlt.errMsg = "恢复初始密码失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        try
                        {
                            // Close and reopen as in ReadData, so this does not depend on an
                            // earlier Connect handle being open.
                            hc_exit(icdev);
                        }
                        catch
                        {

                        }
                        if (cardPortType == CardPortType.Usb)
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));

                        if (icdev.ToInt32() <= 0)
                        {
                            rlt.errMsg = "连接失败";
                            return rlt;
                        }
                        st = rf_card(icdev, 1, snr);
                        if (st != 0)
                        {
                            rlt.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return rlt;
                        }

                        byte[] key_a;
                        // The caller's password, padded and cut to 12 characters, must match the
                        // key that WriteData set from CardCheckPwd.
                        string strKey = pwd + "FFFFFFFFFFFF";
                        
                        byte _Mode = 0;
                        byte _Sector = (Byte)0x00;

                        strKey = strKey.Substring(0, 12);
                        key_a = StringOp.strToToHexByte(strKey);
                        // 装载密码
                        st = rf_load_key(icdev, _Mode, _Sector, key_a);
                        // Both load results are overwritten, as in WriteData; only authentication
                        // of sector 0 is checked.
                        st = rf_load_key(icdev, _Mode, (byte)0x01, key_a);
                        // 验证密码
                        st = rf_authentication(icdev, _Mode, _Sector);
                        // A wrong password ends the method here with the key left unchanged and
                        // the device still open.
                        if (st != 0)
                        {
                            rlt.errMsg = "密码验证错误";
                            return rlt;
                        }

                        // Both key buffers are the all-'F' key that WriteData checks for, so a
                        // reset card can be written again.
                        byte[] defaultKeyA = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        byte[] defaultKeyB = StringOp.strToToHexByte("FFFFFFFFFFFF");

                        // Same five single-byte arguments as in WriteData; only the key arguments
                        // differ.
                        st = rf_changeb3(icdev, _Sector, defaultKeyA, 0x00, 0x00, 0x00, 0x01, 0x00,
                            defaultKeyB);
                        if (st == 0)
                        {
                            rlt.bResult = true;
                            rlt.errMsg = "恢复密码成功";
                        }
                        else
                        {
                            rlt.errMsg = "恢复密码失败";
                        }
                        // Halt and close run after both outcomes of the key change, not after the
                        // early returns.
                        rf_halt(icdev);
                        hc_exit(icdev);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
                default:
                    break;
            }
            return rlt;
        }

        /// <summary>
        /// Calls rf_pro_rst on the stored handle and reports success when it returns 0; the
        /// returned data is converted but not placed in the result.
        /// </summary>
        public Result ReSet()
        {
            Result rlt = new Result();
            rlt.bResult = false;
            rlt.errMsg = "重置失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    try
                    {
                        // The output buffer is twice the size of the input buffer, matching the
                        // hex_a conversion into resultInfo.
                        byte[] tmpData = new byte[256];
                        byte[] resultInfo = new byte[512];

                        st = rf_pro_rst(icdev, tmpData);
                        if (st == 0)
                        {
                            // The first byte of the reply is used as the length passed to hex_a.
                            hex_a(tmpData, resultInfo, tmpData[0]);
                            rlt.bResult = true;
                            rlt.errMsg = "重置成功";
                        }
                        else
                        {
                            rlt.errMsg = "重置失败";
                        }
                    }
                    catch(Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
                default:
                    break;
            }
            return rlt;
        }

        /// <summary>
        /// Calls hc_exit on the stored handle and reports success only for status 0; the handle
        /// field is not cleared.
        /// </summary>
        public Result Exit()
        {
            Result rlt = new Result();
            rlt.bResult = false;
            rlt.errMsg = "断开失败";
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
                            rlt.bResult = true;
                            rlt.errMsg = "断开成功";
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;

                default:
                    break;
            }
            return rlt;
        }
    }
}
