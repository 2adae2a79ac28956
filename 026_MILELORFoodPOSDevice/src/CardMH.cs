/*
 * Drives two kinds of card reader through P/Invoke: a contact reader for 4442 memory cards when
 * cardFlag is CardFlags.RD, and an RF reader for sector-based cards when it is CardFlags.RF.
 * Connect stores the mode, port type, card password, baud rate and 1-based port number in
 * protected fields, so it must run before any other call, and every public method then switches on
 * cardFlag. The reader handle icdev and the last native status st are shared by all methods. RD
 * calls reuse the handle Connect opened, while RF ReadData, WriteData and ResetPwd close and
 * reopen the reader themselves. RD card data is stored encrypted through IOEDString and decrypted
 * by DeCardData; RF data is written unencrypted as one 16-byte block in sector 0.
 */
using System;

using System.Text;
using System.Runtime.InteropServices;
using MILELOR.Food.Model;
using MILELOR.Utility;


namespace MILELOR.Food.POS.Device
{
    /// <summary>
    /// Each public method builds a fresh BizResult that starts as failure, and sets bResult to true
    /// only after every native status it checks comes back 0.
    /// </summary>
    public class CardMH: ICard
    {
        #region 卡操作相关

        /// <summary>
        /// Takes a 0-based serial port and a baud rate and returns a handle; Connect treats any
        /// value of 0 or less as a failed open.
        /// </summary>
        [DllImport("Mwic_32.dll")]
        private static extern int ic_init(short poud, int baud);
        /// <summary>
        /// USB counterpart of ic_init, chosen by Connect only when cardPortType is Usb.
        /// </summary>
        [DllImport("Mwic_32.dll")]
        private static extern int ic_usbinit();
        [DllImport("Mwic_32.dll")]
        private static extern short ic_exit(int icdev);
        [DllImport("Mwic_32.dll")]
        private static extern short srd_ver(int icdev, int len, byte[] ver);
        [DllImport("Mwic_32.dll")]
        private static extern short get_status(int icdev, ref short number);
        [DllImport("Mwic_32.dll")]
        private static extern short dv_beep(int icdev, short time);
        /// <summary>
        /// Used by FindCard and WriteData as the presence check for a 4442 card; the code reads a
        /// status of 0 as "card present".
        /// </summary>
        [DllImport("Mwic_32.dll")]
        private static extern short chk_4442(int icdev);
        /// <summary>
        /// Reads the card's remaining-attempts counter into counter; WriteData treats a value of 0
        /// as a locked card.
        /// </summary>
        [DllImport("Mwic_32.dll")]
        private static extern short rsct_4442(int icdev, ref short counter);
        /// <summary>
        /// Offset and length are in card bytes; every caller uses offset 32 with up to 224 bytes,
        /// which ends at byte 256.
        /// </summary>
        [DllImport("Mwic_32.dll")]
        private static extern short swr_4442(int icdev, short offset, short len, byte[] w_string);
        /// <summary>
        /// Read counterpart of swr_4442; the buffer must hold at least len bytes.
        /// </summary>
        [DllImport("Mwic_32.dll")]
        private static extern short srd_4442(int icdev, short offset, short len, byte[] r_string);
        /// <summary>
        /// Compares the len-byte security code with the one on the card; WriteData passes 3 bytes
        /// built from six hex characters.
        /// </summary>
        [DllImport("Mwic_32.dll")]
        private static extern short csc_4442(int icdev, short len, byte[] p_string);
        /// <summary>
        /// Replaces the card's security code; WriteData calls it only after the data write
        /// succeeds.
        /// </summary>
        [DllImport("Mwic_32.dll")]
        private static extern short wsc_4442(int icdev, short len, byte[] p_string);
        [DllImport("Mwic_32.dll")]
        private static extern short rsc_4442(int icdev, short len, byte[] p_string);
        /// <summary>
        /// WriteData uses it to turn six ASCII hex characters into 3 bytes, for example "ffffff"
        /// into FF FF FF, before comparing or writing the security code.
        /// </summary>
        [DllImport("Mwic_32.dll")]
        private static extern short asc_hex(byte[] asc, byte[] hex, int length);//ASCII转16进制
        [DllImport("Mwic_32.dll")]
        private static extern short hex_asc([MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)]byte[] hex, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 2)]byte[] asc, int length);//16进制转ASCII
        [DllImport("Mwic_32.dll")]
        private static extern short sam_slt_reset(int icdev, byte cardSet, ref short len, byte[] receive_data);//复位存储卡(仅用于ACOS/传统存储卡)
        [DllImport("Mwic_32.dll")]
        public static extern short sam_slt_protocol(int icdev, byte CardType, short sLen, byte[] send_cmd, ref short rLen, byte[] receive_data);//ACOS/传统存储卡

        #endregion

        #region 射频卡操作

        /// <summary>
        /// Takes the same 0-based port convention as ic_init, and its handle is likewise accepted
        /// only when above 0.
        /// </summary>
        [DllImport("mwrf32.dll")]
        private static extern int rf_init(short port, int baud);
        [DllImport("mwrf32.dll")]
        private static extern short rf_exit(int icdev);
        [DllImport("mwrf32.dll")]
        private static extern short rf_beep(int icdev, int msec);
        [DllImport("mwrf32.dll")]
        private static extern short rf_get_status(int icdev, byte[] state); /* GetVersion */

        /* RFID Mifare Card API */
        [DllImport("mwrf32.dll")]
        private static extern short rf_load_key(int icdev, int mode, int secnr, byte[] keybuff);
        [DllImport("mwrf32.dll")]
        private static extern short rf_load_key_hex(int icdev, int mode, int secnr, byte[] keybuff);
        /** 十六进制转换为asc */
        [DllImport("mwrf32.dll")]
        private static extern short a_hex(byte[] asc, byte[] hex, int len);
        /** asc码转十六进制 */
        [DllImport("mwrf32.dll")]
        private static extern short hex_a(byte[] hex, byte[] asc, int len);

        [DllImport("mwrf32.dll")]
        private static extern short rf_reset(int icdev, int msec);
        [DllImport("mwrf32.dll")]
        private static extern short rf_request(int icdev, int mode, out ushort tagtype);
        [DllImport("mwrf32.dll")]
        private static extern short rf_anticoll(int icdev, int bcnt, out uint snr);
        [DllImport("mwrf32.dll")]
        private static extern short rf_select(int icdev, uint snr, out byte size);

        /* MIFARE API */
        [DllImport("mwrf32.dll", EntryPoint = "rf_card")]
        private static extern short rf_card(int icdev, int mode, byte[] snr);
        /// <summary>
        /// Authenticates sector secnr using the key loaded earlier with rf_load_key for that sector
        /// and mode; every caller here uses mode 0.
        /// </summary>
        [DllImport("mwrf32.dll", EntryPoint = "rf_authentication")]
        private static extern short rf_authentication(int icdev, int mode, int secnr);
        [DllImport("mwrf32.dll")]
        private static extern short rf_authentication_2(int icdev, int mode, int keynr, int blocknr);
        /// <summary>
        /// Reads block blocknr into databuff; ReadData reads block 1, which is ss * 4 + 1 with ss =
        /// 0.
        /// </summary>
        [DllImport("mwrf32.dll")]
        private static extern short rf_read(int icdev, int blocknr, byte[] databuff);
        [DllImport("mwrf32.dll")]
        private static extern short rf_read_hex(int icdev, int blocknr, byte[] databuff);
        [DllImport("mwrf32.dll")]
        private static extern short rf_write_hex(int icdev, int blocknr, byte[] databuff);
        /// <summary>
        /// Write counterpart of rf_read; WriteData hands it exactly 16 bytes.
        /// </summary>
        [DllImport("mwrf32.dll")]
        private static extern short rf_write(int icdev, int blocknr, byte[] databuff);
        /// <summary>
        /// Halts the selected card; the RF paths call it before rf_exit on their success routes,
        /// and BreakCardOp calls it alone.
        /// </summary>
        [DllImport("mwrf32.dll")]
        private static extern short rf_halt(int icdev);
        /// <summary>
        /// Rewrites the sector's key and access data; WriteData and ResetPwd both pass the same
        /// access arguments 0, 0, 0, 1, 0 and differ only in the keys they supply.
        /// </summary>
        [DllImport("mwrf32.dll")]
        private static extern short rf_changeb3(int icdev, int sector, byte[] keya, int B0, int B1, int B2, int B3, int Bk, byte[] keyb);

        /** CPU方式相关 */
        [DllImport("mwrf32.dll")]
        private static extern short rf_pro_rst(int icdev, byte[] _Data);/** 复位CPU卡(CPU卡专用) */
        [DllImport("mwrf32.dll")]
        private static extern short rf_pro_trn(int icdev, byte[] problock, byte[] recv);/** 通过PSAM卡对CPU卡进行操作(CPU卡专用) */

        [DllImport("mwrf32.dll")]
        private static extern short rf_ctl_mode(int icdev, byte mode);
        /** 控制蜂鸣器及背光 */
        [DllImport("mwrf32.dll")]
        private static extern short rf_CtlBackLight(int icdev, byte cOpenFlag);
        [DllImport("mwrf32.dll")]
        private static extern short rf_LcdClrScrn(int icdev, byte cLine);

        /****** 演示程序函数 ******/
        [DllImport("mwrf32.dll")]
        private static extern short rf_DispMainMenu(int icdev);
        [DllImport("mwrf32.dll")]
        private static extern short rf_DispLcd(int icdev, byte line, byte type);
        [DllImport("mwrf32.dll")]
        private static extern short rf_DispInfo(int icdev, byte line, byte offset, byte[] data);
        [DllImport("mwrf32.dll")]
        private static extern short rf_disp8(int icdev, int disp_len, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 0)]byte[] disp_str);


        #endregion


        #region 状态检查

        /// <summary>
        /// Set only by Connect. Every public method switches on it, so a value other than RD or RF
        /// makes each one return its default failure result.
        /// </summary>
        protected CardFlags cardFlag { get; set; }
        protected CardPortType cardPortType { get; set; }
        /// <summary>
        /// Hex text of the card key. RF paths pad it with F to 12 characters, and RD WriteData
        /// requires exactly 6 hex digits.
        /// </summary>
        protected string CardCheckPwd = string.Empty;//密码
        /// <summary>
        /// Baud rate passed to ic_init and rf_init, kept so the RF methods can reopen the reader
        /// with the settings Connect received.
        /// </summary>
        protected int Rate = 9600;
        /// <summary>
        /// Port number as the user sees it, starting at 1; every init call passes ComNum - 1, so
        /// port 1 becomes 0.
        /// </summary>
        protected int ComNum = 1;

        /// <summary>
        /// Native reader handle, 0 until Connect runs. The RF methods that reopen the reader
        /// overwrite it with the new handle.
        /// </summary>
        protected int icdev { get; set; }
        /// <summary>
        /// Holds the status of the most recent native call; every check in this class treats 0 as
        /// success.
        /// </summary>
        protected short st { get; set; }
        //当前卡的序列号值
        protected byte[] snr = new byte[5] { 0x00, 0x00, 0x00, 0x00, 0x00 };

        //卡数据加解密密钥
        private const string CardDataKey = "CARD_DATA_KEY";

        #endregion

        #region ICard实现


        /// <summary>
        /// 读卡器连接
        /// </summary>
        /// <param name="cFlag">卡方式</param>
        /// <param name="cPortType">端口类型</param>
        /// <param name="cCheckPwd">卡密码</param>
        /// <param name="rate">端口频率</param>
        /// <param name="comNum">端口</param>
        public BizResult Connect(CardFlags cFlag, CardPortType cPortType, string cCheckPwd, int rate = 9600, int comNum = 1)
        {
            // The settings are stored before the connect attempt, so later RF reopen paths use
            // them even if this connect fails.
            cardFlag = cFlag;
            cardPortType = cPortType;
            CardCheckPwd = cCheckPwd;
            Rate = rate;
            ComNum = comNum;

            // Default result; it stays as failure when the flag matches neither case or the handle
            // comes back invalid.
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "连接失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    #region
                    try
                    {
                        try
                        {
                            // Closes any earlier handle before opening a new one, so repeated
                            // Connect calls don't stack open handles; on the first call icdev is
                            // still 0. Exceptions from the close are swallowed so they can't block
                            // the reconnect.
                            ic_exit(icdev);
                        }
                        catch { }
                        // Only RD mode looks at the port type; the RF branch always opens through
                        // rf_init with the serial port number.
                        if (cardPortType == CardPortType.Usb)
                            icdev = ic_usbinit();
                        else
                            //串口，端口号从0开始
                            icdev = ic_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        // For example ComNum 3 opens port 2, and success needs a handle above 0;
                        // otherwise the "连接失败" default is returned.
                        if (icdev > 0)
                        {
                            result.bResult = true;
                            result.errMsg = "连接成功";
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                        result.errMsg = ex.Message;
                    }
                    #endregion
                    break;
                case CardFlags.RF:
                    #region
                    try
                    {
                        try
                        {
                            rf_exit(icdev);
                        }
                        catch { }
                        // Same 0-based port conversion as the RD branch, and the same handle test
                        // follows.
                        icdev = rf_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (icdev > 0)
                        {
                            byte[] state = new byte[30];
                            // The connection counts as successful only if the reader also answers
                            // a status query into the 30-byte buffer.
                            st = rf_get_status(icdev, state);
                            if (st == 0)
                            {
                                result.bResult = true;
                                result.errMsg = "连接成功";
                                // For example "123456" becomes "123456FFFFFF", an empty password
                                // becomes "FFFFFFFFFFFF", and anything longer than 12 characters
                                // is cut to its first 12.
                                string keyPwd = (CardCheckPwd + "FFFFFFFFFFFF").Substring(0, 12);
                                // The card password is padded with F to 12 hex characters, as the
                                // other RF paths do, and turned into 6 key bytes.
                                byte[] keyHexPwd = StringOp.strToToHexByte(keyPwd);
                                int mode = 0;
                                // Loads the same key in mode 0 for sectors 0 to 15. A failure on
                                // any sector only replaces errMsg; bResult stays true and the loop
                                // goes on to the remaining sectors.
                                for (int i = 0; i < 16; i++)
                                {
                                    st = rf_load_key(icdev, mode, i, keyHexPwd);
                                    if (st != 0)
                                    {
                                        string s = Convert.ToString(i);
                                        result.errMsg = "读取装载密码错误"; ;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                        result.errMsg = ex.Message;
                    }
                    #endregion
                    break;
            }
            return result;
        }



        /// <summary>
        /// 寻找卡并返回卡的序列号
        /// </summary>
        /// <returns></returns>
        public bool FindCard()
        {
            // Only reports whether a card answers; it uses the current handle and doesn't reopen
            // the reader.
            bool result = false;
            switch (cardFlag)
            {
                case CardFlags.RD:
                    #region
                    try
                    {
                        // A non-zero status, including no card or a different card type, leaves
                        // the result false.
                        st = chk_4442(icdev);
                        if (st == 0)
                        {
                            result = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
                case CardFlags.RF:
                    #region
                    try
                    {
                        // Mode 1 selects a card and writes its serial number into snr, which later
                        // rf_card calls overwrite again.
                        st = rf_card(icdev, 1, snr);
                        if (st == 0)
                        {
                            result = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
            }

            return result;
        }

        /// <summary>
        /// 读取卡数据
        /// </summary>
        /// <returns></returns>
        public BizResult ReadData()
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "读卡失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    #region
                    try
                    {
                        byte[] rData = new byte[256];
                        // Reads the 224-byte data region that starts at offset 32; the last 32
                        // bytes of the 256-byte buffer stay zero.
                        st = srd_4442(icdev, 32, 224, rData);
                        if (st != 0)
                        {
                            result.errMsg = "读数据错误";
                        }
                        else
                        {
                            // The whole buffer is decoded, trailing zero bytes included;
                            // DeCardData only looks at the text before the first comma, so that
                            // tail doesn't reach the decryption.
                            string strC = Encoding.Default.GetString(rData);
                            // oResult receives the decrypted first field, or an empty string when
                            // there is no comma or decryption throws, and bResult is still set to
                            // true in that case.
                            result.oResult = DeCardData(strC);
                            result.bResult = true;
                            result.errMsg = "成功";
                            dv_beep(icdev, 30);
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
                case CardFlags.RF:
                    #region
                    try
                    {
                        try
                        {
                            // RF reads always reopen the reader with the stored port and baud
                            // rate, so they don't depend on the handle Connect left behind.
                            rf_exit(icdev);
                        }
                        catch { }

                        // Sector 0 is the only sector this code reads, writes or authenticates.
                        int ss = 0;
                        icdev = rf_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (icdev <= 0)
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }

                        // A card must be selected before keys can be loaded and authenticated; a
                        // failure here returns "没有找到会员卡" with the reader still open.
                        st = rf_card(icdev, 1, snr);
                        if (st != 0)
                        {
                            result.errMsg = "没有找到会员卡";
                            return result;
                        }

                        const string kEY = "FFFFFFFFFFFF";
                        string nKey = CardCheckPwd;
                        nKey += kEY;
                        nKey = nKey.Substring(0, 12);
                        // Same padding as in Connect, for example "A1B2C3" gives the key bytes A1
                        // B2 C3 FF FF FF.
                        byte[] rfNKey = StringOp.strToToHexByte(nKey);
                        // Loads the padded card key for sector 0 in mode 0, the slot that
                        // rf_authentication uses below.
                        st = rf_load_key(icdev, 0, 0, rfNKey);
                        if (st != 0)
                        {
                            result.errMsg = "装载密码错误";
                            return result;
                        }

                        // Authenticating with the configured key shows that WriteData has already
                        // issued this card with that password.
                        st = rf_authentication(icdev, 0, ss);
                        if (st != 0)
                        {
                            // When the configured key fails, the card is selected again before the
                            // factory key is tried.
                            st = rf_card(icdev, 1, snr);
                            if (st != 0)
                            {
                                result.errMsg = "没有找到会员卡";
                                return result;
                            }

                            // kEY + kEY cut to 12 characters is simply twelve F characters, the
                            // factory key that WriteData expects on a blank card.
                            nKey = kEY;
                            nKey += kEY;
                            nKey = nKey.Substring(0, 12);
                            byte[] rfKey = StringOp.strToToHexByte(nKey);
                            st = rf_load_key(icdev, 0, 0, rfKey);
                            if (st != 0)
                            {
                                result.errMsg = "装载密码错误";
                                return result;
                            }
                            st = rf_authentication(icdev, 0, ss);
                            // If the factory key works, the card has never been issued, so the
                            // method reports "发现一张新卡" with bResult still false; if neither key
                            // works the password is wrong.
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

                        byte[] readdata = new byte[32];
                        // For sector 0 this is block 1, since each sector spans 4 blocks;
                        // WriteData stores its 16 bytes there.
                        st = rf_read(icdev, ss * 4 + 1, readdata);
                        if (st != 0)
                        {
                            result.errMsg = "读取数据错误";
                            return result;
                        }

                        // The text is decoded with Encoding.Default, as WriteData encodes it.
                        // Unused bytes come back as NUL characters.
                        result.oResult = Encoding.Default.GetString(readdata);
                        result.errMsg = "读取数据正确";
                        result.bResult = true;
                        // Beep, halt and close happen only on this success path; the early returns
                        // above leave the reopened reader open.
                        rf_beep(icdev, 25);
                        rf_halt(icdev);
                        rf_exit(icdev);

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
            }

            return result;
        }

        /// <summary>
        /// 写卡
        /// </summary>
        /// <param name="data">数据</param>
        /// <returns></returns>
        public BizResult WriteData(string data)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "写入数据失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    #region
                    try
                    {
                        // Checks for a card before anything else so a missing card gets its own
                        // message.
                        st = chk_4442(icdev);
                        if (st != 0)
                        {
                            result.errMsg = "没有发现卡，请确认会员卡是否插好?";
                            return result;
                        }

                        //先判断该卡是否有写数据了
                        byte[] wData = new byte[256];
                        // Reads the data region first so a card that already holds data is never
                        // overwritten.
                        st = srd_4442(icdev, 32, 224, wData);
                        if (st != 0)
                        {
                            result.errMsg = "读数据错误";
                            return result;
                        }
                        // Trim removes surrounding white space, but the zero bytes at the end of
                        // the buffer are not white space and stay; DeCardData ignores them because
                        // it only decrypts the first comma field.
                        string cardValue = Encoding.Default.GetString(wData).Trim();
                        string ret = DeCardData(cardValue);
                        //已写卡，不能重复写卡
                        if (!string.IsNullOrEmpty(ret) && ret.Split(',').Length > 1 && ret.Length > 15)
                        {
                            var key = ret.Split(',')[0];
                            var type = ret.Split(',')[1];
                            // Cards whose first field differs from SysParam.softId get a separate
                            // message, but a matching card is refused as well, on the next lines.
                            if (key != SysParam.softId.ToStringEx())
                            {
                                result.errMsg = "此卡不属于本企业";
                                return result;
                            }
                            result.errMsg = "此卡已有数据，不能写入";
                            return result;
                        }

                        // warray gets the 3 bytes of the initial code; the same array is reused
                        // later for the new code.
                        byte[] warray = new byte[4];
                        const string InitPwd = "ffffff";//初始密码
                        short r = -1;
                        byte[] okay = Encoding.Default.GetBytes(InitPwd);
                        asc_hex(okay, warray, okay.Length);
                        // Reads the remaining-attempts counter before comparing, so a card with no
                        // attempts left isn't asked to compare again.
                        rsct_4442(icdev, ref r);
                        if (r == 0)
                        {
                            result.errMsg = "此卡已锁，无法写入";
                            return result;
                        }

                        // Only the first 3 bytes of warray are compared, which matches the six hex
                        // characters of the initial code.
                        st = csc_4442(icdev, 3, warray);//比对初始密码

                        if (st != 0)
                        {
                            // The counter is read again after the failed compare so the message
                            // shows the attempts left after this one.
                            rsct_4442(icdev, ref r);
                            result.errMsg = string.Format("初始密码错误！还可以写{0}次!", r);
                            return result;
                        }

                        string valipwd = CardCheckPwd;
                        string errmsg = string.Empty;
                        // The configured password is checked as 6 hex digits before anything is
                        // written, so a bad setting leaves the card untouched.
                        if (StringHex(valipwd, ref errmsg) != 0)
                        {
                            result.errMsg = errmsg;
                            return result;
                        }

                        // The data is encrypted under the class's fixed key; DeCardData reverses
                        // this with the same key when the card is read.
                        string wcardValue = IOEDString.Request(data, CardDataKey);

                        // The trailing comma is what lets DeCardData's split find the encrypted
                        // text as its first field.
                        byte[] bdata = Encoding.Default.GetBytes(wcardValue + ",");

                        // The length is checked against the 224-byte region read back above, so
                        // the write never goes past offset 256.
                        if (bdata.Length > 224)
                        {
                            result.errMsg = "写数据错误";
                            return result;
                        }
                        // Writes only the bytes actually produced, starting at offset 32, the same
                        // place ReadData reads from.
                        st = swr_4442(icdev, 32, (short)bdata.Length, bdata);

                        if (st != 0)
                        {
                            result.bResult = false;
                            result.errMsg = "写数据错误";
                            return result;
                        }

                        byte[] vh = Encoding.Default.GetBytes(valipwd);
                        // Six password characters become 3 bytes in warray, overwriting the
                        // initial code. By this point the data has already been written, so a
                        // failure here leaves the data on the card with the old code.
                        asc_hex(vh, warray, vh.Length);
                        st = wsc_4442(icdev, 3, warray);
                        if (st != 0)
                        {
                            result.errMsg = "写入密码错误";
                            return result;
                        }

                        result.bResult = true;
                        result.errMsg = "写入成功";
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
                case CardFlags.RF:
                    #region
                    try
                    {
                        try
                        {
                            rf_exit(icdev);
                        }
                        catch { }

                        // Reopens the reader the same way ReadData does, with the stored port and
                        // baud rate.
                        icdev = rf_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (icdev <= 0)
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }
                        int ss = 0;
                        st = rf_card(icdev, 1, snr);
                        if (st != 0)
                        {
                            result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return result;
                        }
                        // A blank card is expected to carry the factory key. It is loaded for
                        // sectors 0 and 1, and only the authentication status that follows is
                        // checked.
                        byte[] rfKey = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        st = rf_load_key(icdev, 0, 0, rfKey);
                        st = rf_load_key(icdev, 0, 1, rfKey);
                        st = rf_authentication(icdev, 0, ss);
                        // A failure means the card no longer accepts the factory key, which
                        // usually means it has already been issued, so the message asks for a new
                        // card.
                        if (st != 0)
                        {
                            result.errMsg = "初始密码错误，可能此卡不是新卡，换一张新卡重试";
                            return result;
                        }

                        byte[] writedata = new byte[16];
                        byte[] dataBytes = Encoding.Default.GetBytes(data);
                        // The text is cut or zero-padded to exactly one 16-byte block and is not
                        // encrypted. For example, a 20-byte encoding loses its last 4 bytes and a
                        // 10-byte one is followed by 6 zero bytes.
                        Array.Copy(dataBytes, writedata, Math.Min(dataBytes.Length, writedata.Length));
                        st = rf_write(icdev, ss * 4 + 1, writedata);
                        if (st != 0)
                        {
                            result.errMsg = "写卡错误";
                        }
                        else
                        {
                            const string KEY = "FFFFFFFFFFFF";
                            string nKey = CardCheckPwd;
                            nKey += KEY;
                            nKey = nKey.Substring(0, 12);
                            // Key A and key B both become the padded card password, and this is
                            // the key ReadData tries first on later reads.
                            byte[] changea = strToToHexByte(nKey);
                            byte[] changeb = strToToHexByte(nKey);
                            // Changing the keys is what makes later ReadData calls see the card as
                            // issued instead of new.
                            st = rf_changeb3(icdev, ss, changea, 0, 0, 0, 1, 0, changeb);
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
                        // Halt and close run whether or not the block write or key change
                        // succeeded, but the early returns above skip them.
                        rf_halt(icdev);
                        rf_exit(icdev);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
            }
            return result;
        }

        /// <summary>
        /// 中断动作，找卡动作
        /// </summary>
        /// <returns></returns>
        public BizResult BreakCardOp()
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "中断失败";
            switch (cardFlag)
            {
                // The contact reader has no interrupt action, so RD always returns the default
                // failure.
                case CardFlags.RD: break;
                case CardFlags.RF:
                    #region
                    try
                    {
                        // Halts whatever card the current handle has selected, without reopening
                        // the reader.
                        st = rf_halt(icdev);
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
                    #endregion
                    break;
            }
            return result;
        }

        /// <summary>
        /// 验证密码
        /// </summary>
        /// <returns></returns>
        public BizResult CheckPwd(string pwd)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "密码验证失败";
            switch (cardFlag)
            {
                case CardFlags.RD: break;
                case CardFlags.RF:
                    #region
                    try
                    {
                        // The password is used as given, with no F padding. A 12-character hex
                        // string gives a 6-byte key, while "123456" gives only 3 bytes and "12345"
                        // gives 12 34 05.
                        byte[] rfKey = strToToHexByte(pwd);
                        st = rf_load_key(icdev, 0, 0, rfKey);
                        if (st != 0)
                        {
                            result.errMsg = "装载密码错误";
                            return result;
                        }
                        else
                        {
                            // Authenticates sector 0 on the current handle, so a card must already
                            // be selected, for example by FindCard.
                            st = rf_authentication(icdev, 0, 0);
                            if (st != 0)
                            {
                                result.errMsg = "验证密码错误";
                                return result;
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
                    #endregion
                    break;

            }
            return result;
        }


        /// <summary>
        /// 重置密码
        /// </summary>
        /// <returns></returns>
        public BizResult ResetPwd(string pwd)
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "恢复密码失败";
            switch (cardFlag)
            {
                case CardFlags.RD: break;
                case CardFlags.RF:
                    #region
                    try
                    {
                        try
                        {
                            rf_exit(icdev);
                        }
                        catch
                        {

                        }
                        // Reopens the reader and selects the card itself, unlike CheckPwd, which
                        // relies on an existing selection.
                        icdev = rf_init((short)(ComNum - 1), Convert.ToInt32(Rate));
                        if (icdev <= 0)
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
                        int ss = 0;
                        // The old password is padded the same way WriteData padded it when it set
                        // the keys, so a card issued with "123456" needs "123456" here.
                        string nKey = pwd + "FFFFFFFFFFFF";
                        nKey = nKey.Substring(0, 12);
                        byte[] rfNKey = StringOp.strToToHexByte(nKey);
                        st = rf_load_key(icdev, 0, 0, rfNKey);
                        st = rf_load_key(icdev, 0, 1, rfNKey);
                        // Only this status decides whether the reset goes ahead; the two load
                        // results are overwritten before they are checked.
                        st = rf_authentication(icdev, 0, ss);
                        if (st != 0)
                        {
                            result.errMsg = "密码验证错误";
                            return result;
                        }


                        byte[] changea = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        byte[] changeb = StringOp.strToToHexByte("FFFFFFFFFFFF");

                        // Writes factory keys back into sector 0, after which ReadData treats the
                        // card as new and WriteData can issue it again.
                        st = rf_changeb3(icdev, ss, changea, 0, 0, 0, 1, 0, changeb);
                        if (st == 0)
                        {
                            result.bResult = true;
                            result.errMsg = "恢复密码成功";
                        }
                        else
                        {
                            result.errMsg = "恢复密码失败";
                        }
                        // Halt and close run after the key change whatever its status, but not
                        // after the earlier returns.
                        rf_halt(icdev);
                        rf_exit(icdev);

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;

            }
            return result;
        }


        /// <summary>
        /// 重置动作
        /// </summary>
        /// <returns></returns>
        public BizResult ReSet()
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "重置失败";

            switch (cardFlag)
            {
                case CardFlags.RD:
                    #region
                    try
                    {
                        byte[] resData = new byte[100];
                        short len = -1;
                        // Resets the card in slot 0; len receives the reply length. Only the
                        // status decides success, and the reply bytes are not returned to the
                        // caller.
                        st = sam_slt_reset(icdev, 0, ref len, resData);

                        if (st == 0)
                        {
                            byte[] ascData = new byte[100];
                            hex_asc(resData, ascData, len);
                            result.bResult = true;
                            result.errMsg = "重置成功";
                        }
                        else
                        {
                            result.errMsg = "重置错误";
                        }

                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }
                    #endregion
                    break;
                // RF mode has no reset action and returns the default failure.
                case CardFlags.RF:break;
            }
            return result;
        }

        /// <summary>
        /// 关闭断开
        /// </summary>
        public BizResult Exit()
        {
            BizResult result = new BizResult();
            result.bResult = false;
            result.errMsg = "断开失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    #region
                    try
                    {
                        // Closes the handle Connect opened; icdev keeps its old value afterwards,
                        // so a later Connect calls ic_exit on it again.
                        st = ic_exit(icdev);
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
                    #endregion
                    break;
                case CardFlags.RF:
                    #region
                    try
                    {
                        // RF close; after ReadData, WriteData or ResetPwd have already closed the
                        // reader, this call acts on a handle that is already closed.
                        st = rf_exit(icdev);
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
                    #endregion
                    break;
            }
            return result;
        }

        #endregion

        #region 辅助



        /// <summary>
        /// Decrypts the first comma-separated field of data and returns an empty string when there
        /// is no comma. For example "abc," splits into "abc" and "", so "abc" is decrypted. A null
        /// input throws inside the try and is logged, also giving an empty string.
        /// </summary>
        private static string DeCardData(string data)
        {
            string result = string.Empty;
            try
            {
                if (data.Length > 0 && data.Split(',').Length > 1)
                {
                    string key = data.Split(',')[0];

                    string val = IOEDString.Out(key, CardDataKey);
                    result = val;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(CardMH), ex);
            }

            return result;

        }

        /// <summary>
        /// Returns 0 for a valid password, 1 for a character that is not a hex digit, and 2 for a
        /// length other than 6.
        /// </summary>
        private static int StringHex(string str, ref string errmsg)
        {
            //是否是数字
            for (int i = 0; i < str.Length; i++)
            {
                // Uri.IsHexDigit accepts 0-9, a-f and A-F. Characters are checked before the
                // length, so "12G" returns 1, not 2, and an empty string passes this loop and
                // returns 2.
                if (!Uri.IsHexDigit(str[i]))
                {
                    errmsg = "密码数据不正确，请后台设置";
                    return 1;
                }
            }
            //是不是6位
            if (str.Length != 6)
            {
                errmsg = "卡密码中能是6位,请后台设置";
                return 2;
            }
            return 0;
        }

        private static byte[] strToToHexByte(string hexString)
        {
            // Spaces are removed first, so "12 34 56" and "123456" give the same three bytes.
            hexString = hexString.Replace(" ", "");
            // An odd length gets a trailing space so the last pair can be cut; that space is
            // trimmed below, turning the lone digit into its own byte, for example "ABC" gives AB
            // 0C.
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
            {
                string newhex = hexString.Substring(i * 2, 2);
                newhex = newhex.TrimEnd(' ');
                // Convert.ToByte with base 16 throws FormatException for a non-hex pair; callers
                // catch it in their own try blocks.
                returnBytes[i] = Convert.ToByte(newhex, 16);
            }
            return returnBytes;
        }

        #endregion
    }
}
