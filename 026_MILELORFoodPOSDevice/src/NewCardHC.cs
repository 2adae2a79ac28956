/*
 * Drives an RF card reader through native functions in Newhcrf32.dll to connect, detect a card,
 * read and write a 16-byte record in block 1, and set or restore the keys of sector 0. Each public
 * method switches on the card flag stored by Connect and acts only for CardFlags.RF; any other
 * flag returns the preset failure result unchanged. Connect stores the port, baud rate and key,
 * and ReadData, WriteData and ResetPwd use those stored values to close and reopen the device
 * themselves, while FindCard, CheckPwd, BreakCardOp, ReSet and Exit reuse whatever handle is
 * current. The handle icdev, the status st and the snr buffer are instance state overwritten by
 * every call, with no locking. Outcomes return as a BizResult whose errMsg carries a Chinese
 * status text.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.POS.Device
{
    public class NewCardHC : ICard
    {
        #region 声明Dll所有要用到的方法

        /// <summary>
        /// Every entry point except hc_init returns a short status that the methods below treat as
        /// success only when it equals 0; hc_init instead returns the device handle kept in icdev.
        /// </summary>
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern IntPtr hc_init(short port, int baud);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short hc_exit(IntPtr icdev);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_beep(IntPtr icdev, int msec);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_get_status(IntPtr icdev, byte[] state);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_load_key(IntPtr icdev, byte mode, byte secnr, byte[] keybuff);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_load_key_hex(IntPtr icdev, byte mode, byte secnr, byte[] keybuff);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short a_hex(byte[] asc, byte[] hex, short len);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short hex_a(byte[] hex, byte[] asc, short len);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_reset(IntPtr icdev, short msec);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_request(IntPtr icdev, byte mode, out UInt16 tagtype);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_anticoll(IntPtr icdev, byte bcnt, out UInt32 snr);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_select(IntPtr icdev, UInt32 snr, out byte size);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_card(IntPtr icdev, byte mode, byte[] snr);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_authentication(IntPtr icdev, byte mode, byte secnr);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_authentication_2(IntPtr icdev, byte mode, byte keynr, byte blocknr);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_read(IntPtr icdev, byte blocknr, byte[] databuff);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_read_hex(IntPtr icdev, byte blocknr, byte[] databuff);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_write_hex(IntPtr icdev, Int32 blocknr, byte[] databuff);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_write(IntPtr icdev, byte blocknr, byte[] databuff);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_halt(IntPtr icdev);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_changeb3(IntPtr icdev, byte sector, byte[] keya, byte B0, byte B1, byte B2, byte B3, byte Bk, byte[] keyb);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_pro_rst(IntPtr icdev, byte[] _Data);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_pro_trn(IntPtr icdev, byte[] problock, byte[] recv);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_ctl_mode(IntPtr icdev, byte mode);
        /// <summary>
        /// Declarations with no named settings fall back to the interop defaults: no SetLastError,
        /// ANSI strings and the Winapi calling convention.
        /// </summary>
        [DllImport("Newhcrf32.dll")]
        public static extern short rf_setbright(IntPtr icdev, byte bright);
        [DllImport("Newhcrf32.dll")]
        public static extern short rf_disp_mode(IntPtr icdev, byte mode);
        [DllImport("Newhcrf32.dll")]
        public static extern short rf_settime(IntPtr icdev, byte[] time);
        /// <summary>
        /// The entry point is named explicitly and the string is marshaled as ANSI characters.
        /// </summary>
        [DllImport("Newhcrf32.dll", EntryPoint = "rf_settimehex", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        public static extern short rf_settimehex(IntPtr icdev, String time);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_CtlBackLight(IntPtr icdev, byte cOpenFlag);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_LcdClrScrn(IntPtr icdev, byte cLine);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_DispMainMenu(IntPtr icdev);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_DispLcd(IntPtr icdev, byte line, byte type);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_DispInfo(IntPtr icdev, byte line, byte offset, byte[] data);
        [DllImport("Newhcrf32.dll", SetLastError = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public static extern short rf_disp8(IntPtr icdev, short disp_len, byte[] disp_str);
        [DllImport("Newhcrf32.dll")]
        public static extern short hc_initval(IntPtr icdev, byte _Adr, uint _Value);
        [DllImport("Newhcrf32.dll")]
        public static extern short rf_readval(IntPtr icdev, byte _Adr, out uint _Value);
        [DllImport("Newhcrf32.dll")]
        public static extern short rf_increment(IntPtr icdev, byte _Adr,  uint _Value);
        [DllImport("Newhcrf32.dll")]
        public static extern short rf_decrement(IntPtr icdev, byte _Adr, uint _Value);

        #endregion

        #region 变量
        /// <summary>
        /// 读写方式
        /// </summary>
        protected CardFlags cardFlag { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        protected CardPortType cardPortType { get; set; }
        /// <summary>
        /// Treated as key text that is padded with F to 12 characters before use; an empty or null
        /// value pads to "FFFFFFFFFFFF", because string concatenation treats null as empty.
        /// </summary>
        protected string CardCheckPwd = string.Empty; //验证卡的密码
        /// <summary>
        /// Default used only until Connect overwrites it; it is passed to hc_init on every reopen.
        /// </summary>
        protected int Rate = 9600;//波特率
        /// <summary>
        /// One-based port number; hc_init receives ComNum - 1, so COM1 becomes 0.
        /// </summary>
        protected int ComNum = 1;//端口号
        /// <summary>
        /// Filled by rf_card whenever a card is located; every method shares it, and each call
        /// overwrites it.
        /// </summary>
        protected byte[] snr = new byte[5];//卡系列号
        /// <summary>
        /// Handle from the most recent hc_init; replaced whenever Connect, ReadData, WriteData or
        /// ResetPwd reopens the device, and reused as-is by the other methods.
        /// </summary>
        protected IntPtr icdev { get; set; }
        /// <summary>
        /// Status code of the last native call, meaningful only right after the call that set it.
        /// </summary>
        protected Int16 st { get; set; }
        #endregion


        #region 方法实现
        /// <summary>
        /// Stores the connection settings, opens the reader, checks its status and loads the key
        /// into 16 sector slots; only the RF flag does anything here.
        /// </summary>
        public BizResult Connect(CardFlags cFlag, CardPortType cPortType, string cCheckPwd, int rate = 9600, int comNum = 1)
        {
            // The settings are stored before the device is tried, so later reopening methods still
            // use them even if this connection fails.
            cardFlag = cFlag;
            cardPortType = cPortType;
            CardCheckPwd = cCheckPwd;
            Rate = rate;
            ComNum = comNum;
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "连接失败";
            try
            {
                switch (cardFlag)
                {
                    case CardFlags.RF:
                        #region rf 接触读卡
                        try
                        {
                            // Releases a handle from an earlier session; exceptions are swallowed
                            // so that a first call, with no earlier handle, still goes on to open
                            // the device.
                            hc_exit(icdev);
                        }
                        catch
                        {
                        }
                        // USB readers are opened with port number 100; serial readers with the
                        // zero-based port, so ComNum 3 is passed as 2.
                        if (cardPortType == CardPortType.Usb)
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (icdev.ToInt32() > 0)//成功连接，返回大于0的值
                        {
                            // Only the returned status decides success; the contents of this
                            // buffer are not examined.
                            byte[] state = new byte[30];
                            st = rf_get_status(icdev, state); //取得读写器状态
                            if (st == 0x00)//取得读写器状态成功
                            {
                                result.bResult = true;
                                result.errMsg = "连接成功";
                                // Example: a key of "123456" becomes "123456FFFFFFFFFFFF" and is
                                // cut to "123456FFFFFF"; a key longer than 12 characters keeps
                                // only its first 12.
                                string CheckPwd = CardCheckPwd;
                                CheckPwd += "FFFFFFFFFFFF";
                                CheckPwd = CheckPwd.Substring(0, 12);
                                byte[] buff = StringOp.strToToHexByte(CheckPwd);
                                byte i = 0x00;
                                // Loads the same key in mode 0 into slots 0x00 through 0x0F, 16
                                // loads in all. A failed load only rewrites errMsg; bResult stays
                                // true and the loop continues, so callers must read errMsg to
                                // notice a key failure after a successful connection.
                                for (byte sectornr = 0x00; sectornr < 0x10; sectornr++)
                                {
                                    st = rf_load_key(icdev, i, sectornr, buff);
                                    if (st != 0x00)
                                    {
                                        string re = Convert.ToString(sectornr);
                                        result.errMsg = "读取装载密码错误";
                                    }
                                }
                            }
                        }
                        #endregion
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the result is returned in whatever state it had
                // reached, which may already say the connection succeeded.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// Uses the current handle without reopening it, so the device must already be open;
        /// returns true only when rf_card reports 0, and an exception is logged and yields false.
        /// </summary>
        public bool FindCard()
        {
            bool bResult = false;
            switch (cardFlag)
            {
                case CardFlags.RF:
                    try
                    {
                        st = rf_card(icdev, 1, snr);
                        if (st == 0x00)
                        {
                            bResult = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                    }
                    break;
            }
            return bResult;
        }

        /// <summary>
        /// Reopens the device, locates a card and authenticates sector 0 with the stored key, then
        /// reads block 1; when the stored key fails, it retries with the all-F key to tell a fresh
        /// card apart from a wrong key.
        /// </summary>
        public BizResult ReadData()
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "读卡失败";
            switch (cardFlag)
            {
                case CardFlags.RF:
                    #region rf 读卡
                    try
                    {
                        try
                        {
                            hc_exit(icdev);
                        }
                        catch
                        {
                        }
                        if (cardPortType == CardPortType.Usb)
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        // The early returns from here on skip the beep and hc_exit at the end,
                        // leaving the handle open until the next reopening method calls hc_exit
                        // first.
                        if (icdev.ToInt32() <= 0)
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }
                        st = rf_card(icdev, 1, snr);
                        if (st != 0x00)
                        {
                            result.errMsg = "没有找到会员卡";
                            return result;
                        }
                        string CheckPwd = CardCheckPwd;
                        CheckPwd += "FFFFFFFFFFFF";
                        CheckPwd = CheckPwd.Substring(0, 12);
                        byte[] pwd = StringOp.strToToHexByte(CheckPwd);
                        // The key goes into slot 0 with mode 0, matching the mode-0 authentication
                        // of sector 0 that follows.
                        st = rf_load_key(icdev, 0x00, 0x00, pwd);
                        if (st != 0x00)
                        {
                            result.errMsg = "装载密码错误";
                            return result;
                        }
                        byte sectornr = 0x00;
                        // A failed authentication does not end the call; the branch below makes a
                        // second attempt with the all-F key before reporting.
                        st = rf_authentication(icdev, 0, sectornr); //验证密码
                        if (st != 0x00)
                        {
                            #region //验证新密码
                            // The card is located again before the second key is loaded and tried.
                            st = rf_card(icdev, 1, snr);
                            if (st != 0x00)
                            {
                                result.errMsg = "没有找到会员卡";
                                return result;
                            }
                            // Concatenating and cutting to 12 leaves this key as "FFFFFFFFFFFF";
                            // the steps only mirror the padding used for the stored key.
                            CheckPwd = "FFFFFFFFFFFF";
                            CheckPwd += "FFFFFFFFFFFF";
                            CheckPwd = CheckPwd.Substring(0, 12);
                            byte[] pwdnew = StringOp.strToToHexByte(CheckPwd);
                            st = rf_load_key(icdev, 0x00, 0x00, pwdnew);
                            if (st != 0x00)
                            {
                                result.errMsg = "装载密码错误";
                                return result;
                            }
                            st = rf_authentication(icdev, 0, sectornr);
                            // Success with the all-F key means sector 0 still has the key that
                            // WriteData expects on a blank card. bResult stays false either way,
                            // so callers tell a new card from a wrong key only by the errMsg text.
                            if (st == 0x00)
                            {
                                result.errMsg = "发现一张新卡";
                            }
                            else
                            {
                                result.errMsg = "验证密码错误";
                            }
                            #endregion
                            return result;
                        }
                        else
                        {
                            byte[] data = new byte[32];
                            // With sectornr 0 the block number is 0 * 4 + 1 = 1, the same block
                            // that WriteData writes.
                            st = rf_read(icdev, (byte)(sectornr * 4 + 1), data);
                            if (st != 0x00)
                            {
                                result.errMsg = "读取数据错误";
                                return result;
                            }
                            else
                            {
                                // All 32 buffer bytes are decoded with Encoding.Default; any zero
                                // bytes decode to '\0' characters. If the card holds "A1001"
                                // followed by zeros, the string is "A1001" followed by 27 '\0'
                                // characters unless the caller trims them.
                                result.oResult = System.Text.Encoding.Default.GetString(data);
                                result.errMsg = "读取数据正确";
                                result.bResult = true;
                            }
                            // The beep and the closing of the handle run only on this successful
                            // path, since every failure above has already returned.
                            rf_beep(icdev, 25);
                            hc_exit(icdev);
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reopens the device and writes data to block 1 of a card whose sector 0 still
        /// authenticates with the all-F key, then changes that sector's keys to the stored key, so
        /// a card already written cannot be written again until ResetPwd restores the default key.
        /// </summary>
        public BizResult WriteData(string data)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "写入数据失败";
            switch (cardFlag)
            {
                case CardFlags.RF:
                    #region rf写数据
                    try
                    {
                        try
                        {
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
                            result.errMsg = "连接失败";
                            return result;
                        }
                        st = rf_card(icdev, 1, snr);
                        if (st != 0x00)
                        {
                            result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return result;
                        }
                        byte sectornr = 0x00;
                        // Only a card whose sector 0 key is still the all-F value passes the
                        // authentication below.
                        byte[] initpwd = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        st = rf_load_key(icdev, 0x00, 0x00, initpwd); // 加载密匙A
                        // The status of this second load is overwritten by the authentication
                        // status before anything checks it.
                        st = rf_load_key(icdev, 0x00, 0x01, initpwd);
                        st = rf_authentication(icdev, 0x00, sectornr);// 验证密匙A
                        if (st != 0x00)
                        {
                            result.errMsg = "初始密码错误，可能此卡不是新卡，换一张新卡重试";
                            return result;
                        }
                        // Example: "A1001" gives 5 bytes, copied into the 16-byte record with 11
                        // zero bytes after them; text longer than 16 encoded bytes is cut at byte
                        // 16, which can split a multi-byte character.
                        byte[] tdata = new byte[16];
                        byte[] bytes = System.Text.Encoding.Default.GetBytes(data);
                        Array.Copy(bytes, tdata, Math.Min(bytes.Length, tdata.Length));
                        // Block 0 * 4 + 1 = 1, the block ReadData reads.
                        st = rf_write(icdev, (byte)(sectornr * 4 + 1), tdata);
                        if (st != 0x00)
                        {
                            result.errMsg = "写卡错误";
                        }
                        else
                        {
                            // The keys change only after a successful write; both key arrays come
                            // from the same padded stored key, so ReadData and CheckPwd with that
                            // key authenticate afterwards.
                            string pwd = CardCheckPwd;
                            pwd += "FFFFFFFFFFFF";
                            pwd = pwd.Substring(0, 12);
                            byte[] kpwd = StringOp.strToToHexByte(pwd);
                            byte[] kpwdnew = StringOp.strToToHexByte(pwd);
                            // The four access bytes 0, 0, 0, 1 and Bk 0 are the same values
                            // ResetPwd passes when it restores the default key.
                            st = rf_changeb3(icdev, sectornr, kpwd, 0, 0, 0, 1, 0, kpwdnew);
                            if (st == 0x00)
                            {
                                result.bResult = true;
                                result.errMsg = "写卡成功";
                            }
                            else
                            {
                                result.errMsg = "写卡修改密码错误";
                            }
                        }
                        // The halt and close run whether the write or key change succeeded or
                        // failed, but not after the earlier returns.
                        rf_halt(icdev);
                        hc_exit(icdev);
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
            }
            return result;
        }

        /// <summary>
        /// Sends a halt through the current handle without reopening or closing the device.
        /// </summary>
        public BizResult BreakCardOp()
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "中断失败";
            switch (cardFlag)
            {
                case CardFlags.RF:
                    #region rf 中断读卡
                    try
                    {
                        int bResult = rf_halt(icdev);
                        if (bResult == 0x00)
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
            }
            return result;
        }


        /// <summary>
        /// Checks pwd against sector 0 through the current handle without reopening it, so the
        /// device must already be open; pwd is padded like the stored key but is not saved. Unlike
        /// ReadData, the key is loaded before the card is located.
        /// </summary>
        public BizResult CheckPwd(string pwd)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "密码验证失败";
            switch (cardFlag)
            {
                case CardFlags.RF:
                    #region 验证密码
                    try
                    {
                        string CheckPwd = pwd;
                        CheckPwd += "FFFFFFFFFFFF";
                        CheckPwd = CheckPwd.Substring(0, 12);
                        byte[] buff = StringOp.strToToHexByte(CheckPwd);
                        // Slot 0 with mode 0, matching the authentication of sector 0 in mode 0
                        // below.
                        int bResult = rf_load_key(icdev, 0, 0, buff);
                        if (bResult != 0x00)
                        {
                            result.errMsg = "装载密码错误";
                        }
                        else
                        {
                            bResult = rf_card(icdev, 1, snr);//定位卡
                            if (bResult != 0x00)
                            {
                                result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                                return result;
                            }
                            bResult = rf_authentication(icdev, 0, 0); //验证密码
                            if (bResult != 0x00)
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
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
            }
            return result;
        }
        /// <summary>
        /// Reverses WriteData: reopens the device, authenticates sector 0 with the given key and
        /// sets both keys back to "FFFFFFFFFFFF", after which WriteData accepts the card again. A
        /// null or empty pwd pads to the all-F key, which only authenticates a card already on the
        /// default key.
        /// </summary>
        public BizResult ResetPwd(string pwd)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "恢复初始密码失败";
            switch (cardFlag)
            {
                case CardFlags.RF:
                    #region 写数据
                    try
                    {
                        #region 重置卡密码

                        try
                        {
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
                            result.errMsg = "连接失败";
                            return result;
                        }
                        st = rf_card(icdev, 1, snr);
                        if (st != 0x00)
                        {
                            result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return result;
                        }
                        byte sectornr = 0x00;
                        string checkpwd = pwd + "FFFFFFFFFFFF";
                        checkpwd = checkpwd.Substring(0, 12);
                        byte[] initpwd = StringOp.strToToHexByte(checkpwd);
                        st = rf_load_key(icdev, 0x00, 0x00, initpwd); // 加载密匙A
                        // As in WriteData, the status of this second load is replaced by the
                        // authentication status before the check.
                        st = rf_load_key(icdev, 0x00, 0x01, initpwd);
                        st = rf_authentication(icdev, 0x00, sectornr);// 验证密匙A
                        if (st != 0x00)
                        {
                            result.errMsg = "密码验证错误";
                            return result;
                        }
                        // Key A and key B both become the all-F value that WriteData and the
                        // fallback in ReadData authenticate with.
                        byte[] pwdnew = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        byte[] pwdnewb = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        st = rf_changeb3(icdev, sectornr,pwdnew, 0, 0, 0, 1, 0, pwdnewb);
                        if (st == 0x00)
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
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
            }
            return result;
        }
        /// <summary>
        /// Sends rf_pro_rst through the current handle without reopening the device; the result
        /// carries only the success flag and message, not the response bytes.
        /// </summary>
        public BizResult ReSet()
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "重置失败";
            switch (cardFlag)
            {
                case CardFlags.RF:
                    #region 重置
                    try
                    {
                        byte[] data = new byte[256];
                        byte[] data2 = new byte[512];
                        st = rf_pro_rst(icdev, data);
                        if (st == 0x00)
                        {
                            // The first response byte is passed as the length, a value from 0 to
                            // 255 that stays within the 256-byte source buffer.
                            hex_a(data, data2, data[0]);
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
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
            }
            return result;
        }
        /// <summary>
        /// Closes the current handle; icdev keeps its old value, which the reopening methods later
        /// pass to hc_exit again inside a try that swallows exceptions.
        /// </summary>
        public BizResult Exit()
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "断开失败";
            switch (cardFlag)
            {
                case CardFlags.RF:
                    #region 断开设备连接
                    try
                    {
                        st = hc_exit(icdev);
                        if (st == 0x00)
                        {
                            result.bResult = true;
                            result.errMsg = "断开成功";
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
            }
            return result;
        }
        #endregion
    }
}
