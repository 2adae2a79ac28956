/*
 * Drives two kinds of card reader through native libraries: a contact reader (CardFlags.RD) via
 * the 4442-style calls in Mwic_32.dll, and a contactless reader (CardFlags.RF) via mwrf32.dll.
 * Connect stores the flag, port type, password, baud rate and COM number and opens a device handle
 * in icdev. Every later method switches on that stored flag, so Connect must run first. The RD
 * branches reuse Connect's handle. ReadData, WriteData and ResetPwd on RF reopen the handle
 * themselves and close it at the end of their full path. RD cards hold encrypted text ending in a
 * comma, while RF cards hold one 16-byte block whose sector key WriteData changes to the padded
 * CardCheckPwd that ReadData later loads.
 */
using System;
using System.Text;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System.Runtime.InteropServices;

namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// Implements ICard. Every public method except FindCard returns a Result whose bResult starts
    /// false and whose errMsg starts as a failure message; only a zero status on the checked calls
    /// changes them. Device calls sit inside try blocks, so native exceptions are logged through
    /// Log.WriteLog and never reach the caller.
    /// </summary>
    public class CardMH : ICard
    {
        /// <summary>
        /// Imports from Mwic_32.dll back the RD branches. For the short-returning calls, zero means
        /// success, and the class checks them that way throughout.
        /// </summary>
        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "ic_init")]
        static extern int ic_init(short poud, int baud);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "ic_usbinit")]
        static extern int ic_usbinit();

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "ic_exit")]
        static extern short ic_exit(int icdev);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "srd_ver")]
        static extern short srd_ver(int icdev, int len, byte[] ver);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "get_status")]
        static extern short get_status(int icdev, ref short number);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "dv_beep")]
        static extern short dv_beep(int icdev, short time);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "chk_4442")]
        static extern short chk_4442(int icdev);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rsct_4442")]
        static extern short rsct_4442(int icdev, ref short counter);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "swr_4442")]
        static extern short swr_4442(int icdev, short offset, short len, byte[] w_string);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "srd_4442")]
        static extern short srd_4442(int icdev, short offset, short len, byte[] r_string);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "csc_4442")]
        static extern short csc_4442(int icdev, short len, byte[] p_string);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "wsc_4442")]
        static extern short wsc_4442(int icdev, short len, byte[] p_string);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rsc_4442")]
        static extern short rsc_4442(int icdev, short len, byte[] p_string);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "asc_hex")]
        static extern short asc_hex(byte[] asc, byte[] hex, int length);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "hex_asc")]
        static extern short hex_asc(byte[] hex, byte[] asc, int length);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "sam_slt_reset")]
        static extern short sam_slt_reset(int icdev, byte cardSet, ref short len, byte[] receive_data);

        [DllImport("Mwic_32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "sam_slt_protocol")]
        public static extern short sam_slt_protocol(int icdev, byte CardType, short sLen, byte[] send_cmd, ref short rLen, byte[] receive_data);

        /// <summary>
        /// Imports from mwrf32.dll back the RF branches. rf_init returns a handle, which counts as
        /// open above zero; the other calls return a status that is zero on success.
        /// </summary>
        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_init")]
        static extern int rf_init(short port, int baud);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_exit")]
        static extern short rf_exit(int icdev);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_beep")]
        static extern short rf_beep(int icdev, int msec);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_get_status")]
        static extern short rf_get_status(int icdev, byte[] state);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_load_key")]
        static extern short rf_load_key(int icdev, int mode, int secnr, byte[] keybuff);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_load_key_hex")]
        static extern short rf_load_key_hex(int icdev, int mode, int secnr, byte[] keybuff);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "a_hex")]
        static extern short a_hex(byte[] asc, byte[] hex, int len);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "hex_a")]
        static extern short hex_a(byte[] hex, byte[] asc, int len);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_reset")]
        static extern short rf_reset(int icdev, int msec);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_request")]
        static extern short rf_request(int icdev, int mode, out ushort tagtype);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_anticoll")]
        static extern short rf_anticoll(int icdev, int bcnt, out uint snr);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_select")]
        static extern short rf_select(int icdev, uint snr, out byte size);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_card")]
        static extern short rf_card(int icdev, int mode, byte[] snr);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_authentication")]
        static extern short rf_authentication(int icdev, int mode, int secnr);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_authentication_2")]
        static extern short rf_authentication_2(int icdev, int mode, int keynr, int blocknr);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_read")]
        static extern short rf_read(int icdev, int blocknr, byte[] databuff);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_read_hex")]
        static extern short rf_read_hex(int icdev, int blocknr, byte[] databuff);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_write_hex")]
        static extern short rf_write_hex(int icdev, int blocknr, byte[] databuff);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_write")]
        static extern short rf_write(int icdev, int blocknr, byte[] databuff);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_halt")]
        static extern short rf_halt(int icdev);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_changeb3")]
        static extern short rf_changeb3(int icdev, int sector, byte[] keya, int B0, int B1, int B2, int B3, int Bk, byte[] keyb);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_pro_rst")]
        static extern short rf_pro_rst(int icdev, byte[] _Data);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_pro_trn")]
        static extern short rf_pro_trn(int icdev, byte[] problock, byte[] recv);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_ctl_mode")]
        static extern short rf_ctl_mode(int icdev, byte mode);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_CtlBackLight")]
        static extern short rf_CtlBackLight(int icdev, byte cOpenFlag);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_LcdClrScrn")]
        static extern short rf_LcdClrScrn(int icdev, byte cLine);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_DispMainMenu")]
        static extern short rf_DispMainMenu(int icdev);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_DispLcd")]
        static extern short rf_DispLcd(int icdev, byte line, byte type);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_DispInfo")]
        static extern short rf_DispInfo(int icdev, byte line, byte offset, byte[] data);

        [DllImport("mwrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "rf_disp8")]
        static extern short rf_disp8(int icdev, int disp_len, byte[] disp_str);

        /// <summary>
        /// Set only by Connect, it selects the branch in every method. A value other than RD or RF
        /// falls to default branches that do nothing and return the initial failure result.
        /// </summary>
        protected CardFlags cardFlag { get; set; }

        /// <summary>
        /// Only Connect's RD branch reads this. Usb opens the reader with ic_usbinit; any other
        /// value opens the serial port with ComNum and Rate.
        /// </summary>
        protected CardPortType cardPortType{ get; set; }

        /// <summary>
        /// Handle from ic_init, ic_usbinit or rf_init, treated as open when above zero. It starts
        /// at zero and is passed to ic_exit or rf_exit before each reopen, inside an empty catch.
        /// </summary>
        protected int icdev { get; set; }

        /// <summary>
        /// Hex password set by Connect. The RF paths pad it with F and cut it to 12 characters to
        /// form a 6-byte key, and the RD write requires exactly 6 hex digits (see StringHex).
        /// </summary>
        protected string CardCheckPwd = string.Empty;

        protected int Rate = 9600;

        /// <summary>
        /// One-based COM number. Both init calls receive ComNum - 1, so ComNum 1 becomes port 0.
        /// </summary>
        protected int ComNum = 1;

        /// <summary>
        /// Status of the most recent native call, shared by every method. It is compared against
        /// zero right after each call that sets it.
        /// </summary>
        protected short st { get; set; }

        /// <summary>
        /// Five-byte buffer passed to every rf_card call; nothing else in the class reads its
        /// contents.
        /// </summary>
        protected byte[] snr = new byte[5];

        /// <summary>
        /// The RD branch only needs the handle to open. The RF branch also needs rf_get_status to
        /// return zero, then loads the padded password as the key for secnr 0 through 15.
        /// </summary>
        public Result Connect(CardFlags cFlag,CardPortType cPortType ,string cCheckPwd, int rate = 9600, int comNum = 1)
        {
            cardFlag = cFlag;
            cardPortType = cPortType;
            CardCheckPwd = cCheckPwd;
            Rate = rate;
            ComNum = comNum;
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "连接失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    try
                    {
                        #region
                        try
                        {
                            // Releases a handle left by an earlier Connect before opening a new
                            // one. Errors are ignored, so the first call still proceeds with icdev
                            // at zero.
                            ic_exit(icdev);
                        }
                        catch
                        {
                        }
                        if (cardPortType == CardPortType.Usb)
                            icdev = ic_usbinit();
                        else
                            icdev = ic_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        // A handle of zero or below leaves bResult false with the initial message,
                        // and the exception path also leaves it false.
                        if (icdev > 0)
                        {
                            res.bResult = true;
                            res.errMsg = "连接成功";
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                        res.errMsg = ex.Message;
                    }
                    break;
                case CardFlags.RF:
                    try
                    {
                        #region
                        try
                        {
                            rf_exit(icdev);
                        }
                        catch
                        {
                        }
                        // Same ComNum - 1 port mapping as the RD serial path; there is no USB
                        // choice on RF.
                        icdev = rf_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (icdev > 0)
                        {
                            byte[] state = new byte[30];
                            // The 30-byte state buffer is only a landing area. Whether the reader
                            // answers is judged purely by the returned status.
                            st = rf_get_status(icdev, state);
                            if (st == 0)
                            {
                                res.bResult = true;
                                res.errMsg = "连接成功";
                                string pwd = (CardCheckPwd + "FFFFFFFFFFFF").Substring(0, 12);
                                // CardCheckPwd is padded with F to 12 hex characters, as the
                                // other RF paths do, which gives a 6-byte key.
                                byte[] key = MILELOR.Utility.StringOp.strToToHexByte(pwd);
                                int mode = 0;
                                // A failed load for one index only replaces errMsg; the loop goes
                                // on through all 16 and bResult stays true.
                                for (int i = 0; i < 16; i++)
                                {
                                    st = rf_load_key(icdev, mode, i, key);
                                    if (st != 0)
                                    {
                                        string msg = Convert.ToString(i);
                                        res.errMsg = "读取装载密码错误";
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                        res.errMsg = ex.Message;
                    }
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Probes for a card on the already-open handle without reopening it: chk_4442 on RD,
        /// rf_card on RF. It returns true only when that status is zero, and a logged exception
        /// gives false.
        /// </summary>
        public bool FindCard()
        {
            bool finded = false;
            switch (cardFlag)
            {
                case CardFlags.RD:
                    #region 读卡
                    try
                    {
                        st = chk_4442(icdev);
                        if (st == 0)
                        {
                            finded = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    #endregion
                    break;
                case CardFlags.RF:
                    #region 射频卡
                    try
                    {
                        st = rf_card(icdev, 1, snr);
                        if (st == 0)
                        {
                            finded = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    #endregion
                    break;
                default:
                    break;
            }
            return finded;
        }


        /// <summary>
        /// On RD it reads the encrypted region on the open handle and returns the decrypted text.
        /// On RF it reopens the reader, finds the card, authenticates sector 0 with the padded
        /// CardCheckPwd and returns block 1 as text.
        /// </summary>
        public Result ReadData()
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "读卡失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    #region 读卡
                    try
                    {

                        byte[] cmdData = new byte[256];
                        // Reads 224 bytes starting at offset 32 into a 256-byte buffer. This is
                        // the same region where WriteData's RD path writes the encrypted text and
                        // its comma.
                        st = srd_4442(icdev, 32, 224, cmdData);
                        if (st != 0)
                        {
                            res.errMsg = "读数据错误";
                        }
                        else
                        {
                            string data = System.Text.Encoding.Default.GetString(cmdData);
                            // DeCardData returns empty text when there is no comma or decryption
                            // throws, and this branch still reports success in that case.
                            res.oResult = DeCardData(data);
                            res.bResult = true;
                            res.errMsg = "成功";
                            // The beep comes only after a successful read, as audible
                            // confirmation.
                            dv_beep(icdev, 30);
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    #endregion
                    break;
                case CardFlags.RF:
                    #region 射频卡
                    try
                    {
                        try
                        {
                            // Drops any current handle so the read always starts from a fresh
                            // rf_init with the stored ComNum and Rate.
                            rf_exit(icdev);
                        }
                        catch
                        {
                        }
                        // Sector 0 is the only sector used, and sec * 4 + 1 below selects block 1.
                        int sec = 0;
                        icdev = rf_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (icdev <= 0)
                        {
                            res.errMsg = "连接失败";
                            return res;
                        }
                        #region 寻卡
                        // Without a selected card the key load and authentication below cannot
                        // succeed, so the method stops here with the no-card message.
                        st = rf_card(icdev, 1, snr);
                        if (st != 0)
                        {
                            res.errMsg ="没有找到会员卡";
                            return res;
                        }
                        #endregion
                        #region 装载密码
                        string cardpwd = CardCheckPwd;
                        cardpwd = cardpwd + "FFFFFFFFFFFF";
                        // Padding example: "123456" becomes "123456FFFFFF", and a 14-character
                        // password loses its last two characters. The result must match the key
                        // WriteData's RF path set.
                        cardpwd = cardpwd.Substring(0, 12);
                        byte[] p = MILELOR.Utility.StringOp.strToToHexByte(cardpwd);
                        st = rf_load_key(icdev, 0, 0, p);
                        if (st != 0)
                        {
                            res.errMsg = "装载密码错误";
                            return res;
                        }
                        #endregion
                        #region 验证密码
                        // Authenticates sector 0 using key slot 0, which was just loaded.
                        st = rf_authentication(icdev, 0, sec);
                        if (st != 0)
                        {
                            // After a failed authentication the card is searched again before the
                            // second attempt.
                            st = rf_card(icdev, 1, snr);
                            if (st != 0)
                            {
                                res.errMsg = "没有找到会员卡";
                                return res;
                            }
                            #region  恢复密码
                            cardpwd = "FFFFFFFFFFFF";
                            cardpwd = cardpwd + "FFFFFFFFFFFF";
                            // Concatenating and cutting to 12 characters leaves "FFFFFFFFFFFF",
                            // the same default key WriteData's RF path authenticates with before
                            // it writes.
                            cardpwd = cardpwd.Substring(0, 12);
                            byte[] p1 = MILELOR.Utility.StringOp.strToToHexByte(cardpwd);
                            st = rf_load_key(icdev, 0, 0, p1);
                            if (st != 0)
                            {
                                res.errMsg = "装载密码错误";
                                return res;
                            }
                            st = rf_authentication(icdev, 0, sec);
                            // Success with the default key means the sector was never rekeyed. The
                            // method returns that distinct message with bResult still false.
                            if (st == 0)
                            {
                                res.errMsg = "发现一张新卡";
                                return res;
                            }
                            #endregion
                            // Neither the stored password nor the default key opened the sector.
                            res.errMsg = "验证密码错误";
                            return res;
                        }
                        #endregion
                        #region 读数据
                        byte[] read = new byte[32];
                        // Block 1 of sector 0, the block WriteData's RF path fills.
                        st = rf_read(icdev, sec * 4 + 1, read);
                        if (st != 0)
                        {
                            res.errMsg = "读取数据错误";
                            return res;
                        }
                        // The 32-byte buffer is decoded with the system code page that WriteData
                        // encodes with. Bytes the reader did not fill stay zero and end up as
                        // trailing NUL characters, which the callers' 16-character check counts on.
                        res.oResult = Encoding.Default.GetString(read);
                        res.errMsg = "读取数据正确";
                        res.bResult = true;
                        // The card is halted and the handle closed only on this full path. The
                        // early returns above leave the handle from rf_init open in icdev.
                        rf_beep(icdev, 25);
                        rf_halt(icdev);
                        rf_exit(icdev);
                        #endregion
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    #endregion
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// On RD it refuses cards that already hold data, verifies the card's current code, writes
        /// the encrypted data and then sets the card code from CardCheckPwd. On RF it needs a
        /// sector still on the default key, writes block 1 and then rekeys the sector with
        /// CardCheckPwd.
        /// </summary>
        public Result WriteData(string data)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "写入数据失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    #region 读卡
                    try
                    {
                        //用户资料
                        st = chk_4442(icdev);
                        // A card that is absent or not readable stops the write before any read or
                        // code check.
                        if (st != 0)
                        {
                            res.errMsg = "没有发现卡，请确认会员卡是否插好?";
                            return res;
                        }
                        //判断读取用户基本信息
                        byte[] cmdData = new byte[256];
                        // Reads the same 224 bytes from offset 32 that ReadData reads, to learn
                        // whether the card already holds data.
                        st = srd_4442(icdev, 32, 224, cmdData);
                        if (st != 0)
                        {
                            res.errMsg = "读数据错误";
                            return res;
                        }
                        //判断卡是否属于本方案提供商
                        string carddata = System.Text.Encoding.Default.GetString(cmdData).Trim();
                        // DeCardData decrypts only the text before the first comma. The checks
                        // below look for a further comma inside the decrypted text itself.
                        string strCard = DeCardData(carddata);
                        if (!string.IsNullOrEmpty(strCard))
                        {
                            if (strCard.Split(new char[] { ',' }).Length > 1)
                            {
                                // A card counts as already written when its decrypted text has a
                                // comma and is longer than 15 characters. The first field then
                                // only picks the message, because both branches refuse the write.
                                if (strCard.Length > 15)
                                {
                                    string v1 = strCard.Split(new char[] { ',' })[0];
                                    string v2 = strCard.Split(new char[] { ',' })[1];
                                    // The first decrypted field must equal SysPara.softid as text
                                    // for the card to count as this system's.
                                    if (v1 != Utils.ToStringEx(SysPara.softid, false))
                                    {
                                        res.errMsg = "此卡不属于本企业";
                                        return res;
                                    }
                                    else
                                    {
                                        #region 此卡已有数据不能做操作
                                        res.errMsg = "此卡已有数据，不能写入";
                                        return res;
                                        #endregion
                                    }
                                }
                            }

                        }
                        byte[] key = new byte[4];
                        string str = "ffffff";
                        short n = -1;
                        byte[] m = System.Text.Encoding.Default.GetBytes(str);
                        // The six ASCII characters go through asc_hex into key, and csc_4442 then
                        // presents three bytes of key as the card's current code.
                        asc_hex(m, key, m.Length);
                        // n starts at -1 and receives the card's counter. A counter of 0 stops the
                        // write before any code is presented.
                        rsct_4442(icdev, ref n);
                        if (n == 0)
                        {
                            res.errMsg = "此卡已锁，无法写入";
                            return res;
                        }
                        // The current code is presented before CardCheckPwd is validated or
                        // anything is written.
                        st = csc_4442(icdev, 3, key);
                        if (st != 0)//st 为0 写入密码正确
                        {
                            // The counter is read again so that n counts the tries left after
                            // this failed attempt.
                            rsct_4442(icdev, ref n);
                            res.errMsg = "初始密码错误！还可以写" + n + "次!";
                            return res;
                        }
                        string pwd = CardCheckPwd;
                        string errm = string.Empty;
                        //写入密码验证
                        if (MILELOR.Cloud.POS.Device.CardMH.StringHex(pwd, ref errm) != 0)
                        {
                            res.errMsg = errm;
                            return res;
                        }
                        //加密

                        string weiStr = MILELOR.Utility.IOEDString.Request(data, "KEY_HERE");
                        byte[] writeData = System.Text.Encoding.Default.GetBytes(weiStr + ",");

                        // The length comes from the encrypted text. Anything longer than the 224
                        // bytes that ReadData reads is refused before it is written.
                        if (writeData.Length > 224)
                        {
                            res.errMsg = "写数据错误";
                            return res;
                        }
                        // Writes at offset 32, the start of the region ReadData reads, with the
                        // exact byte length of the encrypted text plus its comma.
                        st = swr_4442(icdev, 32, (short)writeData.Length, writeData);
                        if (st != 0)
                        {
                            res.bResult = false;
                            res.errMsg = "写数据错误";
                        }
                        else
                        {
                            // The card code changes only after the data write succeeds. If
                            // wsc_4442 then fails, the new data stays on the card under the old
                            // code and the result reports failure.
                            byte[] write = System.Text.Encoding.Default.GetBytes(pwd);
                            asc_hex(write, key, write.Length);

                            st = wsc_4442(icdev, 3, key);
                            if (st == 0)
                            {
                                res.bResult = true;
                                res.errMsg = "写入成功";
                            }
                            else
                            {
                                res.errMsg = "写入密码错误";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    #endregion
                    break;
                case CardFlags.RF:
                    #region 射频卡
                    try
                    {
                        try
                        {
                            // As in ReadData, the RF write always starts from a fresh rf_init
                            // instead of the handle from Connect.
                            rf_exit(icdev);
                        }
                        catch
                        {
                        }
                        icdev = rf_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (icdev <= 0)
                        {
                            res.errMsg = "连接失败";
                            return res;
                        }
                        // Sector 0 is written, and sec * 4 + 1 selects block 1, the block ReadData
                        // reads.
                        int sec = 0;
                        #region 寻卡
                        st = rf_card(icdev, 1, snr);
                        if (st != 0)
                        {
                            res.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return res;
                        }
                        #endregion
                        #region 装载密码
                        // Twelve F characters give a 6-byte key, loaded into slots 0 and 1.
                        byte[] key = MILELOR.Utility.StringOp.strToToHexByte("FFFFFFFFFFFF");
                        st = rf_load_key(icdev, 0, 0, key);//key A
                        st = rf_load_key(icdev, 0, 1, key);//key B
                        #endregion
                        #region 验证密码
                        // Only the authentication status decides here; the two load statuses are
                        // overwritten without a check. Failure means sector 0 no longer accepts
                        // the default key.
                        st = rf_authentication(icdev, 0, sec);
                        if (st != 0)
                        {
                            res.errMsg = "初始密码错误，可能此卡不是新卡，换一张新卡重试";
                            return res;
                        }
                        #endregion
                        byte[] write = new byte[16];
                        // The encoded data is copied into the 16-byte buffer. rf_write writes
                        // a single 16-byte block, so data longer than that does not fit.
                        byte[] encoded = System.Text.Encoding.Default.GetBytes(data);
                        Array.Copy(encoded, write, Math.Min(encoded.Length, write.Length));
                        // The whole 16-byte buffer is written, so bytes beyond the encoded data
                        // are zero.
                        st = rf_write(icdev, sec * 4 + 1, write);
                        if (st != 0)
                        {
                            res.errMsg = "写卡错误";
                        }
                        else
                        {
                            #region 修改密码
                            string pwd = CardCheckPwd;
                            pwd = pwd + "FFFFFFFFFFFF";
                            // The same padding as ReadData, so a later ReadData authenticates with
                            // exactly this key. For example, "123456" becomes "123456FFFFFF".
                            pwd = pwd.Substring(0, 12);
                            byte[] newA = strToToHexByte(pwd);
                            byte[] newB = strToToHexByte(pwd);
                            // Gives sector 0 the padded password as both its new A and B key,
                            // after which ReadData's first authentication attempt matches it. The
                            // block arguments 0, 0, 0, 1, 0 are identical in ResetPwd's call.
                            st = rf_changeb3(icdev, sec, newA, 0, 0, 0, 1, 0, newB);
                            #endregion
                            if (st == 0)
                            {
                                res.bResult = true;
                                res.errMsg = "写卡成功";
                            }
                            else
                            {
                                res.errMsg = "写卡修改密码错误";
                            }
                        }
                        // Halt and exit run whether or not the write or rekey succeeded, but the
                        // early returns above skip them.
                        rf_halt(icdev);
                        rf_exit(icdev);
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    #endregion
                    break;
                default:
                    break;
            }
            return res;
        }


        /// <summary>
        /// Only RF does anything, by halting the card on the current handle. On RD the method
        /// returns the initial failure result.
        /// </summary>
        public Result BreakCardOp()
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "中断失败";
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
                            res.bResult = true;
                            res.errMsg = "成功";
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    break;
                default:
                    break;
            }
            return res;
        }




        /// <summary>
        /// RF only. It reuses icdev without reopening or searching, so it relies on a handle and
        /// selected card from earlier calls such as Connect and FindCard.
        /// </summary>
        public Result CheckPwd(string pwd)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "密码验证失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    #region 验证密码
                    try
                    {
                        // Unlike the other RF paths, no F padding is applied here. A six-digit pwd
                        // such as "123456" becomes a 3-byte key, while a 12-digit pwd gives the
                        // full 6 bytes.
                        byte[] key = strToToHexByte(pwd);
                        int n = rf_load_key(icdev, 0, 0, key);
                        if (n != 0)
                        {
                            res.errMsg = "装载密码错误";
                        }
                        else
                        {
                            // Authenticates sector 0 using key slot 0, the same slot and sector
                            // ReadData uses.
                            n = rf_authentication(icdev, 0, 0);
                            if (n != 0)
                            {
                                res.errMsg = "验证密码错误";
                            }
                            else
                            {
                                res.bResult = true;
                                res.errMsg = "验证成功";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    #endregion
                    break;
                default:
                    break;
            }
            return res;
        }


        /// <summary>
        /// Undoes the RF rekey done by WriteData: it authenticates sector 0 with the padded pwd,
        /// then sets both keys back to the default key that WriteData's RF path starts from.
        /// </summary>
        public Result ResetPwd(string pwd)
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "恢复密码失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    break;
                case CardFlags.RF:
                    #region 修改密码
                    try
                    {
                        try
                        {
                            // Same reopen step as ReadData and WriteData, so the method does not
                            // depend on Connect's handle beyond ComNum and Rate.
                            rf_exit(icdev);
                        }
                        catch
                        {
                        }
                        icdev = rf_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (icdev <= 0)
                        {
                            res.errMsg = "连接失败";
                            return res;
                        }
                        #region 寻卡
                        st = rf_card(icdev, 1, snr);
                        if (st != 0)
                        {
                            res.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return res;
                        }
                        #endregion
                        //验证用户密码
                        int sec = 0;
                        string cardpwd = pwd + "FFFFFFFFFFFF";
                        // The same padding to 12 characters as ReadData, so it matches the key
                        // WriteData set from that password.
                        cardpwd = cardpwd.Substring(0, 12);
                        byte[] key = StringOp.strToToHexByte(cardpwd);
                        st = rf_load_key(icdev, 0, 0, key);
                        st = rf_load_key(icdev, 0, 1, key);
                        // Only this status is checked; the statuses of the two key loads above are
                        // overwritten without a check.
                        st = rf_authentication(icdev, 0, sec);
                        if (st != 0)
                        {
                            res.errMsg = "密码验证错误";
                            return res;
                        }
                        byte[] okey = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        byte[] nokey = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        // Gives the old and new keys as twelve F characters each, with the same
                        // block arguments as WriteData's rekey, so a later WriteData can
                        // authenticate with the default key again.
                        st = rf_changeb3(icdev, sec, okey, 0, 0, 0, 1, 0, nokey);
                        if (st == 0)
                        {
                            res.bResult = true;
                            res.errMsg = "恢复密码成功";
                        }
                        else
                        {
                            res.errMsg = "恢复密码失败";
                        }
                        // As in WriteData, halt and exit run after either outcome of the rekey,
                        // and the early returns skip them.
                        rf_halt(icdev);
                        rf_exit(icdev);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(GetType(), ex);
                    }
                    #endregion
                    break;
                default:
                    break;
            }
            return res;
        }




        /// <summary>
        /// RD only. It calls sam_slt_reset with card-set byte 0x00, and receiveLen is passed by
        /// reference to the call.
        /// </summary>
        public Result ReSet()
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "重置失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    try
                    {
                        byte[] receiveData = new byte[100];
                        short receiveLen = -1;
                        st = sam_slt_reset(icdev, 0x00, ref receiveLen, receiveData);
                        if (st == 0)
                        {
                            byte[] outdata = new byte[100];
                            // outdata stays local, so the returned Result carries only the reset
                            // status and not the received bytes.
                            hex_asc(receiveData, outdata, receiveLen);
                            res.bResult = true;
                            res.errMsg = "重置成功";
                        }
                        else
                        {
                            res.errMsg = "重置错误";
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    break;
                case CardFlags.RF:
                    break;
                default:
                    break;
            }
            return res;
        }

        /// <summary>
        /// Closes the handle with the call that matches the stored flag, and reports success only
        /// on a zero status. icdev keeps its old value afterwards.
        /// </summary>
        public Result Exit()
        {
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "断开失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    #region 读卡
                    try
                    {
                        st = ic_exit(icdev);
                        if (st == 0)
                        {
                            res.bResult = true;
                            res.errMsg = "断开成功";
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    #endregion
                    break;
                case CardFlags.RF:
                    #region 射频卡
                    try
                    {
                        st = rf_exit(icdev);
                        if (st == 0)
                        {
                            res.bResult = true;
                            res.errMsg = "断开成功";
                        }
                    }
                    catch (Exception ex)
                    {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    #endregion
                    break;
                default:
                    break;
            }
            return res;
        }


        #region 卡辅助部分
        /// <summary>
        /// 解密加密数据
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns></returns>
        private static string DeCardData(string data)
        {
            string strResult = string.Empty;
            try
            {
                // Returns empty text for empty input or input with no comma. Otherwise only the
                // part before the first comma is decrypted, so "abc,def" decrypts "abc" and
                // ignores "def". Decryption exceptions are logged and also give empty text.
                if (data.Length > 0)
                {
                    if (data.Split(new char[] { ',' }).Length > 1)
                    {
                        string enData = data.Split(new char[] { ',' })[0];
                        string deData = IOEDString.Out(enData, "KEY_HERE");
                        strResult = deData;
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Cloud.POS.Device.CardMH), ex);
            }
            return strResult;
        }

        /// <summary>
        /// This returns 0 when the string is valid, 1 when it has a character that is not a hex
        /// digit, and 2 when its length is not 6. The character check runs first, so a bad
        /// character is reported before a bad length.
        /// </summary>
        private static int StringHex(string str, ref string errmsg)
        {
            for (int i = 0; i < str.Length; i++)
            {
                if (!Uri.IsHexDigit(str[i]))
                {
                    errmsg = "密码数据不正确，请后台设置";
                    return 1;
                }
            }
            // For example, "12345G" returns 1 at the sixth character, "ABC" returns 2, and
            // "A1B2C3" returns 0.
            if (str.Length != 6)
            {
                errmsg = "卡密码中能是6位,请后台设置";
                return 2;
            }
            return 0;
        }

        private static byte[] strToToHexByte(string hexString)
        {
            // Spaces are removed first. Each pair of characters then becomes one byte in base 16,
            // so "123456FFFFFF" gives six bytes, the last three of value 255. An odd-length string
            // gets a space appended, so its last pair is one digit followed by a space.
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }

        #endregion


    }
}
