/*
 * Drives a contactless member-card reader through native reader functions and gives the POS an
 * ICard that can connect, find, read, write and re-key cards. Only the RF card flag does any work,
 * and every public method returns its failure default for other flags. Connect saves the port,
 * baud rate and check password in fields. ReadData, WriteData and ResetPwd use those fields to
 * close and reopen the device on their own, while FindCard, CheckPwd, BreakCardOp, ReSet and Exit
 * use whatever handle icdev holds. Card data sits in block 1 of sector 0, and its key switches
 * between the all-F default and a key derived from the check password.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace MILELOR.Cloud.POS.Device
{
	/// <summary>
	/// 华视会员卡设备
	/// </summary>
    public class CardHC : ICard
    {
        #region  API
        //打开端口
        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr hc_init(
            Int16 port,
            int baud
            );

        //关闭端口

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 hc_exit(
            IntPtr icdev
            );
        //读卡器发声

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_beep(
            IntPtr icdev,
            int msec
            );

        //读设备硬件状态

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_get_status(
            IntPtr icdev,
            Byte[] state
            );
        //装入用户密钥

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_load_key(
             IntPtr icdev,
             byte mode,
             byte secnr,
             Byte[] keybuff
           );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_load_key_hex(
            IntPtr icdev,
            byte mode,
            byte secnr,
            Byte[] keybuff
          );

        /// <summary>
        /// Converter between hex and text buffers with an explicit length; ReSet uses hex_a.
        /// </summary>
        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 a_hex(
            Byte[] asc,
            Byte[] hex,
            Int16 len
          );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 hex_a(
           Byte[] hex,
           Byte[] asc,
           Int16 len
         );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_reset(
          IntPtr icdev,
          Int16 msec
        );

        //请求卡片类型
        
        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_request(
            IntPtr icdev,
            byte mode,
            out ushort tagtype
            );

        //防冲突检测
        
        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_anticoll(
            IntPtr icdev,
            byte bcnt,
            out uint snr
            );

        //选取卡

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_select(
           IntPtr icdev,
           uint snr,
           out byte size
           );

        //用于操作卡,modle=0:仅对ready状态卡操片，modle=1对所有状态卡均有效

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_card(
          IntPtr icdev,
          byte mode,
          Byte[] snr
          );
 
        /// <summary>
        /// Every call in this class passes mode 0, and sector 0 through blocknr.
        /// </summary>
        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_authentication(
          IntPtr icdev,
          byte mode,
          byte secnr
          );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_authentication_2(
            IntPtr icdev,
            byte mode,
            byte keynr,
            byte blocknr
            );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_read(
         IntPtr icdev,
         byte blocknr,
         Byte[] databuff
         );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_read_hex(
         IntPtr icdev,
         byte blocknr,
         Byte[] databuff
         );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_write_hex(
          IntPtr icdev,
          int blocknr,
          Byte[] databuff
          );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_write(
          IntPtr icdev,
          Byte blocknr,
          Byte[] databuff
          );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_halt(
          IntPtr icdev
          );

        /// <summary>
        /// Takes the sector, key A, the byte arguments B0 to B3 and Bk, and key B; WriteData and
        /// ResetPwd both pass 0, 0, 0, 1, 0 for the byte arguments.
        /// </summary>
        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_changeb3(
          IntPtr icdev,
          Byte sector,
          Byte[] keya,
          Byte B0,
          Byte B1,
          Byte B2,
          Byte B3,
          Byte Bk,
          Byte[] keyb
          );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_pro_rst(
         IntPtr icdev,
         Byte[] _Data
         );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_pro_trn(
         IntPtr icdev,
         Byte[] problock,
         Byte[] recv
         );

        [DllImport("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        public static extern Int16 rf_ctl_mode(
            IntPtr icdev,
            byte mode
            );

        /// <summary>
        /// Unlike the imports above, this one and several below set no CharSet, SetLastError or
        /// calling convention, so the DllImport defaults apply.
        /// </summary>
        [DllImport("hcrf32.dll")]
        public static extern Int16 rf_setbright(
            IntPtr icdev,
            Byte bright
            );

	    [DllImport ("hcrf32.dll")]
	    public static extern Int16 rf_disp_mode (
	        IntPtr icdev,
	        Byte mode
	    );

	    [DllImport ("hcrf32.dll")]
	    public static extern Int16 rf_settime (
	        IntPtr icdev,
	        Byte[] time
	    );

	    /// <summary>
	    /// The time is passed as a string marshalled as ANSI, and the entry point is named
	    /// explicitly.
	    /// </summary>
	    [DllImport ("hcrf32.dll", EntryPoint = "rf_settimehex", CharSet = CharSet.Ansi, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	    public static extern Int16 rf_settimehex (
	        IntPtr icdev,
	        string time
	    );

	    [DllImport ("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	    public static extern Int16 rf_CtlBackLight (
	        IntPtr icdev,
	        Byte cOpenFlag
	    );

	    [DllImport ("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	    public static extern Int16 rf_LcdClrScrn (
	        IntPtr icdev,
	        Byte cLine
	    );

	    [DllImport ("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	    public static extern Int16 rf_DispMainMenu (
	        IntPtr icdev
	    );

	    [DllImport ("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	    public static extern Int16 rf_DispLcd (
	        IntPtr icdev,
	        Byte line,
	        Byte type
	    );

	    [DllImport ("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	    public static extern Int16 rf_DispInfo (
	        IntPtr icdev,
	        Byte line,
	        Byte offset,
	        Byte[] data
	    );

	    [DllImport ("hcrf32.dll", CharSet = CharSet.Auto, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
	    public static extern Int16 rf_disp8 (
	        IntPtr icdev,
	        Int16 disp_len,
	        Byte[] disp_str
	    );

	    [DllImport ("hcrf32.dll")]
	    public static extern Int16 hc_initval (
	        IntPtr icdev,
	        Byte _Adr,
	        uint _Value
	    );

        [DllImport("hcrf32.dll")]
        public static extern Int16 rf_readval(
            IntPtr icdev,
            Byte _Adr,
            out uint _Value
        );

	    [DllImport ("hcrf32.dll")]
	    public static extern Int16 rf_increment (
	        IntPtr icdev,
	        Byte _Adr,
	        uint _Value
	    );

	    [DllImport ("hcrf32.dll")]
	    public static extern Int16 rf_decrement (
	        IntPtr icdev,
	        Byte _Adr,
	        uint _Value
	    );
        #endregion
		/// <summary>
		/// The first 12 characters of this value, padded with F, become the sector key in Connect,
		/// ReadData and WriteData.
		/// </summary>
		protected string CardCheckPwd = string.Empty;
		/// <summary>
		/// Passed as the baud argument to hc_init on every reopen, for USB as well as serial.
		/// </summary>
		protected int Rate = 9600; //通讯端口波特率
		/// <summary>
		/// One-based COM number; hc_init receives ComNum-1, so COM1 opens port 0 and COM3 opens
		/// port 2.
		/// </summary>
		protected int ComNum = 1;  //串口号
		/// <summary>
		/// Passed to rf_card on every card search; all methods share this one buffer.
		/// </summary>
		protected byte[] snr = new byte[5];
		/// <summary>
		/// Only CardFlags.RF makes any method talk to the reader; every other value falls to the
		/// empty default branches.
		/// </summary>
		protected CardFlags cardFlag{ get; set; } //RD=读卡，RF=读写卡
		protected CardPortType cardPortType{ get; set; } //USB/COM类型
		/// <summary>
		/// Handle from hc_init; a value not above zero counts as a failed open. After hc_exit the
		/// field is not cleared, so it still holds the closed handle's value.
		/// </summary>
		protected IntPtr icdev{ get; set; }  //会员卡设备连接序列
		/// <summary>
		/// Status of the last native call; zero means success in every check in this class.
		/// </summary>
		protected Int16 st{ get; set; } //返回状态

		#region （公共方法/ICard接口实现）

		/// <summary>
		/// 连接会员卡设备
		/// </summary>
		/// <param name="cFlag">卡类型枚举</param>
		/// <param name="cCheckPwd">检查卡是否合法的密码</param>
		/// <param name="cPortType">端口类型USB/COM</param>
		/// <param name="rate">端口波特率</param>
		/// <param name="comNum">COM端口号</param>
		/// <returns></returns>
		public Result Connect(CardFlags cFlag,CardPortType cPortType,string cCheckPwd,int rate=9600,int comNum=1)
		{
			// The settings are stored before the switch, so they are kept even when the flag is
			// not RF or the open fails, and later reopens use them.
			this.cardFlag = cFlag;
			this.cardPortType = cPortType;
			this.CardCheckPwd = cCheckPwd;
			this.Rate = rate;
			this.ComNum = comNum;

			// The result starts as a failure, and only a zero hardware status turns it into
			// success.
			Result ret = new Result();
			ret.bResult = false;
			ret.errMsg = "连接失败";
			switch (this.cardFlag)
			{
				case CardFlags.RF: //读写卡
					#region RF
					try
					{
						try
						{
							// Closes whatever handle icdev held before it reopens; any exception
							// from this call is swallowed so the reopen still goes ahead.
							hc_exit(this.icdev);
						}
						catch
						{ }
						// USB readers open with the fixed port value 100; serial readers use
						// ComNum-1, so ComNum 2 gives port 1.
						if(this.cardPortType==CardPortType.Usb)
						   this.icdev = hc_init(100, Convert.ToInt32(this.Rate)); //打开USB端口
						else
						   this.icdev = hc_init((Int16)(this.ComNum-1), Convert.ToInt32(this.Rate)); //打开串口
						if (this.icdev.ToInt32() > 0)
						{
							// Only the return code of the status read is checked; the 30-byte
							// buffer's content is not looked at.
							Byte[] state = new Byte[30];
							this.st = rf_get_status(this.icdev, state); //读设备硬件状态
							if (this.st == (short) 0)
							{
								ret.bResult = true;
								ret.errMsg = "连接成功";

								// Derives the key text by appending twelve F characters and
								// keeping the first 12. For example, "1234" becomes "1234FFFFFFFF"
								// and "0123456789ABCD" is cut to "0123456789AB"; a null password
								// gives the all-F key because concatenation treats null as empty.
								string mm = this.CardCheckPwd;
								mm = mm + "FFFFFFFFFFFF";
								mm = mm.Substring(0, 12);
								byte[] mim1 = StringOp.strToToHexByte(mm);
								byte mode = 0;
								// Loads the same key for sectors 0 to 15. A failure on any sector
								// only rewrites errMsg, so bResult stays true and the loop goes on
								// to the next sector.
								for (byte iSec = 0; iSec < 16; iSec++)
								{
									this.st = rf_load_key(this.icdev, mode, iSec, mim1);
									if (this.st != (short) 0)
									{
										string cSec = Convert.ToString(iSec);
										ret.errMsg = "读取装载密码错误";
									}
								}
							}
						}
					}
					catch(Exception ex)
					{
						// Exceptions, such as a missing native library, are logged, and the method
						// returns ret as it stood at that point.
						Log.WriteLog(this.GetType(),ex);
					}
					#endregion
					break;
				default:   //只读卡
					break;
				}
		    return ret;
		}

		/// <summary>
		/// 查找会员卡
		/// </summary>
		/// <returns></returns>
		public bool FindCard()
		{
			bool ret = false;
			switch (this.cardFlag)
			{
				case CardFlags.RF: //读写卡
					#region RF
					try
					{
						// Uses the current handle without reopening it, so FindCard needs a live
						// handle from Connect; a zero status means a card answered.
						this.st = rf_card(this.icdev, 1, this.snr);//用于操作卡,modle=0:仅对ready状态卡操片，modle=1对所有状态卡均有效
						if (this.st == (short) 0)
						{
							ret = true;
						}
					}
					catch(Exception ex)
					{
						Log.WriteLog(this.GetType(),ex);
					}
					#endregion
					break;
				default: //只读卡
					break;
			}
			return ret;
		}

		/// <summary>
		/// 读取会员卡数据
		/// </summary>
		/// <returns></returns>
		public Result ReadData()
		{
			Result ret = new Result();
			ret.bResult = false;
			ret.errMsg = "读卡失败";
			switch (this.cardFlag)
			{
				case CardFlags.RF: //读写卡
					#region RF
					try
					{
						// Each read starts from a fresh handle: the old one is closed with errors
						// ignored, and the port is reopened with the settings saved by Connect.
						try
						{
							hc_exit(this.icdev);
						}
						catch
						{ }
						if(this.cardPortType==CardPortType.Usb)
							this.icdev = hc_init(100, Convert.ToInt32(this.Rate)); //打开USB端口
						else
							this.icdev = hc_init((Int16)(this.ComNum-1), Convert.ToInt32(this.Rate)); //打开串口
						// This return and the early returns below leave the handle open; the next
						// reopen closes it first.
						if (this.icdev.ToInt32() <= 0)
						{
							ret.errMsg = "连接失败";
							return ret;
						}
						this.st = rf_card(this.icdev, 1, this.snr);//用于操作卡,modle=0:仅对ready状态卡操片，modle=1对所有状态卡均有效
						if (this.st != (short)0)
						{
							ret.errMsg = "没有找到会员卡";
							return ret;
						}

						#region 验证卡的合法性

						// Key from the stored check password, derived as in Connect, but loaded
						// for sector 0 only.
						string mm = this.CardCheckPwd+"FFFFFFFFFFFF";
                        mm = mm.Substring(0, 12);
                        byte[] mim1 = StringOp.strToToHexByte(mm);
						byte mode = 0;
                        this.st = rf_load_key(this.icdev, mode, 0, mim1);
                        if (this.st != (short)0)
						{
							ret.errMsg = "装载密码错误";
							return ret;
                        }
						// blocknr is both the sector given to rf_authentication and the base of
						// the block read: 0 * 4 + 1 selects block 1 of sector 0.
						byte blocknr = 0;
                        // If authentication fails, the card holds either the default key or some
                        // other key, and the branch below tells the two apart.
                        this.st = rf_authentication(this.icdev, 0, blocknr);
                        if (this.st != (short)0)
                        {
                            // The card is searched again before the second try, and a card that
                            // has left the field by now reports as not found.
                            this.st = rf_card(this.icdev, 1, this.snr);//用于操作卡,modle=0:仅对ready状态卡操片，modle=1对所有状态卡均有效
							if (this.st != (short) 0)
							{
								ret.errMsg = "没有找到会员卡";
								return ret;
                            }
							// The padding and cut below leave this value unchanged, because it
							// already has 12 characters.
							mm = "FFFFFFFFFFFF"; //恢复默认密码
							mm = mm + "FFFFFFFFFFFF";
							mm = mm.Substring(0, 12);
							mim1 = StringOp.strToToHexByte(mm);
                            this.st = rf_load_key(this.icdev, mode, 0, mim1);
                            if (this.st != (short)0)
							{
								ret.errMsg = "装载密码错误";
								return ret;
                            }
							this.st = rf_authentication(this.icdev, 0, blocknr); //用默认密码验证
							// A pass with the default key means the card was never written by
							// WriteData or was reset by ResetPwd. The call still returns failure
							// with the new-card message, so callers must read errMsg to tell this
							// case from a wrong key.
							if (this.st == (short) 0)
							{
								ret.errMsg = "发现一张新卡";
								return ret;
							}
							ret.errMsg = "验证密码错误";
							return ret; //密码不对
						}
						#endregion

						#region 读取数据
						byte[] data = new byte[32];
						this.st = rf_read(this.icdev, (byte) (blocknr * 4 + 1), data); //读数据块
						if (this.st != (short) 0)
						{
							ret.errMsg = "读取数据错误";
							return ret;
						}
						// Decodes the whole 32-byte buffer, so any zero bytes after the data
						// become '\0' characters in oResult. WriteData encodes with the same
						// Encoding.Default, so text round-trips under one code page.
						ret.oResult=System.Text.Encoding.Default.GetString(data);
						ret.errMsg = "读取数据正确";
						ret.bResult = true;

						// The beep and close run only after a successful read.
						rf_beep(icdev, 25);
						hc_exit(icdev);
						#endregion
					}
					catch(Exception ex)
					{
						Log.WriteLog(this.GetType(),ex);
					}
					#endregion
					break;
				default:  //只读卡
					break;
          }

			return ret;
        }

		/// <summary>
		/// 写会员卡
		/// </summary>
		/// <param name="data">要写入的数据</param>
		/// <returns></returns>
		public Result WriteData(string data)
		{
			Result ret = new Result();
			ret.bResult = false;
			ret.errMsg = "写入数据失败";
			switch (this.cardFlag)
			{
				case CardFlags.RF: //读写卡
					#region RF
					try
					{
						try
						{
							hc_exit(this.icdev);
						}
						catch
						{ }
						if(this.cardPortType==CardPortType.Usb)
							this.icdev = hc_init(100, Convert.ToInt32(this.Rate)); //打开USB端口
						else
							this.icdev = hc_init((Int16)(this.ComNum-1), Convert.ToInt32(this.Rate)); //打开串口
						if (this.icdev.ToInt32() <= 0)
						{
							ret.errMsg = "连接失败";
							return ret;
						}
						this.st = rf_card(this.icdev, 1, this.snr);//用于操作卡,modle=0:仅对ready状态卡操片，modle=1对所有状态卡均有效
						if (this.st != (short) 0) //没有发现卡
						{
							ret.errMsg = "没有发现卡，请确认会员卡就正确放好";
							return ret;
						}
						byte blocknr = 0;
						byte mode = 0;
						// Writing needs a card still on the all-F default key. That key is loaded
						// for sectors 0 and 1, the load statuses are overwritten without a check,
						// and only authentication decides.
						byte[] mim1 = StringOp.strToToHexByte("FFFFFFFFFFFF");
						this.st = rf_load_key(this.icdev, mode, 0, mim1);
						this.st = rf_load_key(this.icdev, mode, 1, mim1);
						this.st = rf_authentication(this.icdev, 0, blocknr);
						if (this.st != (short) 0)
						{
							ret.errMsg = "初始密码错误，可能此卡不是新卡，换一张新卡重试";
							return ret;
						}
						else
						{
							// The text is encoded with Encoding.Default and copied into a
							// zero-filled 16-byte block. "ABC" gives 3 bytes then 13 zeros, while
							// text that encodes to 20 bytes keeps only the first 16, which can
							// split a multi-byte character.
							byte[] data_buffer = new byte[16];
							byte[] data_bytes = System.Text.Encoding.Default.GetBytes(data);
							Array.Copy(data_bytes, data_buffer, Math.Min(data_bytes.Length, data_buffer.Length));

                            // Block 1 of sector 0, the same block ReadData reads.
                            this.st = rf_write(this.icdev, (byte) (blocknr * 4 + 1), data_buffer); //写数据块

                            if (this.st != (short) 0)
							{
								ret.errMsg = "写卡错误";

							}
							else   //修改卡校验密码
							{
								// After a good write, the sector's keys switch to the key derived
								// from the check password, given as both key arguments. From then
								// on ReadData authenticates with that key, and WriteData refuses
								// the card until ResetPwd puts the default back.
								string mm = this.CardCheckPwd;
								mm = mm + "FFFFFFFFFFFF";
								mm = mm.Substring(0, 12);
								byte[] mim2 = StringOp.strToToHexByte(mm);
								byte[] mim3 = StringOp.strToToHexByte(mm);
								this.st = rf_changeb3(this.icdev, blocknr, mim2, 0, 0, 0, 1, 0, mim3); //修改密码
								if (this.st == (short) 0)
								{
									ret.bResult = true;
									ret.errMsg = "写卡成功";
									
								}
								else
								{
									ret.errMsg = "写卡修改密码错误";
						            
								}
							}
						}
						// The halt and close run after either write outcome, but not after the
						// early returns above.
						rf_halt(this.icdev); //中断卡连接
                        hc_exit(icdev);
						#endregion
					}
					catch(Exception ex)
					{
						Log.WriteLog(this.GetType(),ex);
					}
					break;
				default:  //只读卡
					break;
			}

			return ret;
		}

		/// <summary>
		/// 关闭/中断对卡的连接操作，但是不断开与会员卡的连接
		/// </summary>
		/// <returns></returns>
		public Result BreakCardOp()
		{
			Result ret = new Result();
			ret.bResult = false;
		    ret.errMsg = "中断失败";
			switch (this.cardFlag)
			{
				case CardFlags.RF: //读写卡
					#region RF
					try
					{
						// Halts the card on whatever icdev holds, without reopening or closing the
						// device, so it depends on an earlier Connect.
						Int32 rr = rf_halt(this.icdev);
						if (rr == 0)
						{
							ret.bResult = true;
							ret.errMsg = "成功";
						}
					}
					catch(Exception ex)
					{
						Log.WriteLog(this.GetType(),ex);
					}
					#endregion
					break;
				default://只读卡

					break;
			}
		    return ret;
		}

		/// <summary>
		/// 验证密码正确性
		/// </summary>
		/// <param name="pwd">密码</param>
		/// <returns></returns>
		public Result CheckPwd(string pwd)
		{
			Result ret = new Result();
			ret.bResult = false;
			ret.errMsg = "密码验证失败";
			switch (this.cardFlag)
			{
				case CardFlags.RF: //读写卡
					#region RF
					try
					{
						// Derives the key from pwd, not from the stored check password, and leaves
						// CardCheckPwd unchanged.
						string mm = pwd;
						mm = mm + "FFFFFFFFFFFF";
						mm = mm.Substring(0, 12);
						byte[] mim1 = StringOp.strToToHexByte(mm);
						// Unlike ReadData, this loads the key before the card search. The handle
						// is not reopened, so a handle closed by an earlier ReadData, WriteData or
						// ResetPwd is reused as it is.
						Int32 rr = rf_load_key(this.icdev, 0, 0, mim1);
						if (rr != 0)
						{
							ret.errMsg = "装载密码错误";
						}
						else
						{
							rr = rf_card(this.icdev, 1, this.snr);//用于操作卡,modle=0:仅对ready状态卡操片，modle=1对所有状态卡均有效
							if (rr != (short) 0)
							{
								ret.errMsg = "没有发现卡，请确认会员卡就正确放好";
								return ret;
							}
							// Success means pwd matches the card's current key for sector 0.
							rr = rf_authentication(this.icdev, 0, 0);
							if (rr != 0)
							{
							    ret.errMsg = "验证密码错误";
							}
							else
							{
								ret.bResult = true;
								ret.errMsg = "验证成功";
							}
						}
					}
					catch(Exception ex)
					{
						Log.WriteLog(this.GetType(),ex);
					}
					#endregion
					break;
				default:  //只读卡
					break;
			}
			return ret;
		}

		/// <summary>
		/// 重置密码
		/// </summary>
		/// <param name="pwd">密码</param>
		/// <returns></returns>
		public Result ResetPwd(string pwd)
		{
			Result ret = new Result();
			ret.bResult = false;
			ret.errMsg = "恢复初始密码失败";
			switch (this.cardFlag)
			{
				case CardFlags.RF: //读写卡
					#region RF
					try
					{
						try
						{
							hc_exit(this.icdev);
						}
						catch
						{ }
						if(this.cardPortType==CardPortType.Usb)
							this.icdev = hc_init(100, Convert.ToInt32(this.Rate)); //打开USB端口
						else
							this.icdev = hc_init((Int16)(this.ComNum-1), Convert.ToInt32(this.Rate)); //打开串口
						if (this.icdev.ToInt32() <= 0)
						{
							ret.errMsg = "连接失败";
							return ret;
						}
						this.st = rf_card(this.icdev, 1, this.snr);//用于操作卡,modle=0:仅对ready状态卡操片，modle=1对所有状态卡均有效
						if (this.st != (short) 0) //没有发现卡
						{
							ret.errMsg = "没有发现卡，请确认会员卡就正确放好";
							return ret;
						}
						byte blocknr = 0;
						byte mode = 0;
						// pwd must be the card's current key. It is derived like the check
						// password and loaded for sectors 0 and 1, and only the authentication
						// status is checked.
						string mm = pwd + "FFFFFFFFFFFF";
						mm = mm.Substring(0, 12);
						byte[] mim1 = StringOp.strToToHexByte(mm);
						this.st = rf_load_key(this.icdev, mode, 0, mim1);
						this.st = rf_load_key(this.icdev, mode, 1, mim1);
						this.st = rf_authentication(this.icdev, 0, blocknr);
						if (this.st != (short) 0)
						{
							ret.errMsg = "密码验证错误";
						    return ret;
						}
						//FFFFFFFFFFFF
						byte[] mim2 = StringOp.strToToHexByte("FFFFFFFFFFFF");
						byte[] mim3 = StringOp.strToToHexByte("FFFFFFFFFFFF");
						// Puts the all-F default back as both keys of sector 0. ReadData then
						// reports the card as new, and WriteData accepts it again.
						this.st = rf_changeb3(this.icdev, blocknr, mim2, 0, 0, 0, 1, 0, mim3); //恢复初始密码
						if (this.st == (short) 0)
						{
							ret.bResult = true;
							ret.errMsg = "恢复密码成功";
						 
						}
						else
						{
							ret.errMsg = "恢复密码失败";
					    
						}


						// The halt and close run after either outcome, but not after the early
						// returns above.
						rf_halt(this.icdev); //中断卡连接
						hc_exit(icdev);
						#endregion
					}
					catch(Exception ex)
					{
						Log.WriteLog(this.GetType(),ex);
					}
					break;
				default:  //只读卡
					break;
			}
		    return ret;
		}

		/// <summary>
		/// CPU卡重置
		/// </summary>
		/// <returns></returns>
		public Result ReSet()
		{
			Result ret = new Result();
			ret.bResult = false;
			ret.errMsg = "重置失败";
			switch (this.cardFlag)
			{
				case CardFlags.RF: //读写卡
					#region RF
					try
					{
						byte[] retbuf = new byte[256];
						byte[] retbuf2 = new byte[512];
						// Resets a CPU card on the current handle without reopening it; the reply
						// goes into a 256-byte buffer.
						this.st = rf_pro_rst(this.icdev, retbuf);
						if (this.st == 0)
						{
							// The first reply byte is the length passed to hex_a, whose output
							// buffer is twice the size of the reply buffer.
							hex_a(retbuf, retbuf2, retbuf[0]);
							ret.bResult = true;
							ret.errMsg = "重置成功";
						}
						else
						{
							ret.errMsg = "重置失败";
						}
					}
					catch(Exception ex)
					{
						Log.WriteLog(this.GetType(),ex);
					}
					#endregion
					break;
				default: //只读卡
					break;
			}
		    return ret;
		}
		
		/// <summary>
		/// 断开设备
		/// </summary>
		/// <returns></returns>
		public Result Exit()
		{
			Result ret = new Result();
			ret.bResult = false;
			ret.errMsg = "断开失败";
			switch (this.cardFlag)
			{
				case CardFlags.RF: //读写卡
					#region RF
					try
					{
						// Success only when hc_exit returns zero; icdev is not cleared, so later
						// calls still pass the old value.
						this.st = hc_exit(this.icdev);
						if (this.st == 0)
						{
							ret.bResult = true;
							ret.errMsg = "断开成功";
						}
					}
					catch(Exception ex)
					{
						Log.WriteLog(this.GetType(),ex);
					}
					#endregion
					break;
				default:  //只读卡
					break;
			}
		    return ret;
		}
		#endregion

    }
}
