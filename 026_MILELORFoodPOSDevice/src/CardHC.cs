/*
 * Drives an RF card reader through the native hcrf32.dll to store one 16-byte record on a card
 * protected by a configurable key. Connect records the reader type, port, baud rate and key, then
 * opens a device handle. ReadData, WriteData and ResetPwd each close and reopen that handle before
 * working, while FindCard, CheckPwd, BreakCardOp, ReSet and Exit use whatever handle is already
 * held. WriteData accepts only a card still on the all-F key, writes the record and then switches
 * sector 0's keys to the configured key; ReadData authenticates with the configured key, and
 * ResetPwd switches the keys back to all-F. Every method acts only when the reader type is RF, and
 * all except FindCard report through a BizResult that starts as a failure.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// Connect must run first. It is the only place that sets cardFlag, cardPortType, Rate, ComNum
    /// and CardCheckPwd, and the methods that do not reopen the reader rely on the handle it leaves
    /// in icdev.
    /// </summary>
    public class CardHC : ICard
    {
        #region win32api
        /// <summary>
        /// hc_init returns the device handle that every device call below takes as icdev. The
        /// wrapper methods treat a handle whose integer value is 0 or less as a failed open, and
        /// treat a short status of 0 from the other calls as success.
        /// </summary>
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern IntPtr hc_init(short port, int baud);

        /// <summary>
        /// Each reopening method calls this first, inside its own empty try/catch. That way an
        /// exception from closing a stale or never-opened handle cannot stop the following hc_init.
        /// </summary>
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short hc_exit(IntPtr icdev);

        /// <summary>
        /// ReadData calls this with 25, and only after a successful read.
        /// </summary>
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_beep(IntPtr icdev, int msec);

        /// <summary>
        /// Connect passes a 30-byte buffer and checks only the returned status, never the buffer
        /// contents.
        /// </summary>
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_get_status(IntPtr icdev, byte[] state);

        /// <summary>
        /// Every method calls this with mode 0 before rf_authentication. Connect passes sector
        /// numbers 0 to 15, WriteData and ResetPwd pass 0 and 1, and ReadData and CheckPwd pass
        /// only 0.
        /// </summary>
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_load_key(IntPtr icdev, byte mode, byte secnr, byte[] keybuff);

        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_load_key_hex(IntPtr icdev, byte mode, byte secnr, byte[] keybuff);

        //a_hex
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short a_hex(byte[] asc, byte[] hex, short len);

        //hex_a
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short hex_a(byte[] hex, byte[] asc, short len);

        //rf_reset
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_reset(IntPtr icdev, short msec);

        //rf_request
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_request(IntPtr icdev, byte mode, out UInt16 tagtype);

        // rf_anticoll
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_anticoll(IntPtr icdev, byte bcnt, out uint snr);

        // rf_select
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_select(IntPtr icdev, uint snr, out byte size);

        // rf_card
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_card(IntPtr icdev, byte mode, byte[] snr);


        /// <summary>
        /// 验证卡密码：rf_authentication
        /// </summary>
        /// <param name="icdev">通讯设备标识符</param>
        /// <param name="mode">模式 0-A密, 4-B密</param>
        /// <param name="secnr">块地址</param>
        /// <returns>1:正确 0:错误</returns>
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_authentication(IntPtr icdev, byte mode, byte secnr);

        // rf_authentication_2
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_authentication_2(IntPtr icdev, byte mode, byte keynr, byte blocknr);

        // rf_read
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_read(IntPtr icdev, byte blocknr, byte[] databuff);

        // rf_read_hex
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_read_hex(IntPtr icdev, byte blocknr, byte[] databuff);

        //rf_write_hex
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_write_hex(IntPtr icdev, int blocknr, byte[] databuff);

        /// <summary>
        /// WriteData calls this with a 16-byte buffer and block sector * 4 + 1. For sector 0 that
        /// is block 1, the same block ReadData reads.
        /// </summary>
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_write(IntPtr icdev, byte blocknr, byte[] databuff);

        // rf_halt
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_halt(IntPtr icdev);

        //rf_changeb3 
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_changeb3(IntPtr icdev, byte sector, byte[] keya, byte B0, byte B1, byte B2, byte B3, byte Bk, byte[] keyb);

        //rf_pro_rst
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_pro_rst(IntPtr icdev, byte[] _Data);

        //rf_pro_trn
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_pro_trn(IntPtr icdev, byte[] problock, byte[] recv);

        //rf_ctl_mode
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_ctl_mode(IntPtr icdev, byte mode);

        //rf_setbright
        [DllImport("hcrf32.dll")]
        public static extern short rf_setbright(IntPtr icdev, byte bright);
        //rf_disp_mode
        [DllImport("hcrf32.dll")]
        public static extern short rf_disp_mode(IntPtr icdev, byte mode);
        //rf_settime
        [DllImport("hcrf32.dll")]
        public static extern short rf_settime(IntPtr icdev, byte[] time);

        //rf_settimehex
        [DllImport("hcrf32.dll", EntryPoint = "rf_settimehex", CharSet = CharSet.Ansi, SetLastError = true)]
        public static extern short rf_settimehex(IntPtr icdev, string time);

        //rf_CtlBackLight
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_CtlBackLight(IntPtr icdev, byte cOpenFlag);

        //rf_LcdClrScrn
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_LcdClrScrn(IntPtr icdev, byte cLine);

        //rf_DispMainMenu
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_DispMainMenu(IntPtr icdev);

        //rf_DispLcd
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_DispLcd(IntPtr icdev, byte line, byte type);

        //rf_DispInfo
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_DispInfo(IntPtr icdev, byte line, byte offset, byte[] data);

        // rf_disp8
        [DllImport("hcrf32.dll", SetLastError = true)]
        public static extern short rf_disp8(IntPtr icdev, short disp_len, byte[] disp_str);


        //hc_initval
        [DllImport("hcrf32.dll")]
        public static extern short hc_initval(IntPtr icdev, byte _Adr, uint _Value);

        //rf_readval
        [DllImport("hcrf32.dll")]
        public static extern short rf_readval(IntPtr icdev, byte _Adr, out uint _Value);
        //rf_increment
        [DllImport("hcrf32.dll")]
        public static extern short rf_increment(IntPtr icdev, byte _Adr, uint _Value);
        //rf_decrement
        [DllImport("hcrf32.dll")]
        public static extern short rf_decrement(IntPtr icdev, byte _Adr, uint _Value);
        #endregion
        /// <summary>
        /// Chooses the branch in every method. RF runs the hcrf32 calls, while RD or any other
        /// value does nothing and returns the initial failure result.
        /// </summary>
        protected CardFlags cardFlag { get; set; }

        /// <summary>
        /// Usb makes hc_init open port number 100; any other value opens serial port ComNum - 1.
        /// </summary>
        protected CardPortType cardPortType { get; set; }

        /// <summary>
        /// Holds the handle from the last hc_init. It is replaced on each reopen and keeps its
        /// value after hc_exit, so methods that do not reopen pass whatever handle was stored last.
        /// </summary>
        protected IntPtr icdev { get; set; }

        /// <summary>
        /// Holds the status of the most recent native call. BreakCardOp and CheckPwd declare a
        /// local st that shadows this property, so their statuses are never stored here.
        /// </summary>
        protected short st { get; set; }

        /// <summary>
        /// Key text set in Connect. Before use it is padded with F characters and cut to 12
        /// characters; for example, "1234" becomes "1234FFFFFFFF".
        /// </summary>
        protected string CardCheckPwd = string.Empty;

        /// <summary>
        /// Baud rate passed to hc_init; it stays 9600 unless Connect is given another value.
        /// </summary>
        protected int Rate = 9600;

        /// <summary>
        /// One-based serial port number. hc_init receives ComNum - 1, so COM1 is opened as port 0.
        /// </summary>
        protected int ComNum = 1;

        /// <summary>
        /// Five-byte buffer that every rf_card call fills; it is shared by all methods, and its
        /// contents are never read here.
        /// </summary>
        protected byte[] snr = new byte[5];

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="rate">传输速率</param>
        /// <param name="comNum">COM口</param>
        /// <returns></returns>
        public BizResult Connect(CardFlags cFlag, CardPortType cPortType, string cCheckPwd,int rate=9600, int comNum = 1)
        {

            // The settings are stored before the reader type is checked, so they are kept even
            // when the type is RD and nothing is opened.
            cardFlag = cFlag;
            cardPortType = cPortType;
            CardCheckPwd = cCheckPwd;
            Rate = rate;
            ComNum = comNum;
            // The result starts as a failure. RD, an unknown type, a bad handle, a nonzero status
            // or a caught exception all return it unchanged.
            BizResult result = new BizResult() { bResult = false, errMsg = "连接失败" };
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:


                    try
                    {
                        try
                        {
                            // Closes any earlier handle first. On the very first call icdev is
                            // still IntPtr.Zero, and any exception from closing it is swallowed.
                            hc_exit(icdev);
                        }
                        catch
                        {

                        }
                        // USB readers open as port 100 and serial readers as ComNum - 1, so ComNum
                        // 3 opens port 2. Convert.ToInt32 returns the int Rate unchanged.
                        if (cardPortType == CardPortType.Usb)
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        else
                            icdev = hc_init((short)(ComNum-1), Convert.ToInt32(Rate));

        
                        // A handle value of 0 or less counts as a failed open and leaves the
                        // failure result in place.
                        if (icdev.ToInt32() > 0)
                        {
                            byte[] state = new byte[30];
                            st= rf_get_status(icdev,state);

                            // Only a zero status from rf_get_status marks the connection as
                            // successful, and only then are keys loaded.
                            if (st==0)
                            {
                                result.bResult = true;
                                result.errMsg = "连接成功";
                                string sCheckPwd = CardCheckPwd;

                                // Appending twelve F characters and keeping the first 12 pads a
                                // short key and truncates a long one. For example, "ABC" gives
                                // "ABCFFFFFFFFF", and "1234567890ABCD" gives "1234567890AB".
                                sCheckPwd += "FFFFFFFFFFFF";
                                sCheckPwd = sCheckPwd.Substring(0, 12);

                                byte[] CheckPWD = StringOp.strToToHexByte(sCheckPwd);

                                byte mode = 0;


                                // Loads the same key with mode 0 into all 16 sector slots, 0
                                // through 15.
                                for (byte secnr = 0; secnr < 16; secnr++)
                                {
                                    st = rf_load_key(icdev, mode, secnr, CheckPWD);

                                    // A failed load only replaces the message: bResult stays true,
                                    // and the loop goes on with the remaining sectors.
                                    if (st != 0)
                                    {
                                        result.errMsg = "读取装载密码错误" ;
                                    }
                                }

                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        // An exception is logged, and the result is returned in whatever state it
                        // had reached, which can already be a success.
                        Log.WriteLog(this.GetType(), ex);
                    }

                    break;
                default: break;
            }

            return result;
        }

        /// <summary>
        /// 查卡
        /// </summary>
        /// <returns></returns>
        public bool FindCard()
        {
            bool isFindCard = false;
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:

                    try
                    {

                        // Uses the handle from Connect without reopening. rf_card with mode 1
                        // fills snr, and a status of 0 is the only case that reports a card.
                        st = rf_card(icdev, 1, snr);

                        if (st == 0)
                        {
                            isFindCard = true;
                        }


                    }
                    catch (Exception ex)
                    {

                        // An exception is logged and reported as "no card found".
                        Log.WriteLog(this.GetType(), ex);
                    }

                    break;
                default: break;
            }

            return isFindCard;
        }
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <returns></returns>
        public BizResult ReadData()
        {
            BizResult result = new BizResult() { bResult = false, errMsg = "读卡失败" };
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:

                    try
                    {
                        try
                        {
                            // The reader is closed and reopened on every read. This also closes a
                            // handle left open by an earlier method that returned early.
                            hc_exit(icdev);
                        }
                        catch
                        {

                        }
                        if (cardPortType == CardPortType.Usb)
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));


                        // Every early return from here on skips the hc_exit at the end, so the
                        // handle stays open until the next reopen or Exit.
                        if (icdev.ToInt32() <= 0)
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }

                        // The card must answer before any key is loaded; otherwise the method
                        // returns "member card not found".
                        st = rf_card(icdev, 1, snr);

                        if (st != 0)
                        {
                            result.errMsg = "没有找到会员卡";
                            return result;
                        }

                        // The configured key is padded exactly as in Connect and loaded only for
                        // sector 0, the sector this method authenticates and reads.
                        string sCheckPwd = CardCheckPwd;
                        sCheckPwd += "FFFFFFFFFFFF";
                        sCheckPwd = sCheckPwd.Substring(0, 12);
                        byte[] CheckPWD = StringOp.strToToHexByte(sCheckPwd);
                        st = rf_load_key(icdev, 0, 0, CheckPWD);
                        if (st != 0)
                        {
                            result.errMsg = "装载密码错误";
                            return result;
                        }
                        byte databuf = 0;

                        // databuf is the sector number, 0, passed to rf_authentication, not a data
                        // buffer. It also fixes the block number read below.
                        st = rf_authentication(icdev, 0, databuf);
                        if (st != 0)
                        {

                            // When the configured key fails, the card is selected again and tried
                            // with the all-F key. This separates a card still on the factory key
                            // from one with some other key.
                            st = rf_card(icdev, 1, snr);
                            if (st != 0)
                            {
                                result.errMsg = "没有找到会员卡";
                                return result;
                            }

                            // The concatenation and truncation here always yield twelve F
                            // characters, the same key WriteData requires on a new card.
                            sCheckPwd = "FFFFFFFFFFFF";
                            sCheckPwd += "FFFFFFFFFFFF";
                            sCheckPwd = sCheckPwd.Substring(0, 12);
                            CheckPWD = StringOp.strToToHexByte(sCheckPwd);
                            st = rf_load_key(icdev, 0, 0, CheckPWD);
                            if (st != 0)
                            {
                                result.errMsg = "装载密码错误";
                                return result;
                            }
                            st = rf_authentication(icdev, 0, databuf);
                            // Success with the all-F key still returns bResult false, with a "new
                            // card found" message. Callers must read errMsg to tell this case
                            // apart from a wrong key.
                            if (st == 0)
                            {
                                result.errMsg = "发现一张新卡";
                                return result;
                            }
                            else
                            {
                                result.errMsg = "验证密码错误";
                                return result;
                            }
                        }

                        // The buffer is 32 bytes, while WriteData writes only 16. Any bytes left
                        // unfilled stay zero and decode as '\0' characters.
                        byte[] data = new byte[32];
                        // The block number is sector * 4 + 1, so with databuf 0 it is block 1, the
                        // block WriteData writes.
                        st = rf_read(icdev, (byte)((int)databuf * 4 + 1), data);
                        if (st != 0)
                        {
                            result.errMsg = "读取数据错误";
                            return result;
                        }

                        // Decoding uses Encoding.Default, the same encoding WriteData uses to
                        // produce the bytes, so text round-trips only when both run under the same
                        // default encoding.
                        result.oResult = Encoding.Default.GetString(data);
                        result.errMsg = "读取数据正确";
                        result.bResult = true;
                        // Only the successful path beeps and closes the handle.
                        rf_beep(icdev, 25);
                        hc_exit(icdev);

                    }
                    catch (Exception ex)
                    {

                        // An exception leaves the failure result, and the handle stays open until
                        // the next reopen.
                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
                default: break;
            }
            return result;
        }

        public BizResult WriteData(string data)
        {
            BizResult result = new BizResult() { bResult = false, errMsg = "写入数据失败" };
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
                        catch
                        {

                        }
                        if (cardPortType == CardPortType.Usb)
                            icdev = hc_init(100, Convert.ToInt32(Rate));
                        else
                            icdev = hc_init((short)(ComNum - 1), Convert.ToInt32(Rate));

                        // A handle of 0 or less returns at once, before the card is searched for
                        // or any key is touched.
                        if (icdev.ToInt32() <= 0)
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }

                        // The card is found before any key is loaded; if none answers, nothing is
                        // written.
                        st = rf_card(icdev, 1, snr);

                        if (st != 0)
                        {
                            result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return result;
                        }

                        // dbuf is sector 0. It selects the sector for authentication and for
                        // rf_changeb3, and gives block 1 for rf_write.
                        byte dbuf = 0;
                        byte[] btKey = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        // The all-F key is loaded for sectors 0 and 1, but both load statuses are
                        // overwritten; only the authentication that follows is checked.
                        st = rf_load_key(icdev, 0, 0, btKey);
                        st = rf_load_key(icdev, 0, 1, btKey);
                        st = rf_authentication(icdev, 0, dbuf);
                        // Authentication with the all-F key fails once a card's key has been
                        // changed. A card already written by this method is therefore refused
                        // until ResetPwd restores the all-F key.
                        if (st != 0)
                        {
                            result.errMsg = "初始密码错误，可能此卡不是新卡，换一张新卡重试";
                            return result;
                        }
                        // The record is fixed at 16 bytes: longer text is cut, and shorter text is
                        // zero-padded. For example, "AB" gives 2 bytes followed by 14 zero bytes.
                        byte[] writeData = new byte[16];
                        byte[] dataBytes = Encoding.Default.GetBytes(data);
                        Array.Copy(dataBytes, writeData, Math.Min(dataBytes.Length, writeData.Length));

                        // If the write fails, the key change is skipped, so the card keeps the
                        // all-F key and can be written again.
                        st = rf_write(icdev, (byte)((int)dbuf * 4 + 1), writeData);
                        if (st != 0)
                        {
                            result.errMsg = "写卡错误";

                        }
                        else
                        {//写入成功后改写密码

                            // The new key is the configured key padded to 12 characters, the same
                            // text ReadData loads. It is passed as both keya and keyb.
                            string sCCheckPwd = CardCheckPwd;
                            sCCheckPwd += "FFFFFFFFFFFF";
                            sCCheckPwd = sCCheckPwd.Substring(0, 12);
                            byte[] CheckPWD = StringOp.strToToHexByte(sCCheckPwd);
                            byte[] OkCheckPWD = StringOp.strToToHexByte(sCCheckPwd);
                            // If this call fails after a successful write, the record is already
                            // on the card, but bResult is false with the key-change error message.
                            st = rf_changeb3(icdev, dbuf, CheckPWD, 0, 0, 0, 1, 0, OkCheckPWD);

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
                        // Halt and close run after both the failed write and the
                        // write-plus-key-change paths, but not after the early returns above.
                        rf_halt(icdev);
                        hc_exit(icdev);
                    }
                    catch (Exception ex)
                    {

                        Log.WriteLog(this.GetType(), ex);
                    }


                    break;
                default: break;
            }

            return result;
        }

        /// <summary>
        /// 中断卡操作
        /// </summary>
        /// <returns></returns>
        public BizResult BreakCardOp()
        {
            BizResult result = new BizResult() { bResult = false, errMsg = "中断失败" };
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:

                    try
                    {
                        // Halts the card on the current handle without reopening. The local st
                        // shadows the st property, so this status is never stored there.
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
                default: break;
            }
            return result;
        }

        /// <summary>
        /// 验证密码
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public BizResult CheckPwd(string pwd)
        {
            BizResult result = new BizResult() { bResult = false, errMsg = "密码验证失败" };
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:

                    try
                    {
                        // Pads the pwd argument rather than CardCheckPwd, the same way Connect
                        // does, and works on the current handle without reopening.
                        string sCheckPwd = pwd;
                        sCheckPwd += "FFFFFFFFFFFF";
                        sCheckPwd = sCheckPwd.Substring(0, 12);
                        byte[] CheckPWD = StringOp.strToToHexByte(sCheckPwd);
                        // Unlike the other methods, this one loads the key before searching for
                        // the card.
                        int st = rf_load_key(icdev, 0, 0, CheckPWD);

                        if (st != 0)
                        {
                            result.errMsg = "装载密码错误";
                        }
                        else
                        {
                            st = rf_card(icdev, 1, snr);


                            if (st != 0)
                            {
                                result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                                return result;
                            }



                            // Authenticates sector 0 with mode 0. The handle is neither halted nor
                            // closed afterwards, so later calls can keep using it.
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
                default: break;
            }
            return result;
        }
        /// <summary>
        /// 恢复初始密码
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public BizResult ResetPwd(string pwd)
        {
            BizResult result = new BizResult() { bResult = false, errMsg = "恢复初始密码失败" };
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

                        // A missing card returns early with the handle still open, as in the other
                        // reopening methods.
                        st = rf_card(icdev, 1, snr);

                        if (st != 0)
                        {
                            result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return result;
                        }

                        // dbuf is sector 0, used both for authentication and for the trailer that
                        // rf_changeb3 rewrites.
                        byte dbuf = 0;
                        // The key used to authenticate comes from the pwd argument, so the caller
                        // must pass the key the card currently holds, not the all-F key.
                        string sCheckPwd = pwd;
                        sCheckPwd += "FFFFFFFFFFFF";
                        sCheckPwd = sCheckPwd.Substring(0, 12);
                        byte[] CheckPWD = StringOp.strToToHexByte(sCheckPwd);

                        // The key is loaded for sectors 0 and 1 as in WriteData; both load
                        // statuses are overwritten, and only the authentication status is checked.
                        st = rf_load_key(icdev, 0, 0, CheckPWD);
                        st = rf_load_key(icdev, 0, 1, CheckPWD);



                        st = rf_authentication(icdev, 0, dbuf);

                        if (st != 0)
                        {
                            result.errMsg = "密码验证错误";
                            return result;
                        }

                        // Both new keys are twelve F characters. This returns the card to the
                        // state WriteData accepts and ReadData reports as a new card.
                        byte[] CheckPWDa = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        byte[] OkCheckPWD = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        st = rf_changeb3(icdev, dbuf, CheckPWDa, 0, 0, 0, 1, 0, OkCheckPWD);

                        if (st == 0)
                        {
                            result.bResult = true;
                            result.errMsg = "恢复密码成功";
                        }
                        else
                        {
                            result.errMsg = "恢复密码失败";
                        }

                        // Halt and close follow both the success and the failure of the key
                        // change.
                        rf_halt(icdev);
                        hc_exit(icdev);
                    }
                    catch (Exception ex)
                    {

                        Log.WriteLog(this.GetType(), ex);
                    }
                    break;
                default: break;
            }

            return result;
        }

        public BizResult ReSet()
        {
            BizResult result = new BizResult() { bResult = false, errMsg = "重置失败" };
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:

                    try
                    {
                        // rst receives the reply of rf_pro_rst; strTemp is twice rst's size, for
                        // hex_a to fill.
                        byte[] rst = new byte[256];
                        byte[] strTemp = new byte[512];
                        st = rf_pro_rst(icdev, rst);
                        if (st == 0)
                        {
                            // The first reply byte gives the length passed to hex_a, and success
                            // depends only on the rf_pro_rst status.
                            hex_a(rst, strTemp, rst[0]);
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
                default: break;
            }
            return result;
        }

        public BizResult Exit()
        {
            BizResult result = new BizResult() { bResult = false, errMsg = "断开失败" };
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:

                    try
                    {
                        // Closes the current handle, but icdev keeps its value. The next ReadData,
                        // WriteData, ResetPwd or Connect calls hc_exit on it again before
                        // reopening.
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
                default: break;
            }
            return result;
        }
    }
}
