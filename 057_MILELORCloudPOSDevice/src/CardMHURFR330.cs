/*
 * Drives a card reader through the native mwrf32.dll library to keep one short text record on a
 * contactless card. It reads and writes block 1 of sector 0 and switches that sector's keys
 * between a configured hex password and the all-FF key. Connect stores the card flag, port number,
 * baud rate and password in fields and opens the reader handle icdev; FindCard, BreakCardOp,
 * CheckPwd and Exit then work on that stored handle. WriteData, ReadData, ReSet and ResetPwd
 * instead close and reopen the port themselves, select the card, load a key, authenticate sector 0
 * and finish with rf_halt and rf_exit. Each method except FindCard returns a Result whose bResult
 * starts false and whose errMsg starts as a failure text, and caught exceptions are logged and
 * copied into errMsg.
 */
namespace MILELOR.Cloud.POS.Device
{
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Utility;
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    public class CardMHURFR330 : ICard
    {
        /// <summary>
        /// Hex text of the card key, set by Connect. ReadData and WriteData append twelve F digits
        /// and keep the first 12 characters, so "123456" becomes "123456FFFFFF" and a 16-digit
        /// value keeps only its first 12 digits. Connect passes it to StringOp.strToToHexByte
        /// without that padding.
        /// </summary>
        protected string CardCheckPwd = string.Empty;
        /// <summary>
        /// Holds the same relative path that every DllImport attribute below repeats as a literal;
        /// the attributes do not refer to this constant.
        /// </summary>
        public const string dllPath = "MH\\mwrf32.dll";
        /// <summary>
        /// Set only by Connect, and every public method switches on it, so until Connect runs it
        /// holds the enum's default value.
        /// </summary>
        protected CardFlags cardFlag { get; set; }

        protected CardPortType cardPortType { get; set; }

        /// <summary>
        /// One-based port number: every rf_init call passes ComNum - 1, so the default 1 opens port
        /// 0.
        /// </summary>
        protected int ComNum = 1;
        /// <summary>
        /// Reader handle returned by rf_init. The code treats a value above zero as an open reader
        /// and passes it to every later native call. It starts at 0, so the first rf_exit, which
        /// runs before any rf_init, receives 0.
        /// </summary>
        protected int icdev { get; set; }

        /// <summary>
        /// Baud rate passed to rf_init. Connect overwrites it with its rate argument, whose default
        /// 0x2580 is this same 9600.
        /// </summary>
        protected int Rate = 9600;
        /// <summary>
        /// Status of the latest native call that stores its return here; the code reads 0 as
        /// success and any other value as failure.
        /// </summary>
        protected short st { get; set; }

        /// <summary>
        /// Five-byte buffer that every rf_card call in this class fills with the selected card's
        /// serial number.
        /// </summary>
        protected byte[] snr = new byte[5];

        /// <summary>
        /// Sends rf_halt for the card on the handle that Connect opened and reports success only
        /// for a zero return. It does not call rf_exit, so the handle stays open for later calls.
        /// </summary>
        public MILELOR.Cloud.POS.Model.Result BreakCardOp()
        {
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = false;
            result.errMsg = "中断失败";
            // The switch has no default: a flag value other than RD or RF returns the initial
            // failure result unchanged.
            switch (cardFlag)
            {
                case CardFlags.RD:
                    try
                    {
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                        result.errMsg = exception.Message;
                    }
                    break;

                case CardFlags.RF:
                    try
                    {
                        int num = CardMHURFR330.rf_halt(this.icdev);
                        if (num == 0)
                        {
                            result.bResult = true;
                            result.errMsg = "成功";
                        }
                    }
                    catch (Exception exception2)
                    {
                        Log.WriteLog(base.GetType(), exception2);
                        result.errMsg = exception2.Message;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Loads pwd as the key for mode 0 and sector 0 and then authenticates sector 0 with it,
        /// using the handle that Connect opened. The key passes through the private strToToHexByte
        /// with no padding, so its length follows pwd: "FFFFFFFFFFFF" yields six 0xFF bytes. A null
        /// pwd makes Replace throw, and the catch turns that into errMsg.
        /// </summary>
        public MILELOR.Cloud.POS.Model.Result CheckPwd(string pwd)
        {
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = false;
            result.errMsg = "密码验证失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    try
                    {
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                        result.errMsg = exception.Message;
                    }
                    break;

                case CardFlags.RF:
                    try
                    {
                        byte[] keybuff = strToToHexByte(pwd);
                        int num = CardMHURFR330.rf_load_key(this.icdev, 0, 0, keybuff);
                        // Authentication is attempted only after the load returned 0. Each failure
                        // leaves its own errMsg, so the caller can tell a failed load from a
                        // refused key.
                        if (num != 0)
                        {
                            result.errMsg = "装载密码错误";
                        }
                        else
                        {
                            num = CardMHURFR330.rf_authentication(this.icdev, 0, 0);
                            if (num != 0)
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
                    catch (Exception exception2)
                    {
                        Log.WriteLog(base.GetType(), exception2);
                        result.errMsg = exception2.Message;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Stores all arguments in fields first, so they are kept even when opening fails. It then
        /// closes any earlier handle, opens the reader and checks it with rf_get_status. Only a
        /// zero status sets bResult true, and only then is the password key loaded for each of the
        /// 16 sectors.
        /// </summary>
        public MILELOR.Cloud.POS.Model.Result Connect(CardFlags cFlag, CardPortType cPortType, string cCheckPwd, int rate = 0x2580, int comNum = 1)
        {
            this.cardFlag = cFlag;
            this.cardPortType = cPortType;
            this.CardCheckPwd = cCheckPwd;
            this.Rate = rate;
            this.ComNum = comNum;
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = false;
            result.errMsg = "连接失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    try
                    {
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                        result.errMsg = exception.Message;
                    }
                    break;

                case CardFlags.RF:
                    try
                    {
                        // Closes a handle left by an earlier call. Any exception here is
                        // swallowed, so that a reader that was never opened cannot stop the
                        // rf_init that follows.
                        try
                        {
                            CardMHURFR330.rf_exit(this.icdev);
                        }
                        catch
                        {
                        }
                        // The port index is zero-based: ComNum 1 with the default rate gives
                        // rf_init(0, 9600).
                        this.icdev = CardMHURFR330.rf_init((short)(this.ComNum - 1), Convert.ToInt32(this.Rate));
                        if (this.icdev > 0)
                        {
                            // rf_get_status fills this thirty-byte buffer, but only its return
                            // code is checked.
                            byte[] status = new byte[30];
                            this.st = CardMHURFR330.rf_get_status(this.icdev, status);
                            if (this.st == 0)
                            {
                                result.bResult = true;
                                result.errMsg = "连接成功";
                                string s = this.CardCheckPwd;
                                byte[] keybuff = StringOp.strToToHexByte(s);
                                int mode = 0;
                                // 0x10 gives 16 iterations, secnr 0 through 15, each loading the
                                // same key bytes with mode 0. The loop goes on after a failed
                                // load, so st ends up holding the result of the sector 15 load.
                                for (int secnr = 0; secnr < 0x10; secnr++)
                                {
                                    this.st = CardMHURFR330.rf_load_key(this.icdev, mode, secnr, keybuff);
                                    if (this.st != 0)
                                    {
                                        result.errMsg = "读取装载密码错误";
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exception2)
                    {
                        Log.WriteLog(base.GetType(), exception2);
                        result.errMsg = exception2.Message;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Closes the stored handle with rf_exit and reports success only when it returns 0. icdev
        /// keeps its old value, so the rf_exit at the start of a later method receives that same
        /// number.
        /// </summary>
        public MILELOR.Cloud.POS.Model.Result Exit()
        {
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = false;
            result.errMsg = "断开失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    try
                    {
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                        result.errMsg = exception.Message;
                    }
                    break;

                case CardFlags.RF:
                    try
                    {
                        this.st = CardMHURFR330.rf_exit(this.icdev);
                        if (this.st == 0)
                        {
                            result.bResult = true;
                            result.errMsg = "断开成功";
                        }
                    }
                    catch (Exception exception2)
                    {
                        Log.WriteLog(base.GetType(), exception2);
                        result.errMsg = exception2.Message;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Asks the reader for a card with rf_card mode 1 and returns true only for status 0,
        /// leaving the serial number in snr. Exceptions are logged and give false, and any flag
        /// other than RF also gives false.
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
                        this.st = CardMHURFR330.rf_card(this.icdev, 1, this.snr);
                        if (this.st == 0)
                        {
                            flag = true;
                        }
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                    }
                    break;
            }
            return flag;
        }

        /// <summary>
        /// Turns hex text into bytes, two digits per byte, after removing spaces. For example, "FF
        /// FF" becomes "FFFF" and then { 0xFF, 0xFF }, and "123456" gives { 0x12, 0x34, 0x56 }. A
        /// non-hex character makes Convert.ToByte throw FormatException, which the caller's catch
        /// records in errMsg.
        /// </summary>
        private static byte[] strToToHexByte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
            {
                hexString = hexString + " ";
            }
            // The buffer holds half as many bytes as there are digits: twelve digits give six
            // bytes.
            byte[] buffer = new byte[hexString.Length / 2];
            for (int i = 0; i < buffer.Length; i++)
            {
                // Parses the two characters at offset i * 2 in base 16; for i = 1 in "123456" that
                // is "34", which becomes 0x34.
                buffer[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 0x10);
            }
            return buffer;
        }

        /// <summary>
        /// WriteData writes the text to sector 0 and then locks the sector with the check password.
        /// The text is encoded with Encoding.Default into one 16-byte block, zero-padded or cut
        /// to 16 bytes, as the readers take the first 16 characters.
        /// </summary>
        public MILELOR.Cloud.POS.Model.Result WriteData(string data)
        {
            // Both exits that return early leave the freshly opened handle open; it is closed by
            // the rf_exit at the start of the next method that reopens the port.
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = false;
            result.errMsg = "写入数据失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    try
                    {
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                        result.errMsg = exception.Message;
                    }
                    break;

                case CardFlags.RF:
                    try
                    {
                        // index is the sector used by every later step; it is assigned on the only
                        // branch that continues, which also satisfies definite assignment before
                        // rf_authentication.
                        int index;
                        // WriteData does not use Connect's handle: it closes it, ignoring any
                        // exception, and opens the port again with the stored ComNum and Rate.
                        try
                        {
                            CardMHURFR330.rf_exit(this.icdev);
                        }
                        catch
                        {
                        }
                        this.icdev = CardMHURFR330.rf_init((short)(this.ComNum - 1), Convert.ToInt32(this.Rate));
                        if (this.icdev > 0)
                        {
                            index = 0;
                            // Selects the card and fills snr. With no card present the method
                            // returns here, before any key is loaded.
                            this.st = CardMHURFR330.rf_card(this.icdev, 1, this.snr);
                            if (this.st != 0)
                            {
                                result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                                return result;
                            }
                        }
                        else
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }
                        // The card is written only while sector 0 still accepts the all-FF key of
                        // six 0xFF bytes, the usual key of a blank card. Keys are loaded for
                        // sectors 0 and 1, but only the authentication status is checked, because
                        // each call overwrites st.
                        byte[] keybuff = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        this.st = CardMHURFR330.rf_load_key(this.icdev, 0, 0, keybuff);
                        this.st = CardMHURFR330.rf_load_key(this.icdev, 0, 1, keybuff);
                        this.st = CardMHURFR330.rf_authentication(this.icdev, 0, index);
                        if (this.st != 0)
                        {
                            result.errMsg = "初始密码错误，可能此卡不是新卡，换一张新卡重试";
                            return result;
                        }
                        // For "ABC", encoded as three bytes, bytes 0 to 2 hold the text and bytes
                        // 3 to 15 stay zero. A null data makes GetBytes throw
                        // ArgumentNullException, which the catch reports before anything is
                        // written.
                        byte[] buffer = new byte[0x10];
                        byte[] encoded = Encoding.Default.GetBytes(data);
                        Array.Copy(encoded, buffer, Math.Min(encoded.Length, buffer.Length));
                        // The block number is index * 4 + 1: with index 0 that is block 1, the
                        // same block ReadData reads back.
                        this.st = CardMHURFR330.rf_write(this.icdev, (index * 4) + 1, buffer);
                        if (this.st != 0)
                        {
                            result.errMsg = "写卡错误";
                        }
                        else
                        {
                            // Key A and key B are both built from CardCheckPwd padded to 12 hex
                            // digits. For example, "123456" gives "123456FFFFFF" and the bytes
                            // 0x12 0x34 0x56 0xFF 0xFF 0xFF; an empty or null password yields the
                            // all-FF key.
                            string pwd = this.CardCheckPwd;
                            pwd = pwd + "FFFFFFFFFFFF";
                            pwd = pwd.Substring(0, 12);
                            byte[] keyA = strToToHexByte(pwd);
                            byte[] buffer3 = strToToHexByte(pwd);
                            // Rewrites the keys of sector index with the access arguments 0, 0, 0,
                            // 1, 0. When this call fails, block 1 already holds the new data and
                            // bResult stays false. After it succeeds, the default key no longer
                            // opens the sector, and ReadData's first attempt, which uses the same
                            // padded CardCheckPwd, is the one that authenticates.
                            this.st = CardMHURFR330.rf_changeb3(this.icdev, index, keyA, 0, 0, 0, 1, 0, buffer3);
                            if (this.st == 0)
                            {
                                result.bResult = true;
                                result.errMsg = "写卡成功";
                            }
                            else
                            {
                                result.errMsg = "写卡修改密码错误";
                            }
                        }
                        // Both the write-error path and the key-change path reach the halt and
                        // close here; the early returns above skip them.
                        CardMHURFR330.rf_halt(this.icdev);
                        CardMHURFR330.rf_exit(this.icdev);
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                        result.errMsg = exception.Message;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reads block 1 of sector 0 using CardCheckPwd as the key. When that key is refused, it
        /// tries the all-FF key to tell a blank card from a wrong password, and in both of those
        /// cases bResult stays false. Only a full success stores the text in oResult.
        /// </summary>
        public MILELOR.Cloud.POS.Model.Result ReadData()
        {
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = false;
            result.errMsg = "读卡失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    try
                    {
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                        result.errMsg = exception.Message;
                    }
                    break;

                case CardFlags.RF:
                    try
                    {
                        // Like WriteData, this closes any earlier handle with exceptions ignored
                        // and reopens the port, so it works without a prior Connect, provided the
                        // settings fields hold usable values.
                        try
                        {
                            CardMHURFR330.rf_exit(this.icdev);
                        }
                        catch
                        {
                        }
                        // num is the sector number; 0 selects sector 0, whose block 1 is read at
                        // the end.
                        int num = 0;
                        this.icdev = CardMHURFR330.rf_init((short)(this.ComNum - 1), Convert.ToInt32(this.Rate));
                        if (this.icdev <= 0)
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }
                        this.st = CardMHURFR330.rf_card(this.icdev, 1, this.snr);
                        if (this.st != 0)
                        {
                            result.errMsg = "没有找到会员卡";
                            return result;
                        }
                        // Uses the same padding as WriteData, so a card written with the current
                        // CardCheckPwd authenticates here; a null or empty password becomes
                        // "FFFFFFFFFFFF", because string concatenation treats null as empty.
                        string pwd = this.CardCheckPwd;
                        pwd = pwd + "FFFFFFFFFFFF";
                        pwd = pwd.Substring(0, 12);
                        byte[] keybuff = StringOp.strToToHexByte(pwd);
                        this.st = CardMHURFR330.rf_load_key(this.icdev, 0, 0, keybuff);
                        if (this.st != 0)
                        {
                            result.errMsg = "装载密码错误";
                            return result;
                        }
                        this.st = CardMHURFR330.rf_authentication(this.icdev, 0, num);
                        if (this.st != 0)
                        {
                            // After a refused key, the card is selected again with rf_card before
                            // the second key is tried.
                            this.st = CardMHURFR330.rf_card(this.icdev, 1, this.snr);
                            if (this.st != 0)
                            {
                                result.errMsg = "没有找到会员卡";
                                return result;
                            }
                            // Appending twelve F digits to twelve F digits and cutting back to 12
                            // characters leaves "FFFFFFFFFFFF".
                            pwd = "FFFFFFFFFFFF";
                            pwd = pwd + "FFFFFFFFFFFF";
                            pwd = pwd.Substring(0, 12);
                            byte[] buffer6 = StringOp.strToToHexByte(pwd);
                            this.st = CardMHURFR330.rf_load_key(this.icdev, 0, 0, buffer6);
                            if (this.st != 0)
                            {
                                result.errMsg = "装载密码错误";
                                return result;
                            }
                            this.st = CardMHURFR330.rf_authentication(this.icdev, 0, num);
                            // Success here means sector 0 still accepts the default key, which the
                            // message reports as a new card. No data is read, and bResult stays
                            // false.
                            if (this.st == 0)
                            {
                                result.errMsg = "发现一张新卡";
                            }
                            else
                            {
                                result.errMsg = "验证密码错误";
                            }
                            return result;
                        }
                        // The buffer holds 32 bytes. rf_read receives block num * 4 + 1, which is
                        // block 1 for sector 0, the block WriteData writes.
                        byte[] databuff = new byte[0x20];
                        this.st = CardMHURFR330.rf_read(this.icdev, (num * 4) + 1, databuff);
                        if (this.st != 0)
                        {
                            result.errMsg = "读取数据错误";
                            return result;
                        }
                        // The bytes are decoded with Encoding.Default, the same encoding WriteData
                        // uses. Any trailing zero bytes in the buffer also end up in oResult.
                        result.oResult = Encoding.Default.GetString(databuff);
                        result.errMsg = "读取数据正确";
                        result.bResult = true;
                        // Beeps the reader, then halts the card and closes the port; only the
                        // successful read reaches these calls.
                        CardMHURFR330.rf_beep(this.icdev, 0x19);
                        CardMHURFR330.rf_halt(this.icdev);
                        CardMHURFR330.rf_exit(this.icdev);
                    }
                    catch (Exception exception2)
                    {
                        Log.WriteLog(base.GetType(), exception2);
                        result.errMsg = exception2.Message;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns sector 0 to the all-FF key on a card that already accepts that key: it
        /// authenticates with six 0xFF bytes and writes them again as both keys. A card whose key
        /// WriteData changed to another password fails at authentication here; ResetPwd, which
        /// takes that password, covers that case.
        /// </summary>
        public MILELOR.Cloud.POS.Model.Result ReSet()
        {
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = false;
            result.errMsg = "重置失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    try
                    {
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                        result.errMsg = exception.Message;
                    }
                    break;

                case CardFlags.RF:
                    try
                    {
                        int num;
                        try
                        {
                            CardMHURFR330.rf_exit(this.icdev);
                        }
                        catch
                        {
                        }
                        // Reopens the port as WriteData does; the early returns below leave the
                        // handle open until the next rf_exit.
                        this.icdev = CardMHURFR330.rf_init((short)(this.ComNum - 1), Convert.ToInt32(this.Rate));
                        if (this.icdev <= 0)
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }
                        this.st = CardMHURFR330.rf_card(this.icdev, 1, this.snr);
                        if (this.st != 0)
                        {
                            result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return result;
                        }
                        num = 0;
                        string pwd = "FFFFFFFFFFFF";
                        // Substring(0, 12) of a 12-character string returns the same text.
                        pwd = pwd.Substring(0, 12);
                        byte[] keybuff = StringOp.strToToHexByte(pwd);
                        this.st = CardMHURFR330.rf_load_key(this.icdev, 0, 0, keybuff);
                        // Keys are loaded for sectors 0 and 1, but only the authentication status
                        // decides whether the method goes on.
                        this.st = CardMHURFR330.rf_load_key(this.icdev, 0, 1, keybuff);
                        this.st = CardMHURFR330.rf_authentication(this.icdev, 0, num);
                        if (this.st != 0)
                        {
                            result.errMsg = "密码验证错误";
                            return result;
                        }
                        byte[] buffer5 = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        byte[] buffer6 = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        // Uses the same access arguments 0, 0, 0, 1, 0 as WriteData, with both
                        // keys all-FF, so after success the card accepts the default key again.
                        this.st = CardMHURFR330.rf_changeb3(this.icdev, num, buffer5, 0, 0, 0, 1, 0, buffer6);
                        if (this.st == 0)
                        {
                            result.bResult = true;
                            result.errMsg = "恢复密码成功";
                        }
                        else
                        {
                            result.errMsg = "恢复密码失败";
                        }
                        CardMHURFR330.rf_halt(this.icdev);
                        CardMHURFR330.rf_exit(this.icdev);
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                        result.errMsg = exception.Message;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reverses WriteData's key change: it authenticates sector 0 with pwd padded to 12 hex
        /// digits and then rewrites both keys as all-FF. The key comes from the pwd argument, not
        /// from CardCheckPwd, so the reset goes ahead only when authentication with that key
        /// returns 0.
        /// </summary>
        public MILELOR.Cloud.POS.Model.Result ResetPwd(string pwd)
        {
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = false;
            result.errMsg = "恢复密码失败";
            switch (cardFlag)
            {
                case CardFlags.RD:
                    try
                    {
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                        result.errMsg = exception.Message;
                    }
                    break;

                case CardFlags.RF:
                    try
                    {
                        int num;
                        try
                        {
                            CardMHURFR330.rf_exit(this.icdev);
                        }
                        catch
                        {
                        }
                        // Reopens the port with the stored ComNum and Rate; as in the other
                        // reopening methods, the early returns skip rf_halt and rf_exit.
                        this.icdev = CardMHURFR330.rf_init((short)(this.ComNum - 1), Convert.ToInt32(this.Rate));
                        if (this.icdev <= 0)
                        {
                            result.errMsg = "连接失败";
                            return result;
                        }
                        this.st = CardMHURFR330.rf_card(this.icdev, 1, this.snr);
                        if (this.st != 0)
                        {
                            result.errMsg = "没有发现卡，请确认会员卡就正确放好";
                            return result;
                        }
                        num = 0;
                        // For example, "ABCDEF" becomes "ABCDEFFFFFFF", and a null pwd yields
                        // "FFFFFFFFFFFF", because concatenation treats null as empty.
                        string s = pwd + "FFFFFFFFFFFF";
                        s = s.Substring(0, 12);
                        byte[] keybuff = StringOp.strToToHexByte(s);
                        this.st = CardMHURFR330.rf_load_key(this.icdev, 0, 0, keybuff);
                        this.st = CardMHURFR330.rf_load_key(this.icdev, 0, 1, keybuff);
                        // Only this authentication status is checked; the two rf_load_key results
                        // in st are overwritten before it.
                        this.st = CardMHURFR330.rf_authentication(this.icdev, 0, num);
                        if (this.st != 0)
                        {
                            result.errMsg = "密码验证错误";
                            return result;
                        }
                        byte[] buffer5 = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        byte[] buffer6 = StringOp.strToToHexByte("FFFFFFFFFFFF");
                        // On success the sector's keys are back to six 0xFF bytes, which ReSet and
                        // ReadData's second attempt both rely on.
                        this.st = CardMHURFR330.rf_changeb3(this.icdev, num, buffer5, 0, 0, 0, 1, 0, buffer6);
                        if (this.st == 0)
                        {
                            result.bResult = true;
                            result.errMsg = "恢复密码成功";
                        }
                        else
                        {
                            result.errMsg = "恢复密码失败";
                        }
                        CardMHURFR330.rf_halt(this.icdev);
                        CardMHURFR330.rf_exit(this.icdev);
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(base.GetType(), exception);
                        result.errMsg = exception.Message;
                    }
                    break;
            }
            return result;
        }

        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="add_s", SetLastError=true)]
        private static extern int add_s(int i);

        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="a_hex", SetLastError=true)]
        private static extern short a_hex([MarshalAs(UnmanagedType.LPArray)] byte[] a, [MarshalAs(UnmanagedType.LPArray)] byte[] hex, int length);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="hex_a", SetLastError=true)]
        private static extern short hex_a([MarshalAs(UnmanagedType.LPArray)] byte[] hex, [MarshalAs(UnmanagedType.LPArray)] byte[] a, int length);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_HL_decrement", SetLastError=true)]
        private static extern short rf_HL_decrement(int icdev, int mode, int secnr, int value, int snr, [MarshalAs(UnmanagedType.LPArray)] byte[] svalue, [MarshalAs(UnmanagedType.LPArray)] byte[] ssnr);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_HL_increment", SetLastError=true)]
        private static extern short rf_HL_increment(int icdev, int mode, int secnr, int value, int snr, [MarshalAs(UnmanagedType.LPArray)] byte[] svalue, [MarshalAs(UnmanagedType.LPArray)] byte[] ssnr);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_HL_initval", SetLastError=true)]
        private static extern short rf_HL_initval(int icdev, int mode, int secnr, int value, [MarshalAs(UnmanagedType.LPArray)] byte[] snr);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_HL_read", SetLastError=true)]
        private static extern short rf_HL_read(int icdev, int mode, int adr, int snr, [MarshalAs(UnmanagedType.LPArray)] byte[] sdata, [MarshalAs(UnmanagedType.LPArray)] byte[] ssnr);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_HL_write", SetLastError=true)]
        private static extern short rf_HL_write(int icdev, int mode, int adr, [MarshalAs(UnmanagedType.LPArray)] byte[] ssnr, [MarshalAs(UnmanagedType.LPArray)] byte[] sdata);
        /// <summary>
        /// Every call in this class passes mode 0 and sector 0, matching the rf_load_key call just
        /// before it, and treats a zero return as success.
        /// </summary>
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_authentication", SetLastError=true)]
        private static extern short rf_authentication(int icdev, int mode, int secnr);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_authentication_2", SetLastError=true)]
        private static extern short rf_authentication_2(int icdev, int mode, int keyNum, int secnr);
        /// <summary>
        /// Called only after a successful read, with time 0x19.
        /// </summary>
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_beep", SetLastError=true)]
        private static extern short rf_beep(int icdev, int time);
        /// <summary>
        /// Every call passes mode 1 and the snr buffer. Byte arrays are pinned for the call, so the
        /// serial number the library writes lands directly in snr.
        /// </summary>
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_card", SetLastError=true)]
        private static extern short rf_card(int icdev, int mode, [MarshalAs(UnmanagedType.LPArray)] byte[] snr);
        /// <summary>
        /// Takes the sector, the new key A, five access arguments and the new key B. Each caller
        /// passes sector 0 and the access arguments 0, 0, 0, 1, 0.
        /// </summary>
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_changeb3", SetLastError=true)]
        private static extern short rf_changeb3(int icdev, int secer, [MarshalAs(UnmanagedType.LPArray)] byte[] keyA, int B0, int B1, int B2, int B3, int Bk, [MarshalAs(UnmanagedType.LPArray)] byte[] KeyB);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_check_write", SetLastError=true)]
        private static extern short rf_check_write(int icdev, int snr, int authmode, int adr, [MarshalAs(UnmanagedType.LPArray)] byte[] data);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_check_writehex", SetLastError=true)]
        private static extern short rf_check_writehex(int icdev, int snr, int authmode, int adr, [MarshalAs(UnmanagedType.LPArray)] byte[] data);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_cpu_rst", SetLastError=true)]
        private static extern short rf_cpu_rst(int icdev, int baud, [MarshalAs(UnmanagedType.LPArray)] byte[] cpuack);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_cpu_trn", SetLastError=true)]
        private static extern short rf_cpu_trn(int icdev, [MarshalAs(UnmanagedType.LPArray)] byte[] cpublock, [MarshalAs(UnmanagedType.LPArray)] byte[] recv);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_ctl_mode", SetLastError=true)]
        private static extern short rf_ctl_mode(int icdev, int ctlmode);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_decrement", SetLastError=true)]
        private static extern short rf_decrement(int icdev, int adr, int value);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_decrement_ml", SetLastError=true)]
        private static extern short rf_decrement_ml(int icdev, int Value);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_decrement_transfer", SetLastError=true)]
        private static extern short rf_decrement_transfer(int icdev, int adr, int value);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_decrypt", SetLastError=true)]
        private static extern int rf_decrypt([MarshalAs(UnmanagedType.LPArray)] byte[] key, [MarshalAs(UnmanagedType.LPArray)] byte[] ptrsource, int len, [MarshalAs(UnmanagedType.LPArray)] byte[] ptrdest);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_disp", SetLastError=true)]
        private static extern short rf_disp(int icdev, int pt_mode, int disp);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_disp8", SetLastError=true)]
        private static extern short rf_disp8(int icdev, int len, [MarshalAs(UnmanagedType.LPArray)] byte[] disp);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_disp_mode", SetLastError=true)]
        private static extern short rf_disp_mode(int icdev, int mode);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_encrypt", SetLastError=true)]
        private static extern int rf_encrypt([MarshalAs(UnmanagedType.LPArray)] byte[] key, [MarshalAs(UnmanagedType.LPArray)] byte[] ptrsource, uint msglen, [MarshalAs(UnmanagedType.LPArray)] byte[] ptrdest);
        /// <summary>
        /// Called inside a swallowed try at the start of Connect, WriteData, ReadData, ReSet and
        /// ResetPwd, and again after each completed sequence.
        /// </summary>
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_exit", SetLastError=true)]
        private static extern short rf_exit(int icdev);
        /// <summary>
        /// Used only by Connect to confirm that the opened reader answers; a nonzero return leaves
        /// bResult false.
        /// </summary>
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_get_status", SetLastError=true)]
        private static extern short rf_get_status(int icdev, [MarshalAs(UnmanagedType.LPArray)] byte[] status);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_gettimehex", SetLastError=true)]
        private static extern short rf_gettimehex(int icdev, [MarshalAs(UnmanagedType.LPArray)] byte[] dis_time);
        /// <summary>
        /// Called by BreakCardOp, and at the end of each completed sequence before rf_exit.
        /// </summary>
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_halt", SetLastError=true)]
        private static extern short rf_halt(int icdev);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_increment", SetLastError=true)]
        private static extern short rf_increment(int icdev, int adr, int value);
        /// <summary>
        /// Returns the value kept in icdev, which callers compare with zero; the short port
        /// argument is ComNum - 1.
        /// </summary>
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_init", SetLastError=true)]
        private static extern int rf_init(short port, int baud);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_initval", SetLastError=true)]
        private static extern short rf_initval(int icdev, int adr, int value);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_initval_ml", SetLastError=true)]
        private static extern short rf_initval_ml(int icdev, int value);
        /// <summary>
        /// Loads a key for a mode and sector. Connect loads sectors 0 to 15, WriteData, ReSet and
        /// ResetPwd load sectors 0 and 1, and CheckPwd and ReadData load sector 0 only.
        /// </summary>
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_load_key", SetLastError=true)]
        private static extern short rf_load_key(int icdev, int mode, int secnr, [MarshalAs(UnmanagedType.LPArray)] byte[] keybuff);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_load_key_hex", SetLastError=true)]
        private static extern short rf_load_key_hex(int icdev, int mode, int secnr, [MarshalAs(UnmanagedType.LPArray)] byte[] keybuff);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_pro_halt", SetLastError=true)]
        private static extern short rf_pro_halt(int icdev);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_pro_rst", SetLastError=true)]
        private static extern short rf_pro_rst(int icdev, [MarshalAs(UnmanagedType.LPArray)] byte[] data);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_pro_trn", SetLastError=true)]
        private static extern short rf_pro_trn(int icdev, [MarshalAs(UnmanagedType.LPArray)] byte[] problock, [MarshalAs(UnmanagedType.LPArray)] byte[] recv);
        /// <summary>
        /// ReadData's only read, at block 1 into a 32-byte buffer.
        /// </summary>
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_read", SetLastError=true)]
        private static extern short rf_read(int icdev, int blocknr, [MarshalAs(UnmanagedType.LPArray)] byte[] databuff);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_read_hex", SetLastError=true)]
        private static extern short rf_read_hex(int icdev, int blocknr, [MarshalAs(UnmanagedType.LPArray)] byte[] databuff);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_readval", SetLastError=true)]
        private static extern short rf_readval(int icdev, int adr, [MarshalAs(UnmanagedType.LPArray)] byte[] value);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_readval_ml", SetLastError=true)]
        private static extern short rf_readval_ml(int icdev, [MarshalAs(UnmanagedType.LPArray)] byte[] rvalue);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_reset", SetLastError=true)]
        private static extern short rf_reset(int icdev, int msec);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_restore", SetLastError=true)]
        private static extern short rf_restore(int icdev, int adr);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_sam_off", SetLastError=true)]
        private static extern short rf_sam_off(int icdev);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_sam_rst", SetLastError=true)]
        private static extern short rf_sam_rst(int icdev, int baud, [MarshalAs(UnmanagedType.LPArray)] byte[] samack);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_sam_trn", SetLastError=true)]
        private static extern short rf_sam_trn(int icdev, [MarshalAs(UnmanagedType.LPArray)] byte[] samblock, [MarshalAs(UnmanagedType.LPArray)] byte[] recv);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_settimehex", SetLastError=true)]
        private static extern short rf_settimehex(int icdev, [MarshalAs(UnmanagedType.LPArray)] byte[] dis_time);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_srd_eeprom", SetLastError=true)]
        private static extern short rf_srd_eeprom(int icdev, int offset, int len, [MarshalAs(UnmanagedType.LPArray)] byte[] data);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_swr_eeprom", SetLastError=true)]
        private static extern short rf_swr_eeprom(int icdev, int offset, int len, [MarshalAs(UnmanagedType.LPArray)] byte[] data);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_transfer", SetLastError=true)]
        private static extern short rf_transfer(int icdev, int adr);
        /// <summary>
        /// WriteData's only write: a 16-byte buffer to block 1.
        /// </summary>
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_write", SetLastError=true)]
        private static extern short rf_write(int icdev, int blocknr, [MarshalAs(UnmanagedType.LPArray)] byte[] databuff);
        [DllImport("MH\\mwrf32.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Auto, EntryPoint="rf_write_hex", SetLastError=true)]
        private static extern short rf_write_hex(int icdev, int blocknr, [MarshalAs(UnmanagedType.LPArray)] byte[] databuff);
    }
}
