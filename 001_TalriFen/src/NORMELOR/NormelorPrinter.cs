/*
 * Drives up to two point-of-sale printers through the OPOS printer control, for both receipt-style
 * text and label printing. GetPrinter hands out one shared instance per printer number, and
 * Initialize must run before any other call because every method reads the control object it
 * creates. Text can go straight out through PrintText, or be collected with PrePrintText and sent
 * in chunks by BeginPrint. Label printing depends on SetLabelLayout having stored the layout's
 * field ID list in _elements, which PrintLabel and PrintBLD then walk to send one field string per
 * ID. Most calls overwrite _sysInfo with a diagnostic message and keep the raw return code in
 * _lastRes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using POS.Devices;

namespace TalriFen.NORMELOR
{
    public class NormelorPrinter: Printer
	{
        /// <summary>
        /// Stored in _lastRes by SetLogoImages when loading a logo throws, so callers can tell it
        /// apart from codes returned by the control.
        /// </summary>
        public const int LOAD_LOGOG_FILE_FAILED = 9001;
        

        /// <summary>
        /// Values 12 and 20 both include bit 4, the LINERLESS value, with one extra bit each; the
        /// Description text repeats each member name.
        /// </summary>
        public enum PaperType
        {
            [System.ComponentModel.Description("LEGACY")]
            LEGACY = 0,
            [System.ComponentModel.Description("TICKET")]
            TICKET = 1,
            [System.ComponentModel.Description("LABEL")]
            LABEL = 2,
            [System.ComponentModel.Description("LINERLESS")]
            LINERLESS = 4,
            [System.ComponentModel.Description("LINERLESS_BLACKMARK_BOTTOM")]
            LINERLESS_BLACKMARK_BOTTOM = 12,
            [System.ComponentModel.Description("LINERLESS_BLACKMARK_TOP")]
            LINERLESS_BLACKMARK_TOP = 20
        }

        /// <summary>
        /// SetPrinterMode accepts only these two values and passes the chosen one unchanged to the
        /// device.
        /// </summary>
        public enum PrinterMode
        {
            TICKET = 1,
            LABLE = 2
        }

        /// <summary>
        /// Mapped onto the OPOS bitmap alignment constants by the PrintBitmap overload that takes
        /// this enum.
        /// </summary>
        public enum Aligenment
        {
            LEFT = 1,
            RIGHT = 2,
            CENTER = 3
        }
	

		private const string PRINTER1 = "IxnenorPOSPrinter1";
		private const string PRINTER2 = "IxnenorPOSPrinter2";
		/// <summary>
		/// Upper limit on the buffered lines sent in a single PrintNormal call by BeginPrint.
		/// </summary>
		private const System.Int32 MAX_LINE_PER_PRINT = 110;

		private POS.Devices.OPOSPOSPrinter _printer;
        private int _lastRes;
        /// <summary>
        /// Comma-separated field IDs read back from the device after a layout is loaded; it stays
        /// empty until SetLabelLayout succeeds and keeps its old value if a later layout fails to
        /// load.
        /// </summary>
        private string _elements = "";
        /// <summary>
        /// Diagnostic text that most methods replace rather than append to, so it only describes
        /// the most recent call.
        /// </summary>
        private string _sysInfo = "";
        private bool _logEnable = false;
        /// <summary>
        /// Text queued by PrePrintText, one "\n"-terminated entry per call, until BeginPrint or
        /// ClearPrePrintBuffer empties it.
        /// </summary>
        private StringBuilder _preText = new StringBuilder();
        /// <summary>
        /// Font number applied to the whole buffer by BeginPrint; the last PrePrintText call sets
        /// it for every queued line.
        /// </summary>
        private int _fontSize;
        private string _printerName;
        /// <summary>
        /// One cached instance per printer number, created lazily by GetPrinter and never replaced.
        /// </summary>
        private static NormelorPrinter printer1;
        private static NormelorPrinter printer2;

		/// <summary>
		/// Builds a new list of display names on each call; these are not the OPOS device names
		/// held in PRINTER1 and PRINTER2.
		/// </summary>
		public static List<string> GetPrinters()
		{
			List<string> printers = new List<string>();
			printers.Add("printer1");
			printers.Add("printer2");
			return printers;
		}

		internal static List<string> GetPrinterModes()
		{
			List<string> printer_modes = new List<string>();
			printer_modes.Add("Tickets");
			printer_modes.Add("Label");
			return printer_modes;
		}	

		/// <summary>
		/// Private so instances come only from GetPrinter; the name given here is the one opened
		/// later by Initialize.
		/// </summary>
		private NormelorPrinter(string printername)
		{
            _printerName = printername;
		}

		/// <summary>
		/// Numbers 1 and 2 map to PRINTER1 and PRINTER2 and return the same object on every call;
		/// any other number returns null.
		/// </summary>
		public static NormelorPrinter GetPrinter(int printerNum)
		{
			NormelorPrinter normelorPrinter = null;
			switch (printerNum)
			{
		    case 1:
				if (printer1 == null)
				{
					printer1 = new NormelorPrinter(PRINTER1);
				}
				normelorPrinter = printer1;
				break;
			case 2:
				if (printer2 == null)
				{
					printer2 = new NormelorPrinter(PRINTER2);
				}
				normelorPrinter = printer2;
				break;
			}
			return normelorPrinter;
		}

		

		/// <summary>
		/// Creates a new control object on each call, claims the device with a 1000 ms timeout only
		/// when Open succeeds, then enables it regardless; the returned code therefore reflects the
		/// enable step.
		/// </summary>
		public override int Initialize()
		{
            _printer = new OPOSPOSPrinterClass();
            _printer.Open(_printerName);
            if (_printer.ResultCode == OPOSConstants.OPOS_SUCCESS)
			{
				_printer.ClaimDevice(1000);
			}
			_printer.DeviceEnabled = true;
			return _resultCode = this._printer.ResultCode;
		}

		/// <summary>
		/// Disables, releases and closes the device in that order and keeps Close's return value in
		/// _lastRes; success is returned when Initialize was never called.
		/// </summary>
		public override int Close()
		{
			if (_printer != null)
			{
				_printer.DeviceEnabled = false;
				_printer.ReleaseDevice();
				_lastRes = _printer.Close();
			}
			if (_printer == null)
			{
				return OPOSConstants.OPOS_SUCCESS;
			}
			return _printer.ResultCode;
		}

        /// <summary>
        /// Reads straight from the control object, so using it before Initialize throws
        /// NullReferenceException.
        /// </summary>
        public int ResultCodeExtended
        {
            get { return (_printer.ResultCodeExtended); }
        }

        public String ErrorString
        {
            get { return (_printer.ErrorString); }
        }

        /// <summary>
        /// Reports false, without throwing, when Initialize has not created the control object yet.
        /// </summary>
        public bool DeviceEnabled
        {
            get
            {
                bool isEnabled;
                if (_printer == null)
                {
                    isEnabled = false;
                }
                else
                {
                    isEnabled = _printer.DeviceEnabled;

                }
                return isEnabled; 
            }
        }



        public int LastResult
        {
            get { return _lastRes; }
        }

        public string SysInfo
        {
            get { return _sysInfo; }
        }

        public bool LogEnable
        {
            get { return _logEnable; }
            set { _logEnable = value; }
        }

		public void Dispose()
		{
		}

		/// <summary>
		/// Values other than 1 or 2 send nothing and only return the current result code. Ticket
		/// mode first cancels any page-mode job, then both modes pass their value to DirectIO
		/// command 19.
		/// </summary>
		public override int SetPrinterMode(int mode)
		{
		    if (NormelorPrinter.PrinterMode.TICKET == (NormelorPrinter.PrinterMode)mode ||  NormelorPrinter.PrinterMode.LABLE == (NormelorPrinter.PrinterMode)mode)
		    {
		        if (NormelorPrinter.PrinterMode.TICKET == (NormelorPrinter.PrinterMode)mode)
                {
                    _lastRes = _printer.PageModePrint(Convert.ToInt32(OPOSPOSPrinterConstants.PTR_PM_CANCEL));
                }
		        int swp_mode = Convert.ToInt32(mode);
		        string data = "";
                _lastRes = _printer.DirectIO(19, ref swp_mode, ref data);
		    }
		    return _resultCode = _printer.ResultCode;
		}

		

        /// <summary>
        /// The paper type value is passed unchanged to DirectIO command 49.
        /// </summary>
        public override int SetPaperType(int paperType)
		{
			int _paperType = paperType;
			string data = "";
            _lastRes = _printer.DirectIO(49, ref _paperType, ref data);
			return _resultCode = this._printer.ResultCode;
		}


        /// <summary>
        /// The width is multiplied by 8 before DirectIO command 38, so a width of 56 is sent as
        /// 448.
        /// </summary>
        public override int SetPaperWidth(int width)
        {
            int paper_width = width*8;
            string data = "";
            _lastRes = _printer.DirectIO(38, ref paper_width, ref data);
            return _resultCode = this._printer.ResultCode;
        }

        /// <summary>
        /// Sends DirectIO command 1 with a zero argument and an empty string.
        /// </summary>
        public override int LearningMode()
        {
            int sw = 0;
            string data ="";
            _lastRes = _printer.DirectIO(1, ref sw, ref data);
            return _resultCode = this._printer.ResultCode;

        }

		

        /// <summary>
        /// The offset is scaled by 8 before DirectIO command 41, so 5 is sent as 40.
        /// </summary>
        public override int SetLabelOffset(int offsetValue)
		{
			int offset = offsetValue * 8;
			string data = "";
            _lastRes = _printer.DirectIO(41, ref offset, ref data);
			return _resultCode = this._printer.ResultCode;
		}

   
        /// <summary>
        /// The length is multiplied by 80, so 3 becomes 240 for DirectIO command 23; that call's
        /// return value is not kept in _lastRes.
        /// </summary>
        public override int SetReversingDistance(int length)
		{
			this._sysInfo = "";
			int distance = 80*length;
			string data = "";
			this._printer.DirectIO(23, ref distance, ref data);
			return _resultCode = this._printer.ResultCode;
		}

		/// <summary>
		/// DirectIO command 15 returns its reading in the string argument, which is appended to
		/// _sysInfo for the caller to read.
		/// </summary>
		public override int CheckPrinterHeadTemperature()
		{
			int data_pointer = 0;
			string data_string = "";
			this._printer.DirectIO(15, ref data_pointer, ref data_string);
			this._sysInfo = "Check the printer head temperature:" + data_string;
			return _resultCode = this._printer.ResultCode;
		}


		/// <summary>
		/// Runs the control's health check at level 2 and keeps its return value in _lastRes.
		/// </summary>
		public override int CheckHealth()
		{
		    this._lastRes = this._printer.CheckHealth(2);
		    return _resultCode = this._printer.ResultCode;
		}


        public override int CutPaper(int mode, int distance)
		{
            return _resultCode = this._printer.ResultCode;
		}


        /// <summary>
        /// Sends DirectIO command 25 with a zero distance.
        /// </summary>
        public override int FeedLine()
		{
			int distance = 0;
			string data = "";
            this._printer.DirectIO(25, ref distance, ref data);
			return _resultCode = this._printer.ResultCode;
		}

		

        /// <summary>
        /// Font sizes outside 35–45 fall back to 42, so 30 becomes 42 while 40 is kept. The font
        /// prefix and a CRLF wrap the text in one PrintNormal call, and RecLineChars is set to 18
        /// only after that call.
        /// </summary>
        public override int PrintText(string str, int FontSize, int fontType, int fontStyle)
		{
			if (FontSize < 35 || FontSize > 45)
			{
				FontSize = 42;
			}

            _printer.PrintNormal(0, GetPrefix(FontSize) + str + "\r\n");
            _printer.RecLineChars = 18;
            return _resultCode = this._printer.ResultCode;
		}

        /// <summary>
        /// Sends the file at its own width (PTR_BM_ASIS) with right alignment.
        /// </summary>
        public override int PrintImage(string imageFile)
		{
            this.PrintBitmap(imageFile, (int)OPOSPOSPrinterConstants.PTR_BM_ASIS, Convert.ToInt32(OPOSPOSPrinterConstants.PTR_BM_RIGHT));
		    return _resultCode = this._printer.ResultCode;
		}

        /// <summary>
        /// Switches the control into page mode before each print, so this output becomes part of a
        /// page-mode job.
        /// </summary>
        public void PrintNormal(string PrintTxt)
        {
            _printer.PageModePrint((int)OPOSPOSPrinterConstants.PTR_PM_PAGE_MODE);
            _lastRes = _printer.PrintNormal(0, PrintTxt);
        }

        /// <summary>
        /// PrintText puts its font prefix in front, so the data sent is the prefix, then ESC
        /// "|[#]P", then the text. Returns 0 whatever the device reports.
        /// </summary>
        public int PrintTextWithCutter(string str, int FontSize)
        {
            char esc = System.Convert.ToChar(27);
            str = esc + "|[#]P" + str;
            PrintText(str, FontSize, 0, 0);
            return 0;
        }

        /// <summary>
        /// Selects the font given by fid, sets RecLineChars and reads it back, so the printed
        /// sample shows the value the device accepted rather than the one requested. The same is
        /// done again with num + 4 before the totals block of the fixed sample receipt.
        /// </summary>
        public void PrintRecLineChars(int fid, int num)
        {
            _printer.PrintNormal(0, "\x1b|" + fid.ToString() + "fT");
            _printer.PrintNormal(0, "\x1b|0sC");

            _printer.RecLineChars = num;
            int temp = _printer.RecLineChars;
            _printer.PrintNormal(0, "");
            _printer.PrintNormal(0, "\x1b|cA\x1b|4CKundenbeleg");
            _printer.PrintNormal(0, "\x1b|cA\x1b|4C");
            _printer.PrintNormal(0, "");
            _printer.PrintNormal(0, " Menge        Artikel        Preis  ");
            _printer.PrintNormal(0, "----RecLineChars = " + temp.ToString() + "------------");
            _printer.PrintNormal(0, "     1 Stc 重量重量   " + "\r\n" + "\t\t\t"+
            "0,30 € / Stck         0,30 € B" + "\r\n" + "\t\t\t1 Stc Laugenbrezel             " + "\r\n" + "\t\t\t"+
            "1,02 € / Stck         1,02 € B" + "\r\n" + "\t\t\t1 Stc Croissant                " + "\r\n" + "\t\t\t"+
            "0,82 € / Stck         0,82 € B" + "\r\n" + "\t\t\t1 Stc Kassler 1000G            " + "\r\n" + "\t\t\t"+
            "3,40 € / Stck         3,40 € B" + "\r\n" + "\t\t\t1 Stc Bauernbrot               " + "\r\n" + "\t\t\t"+
            "2,82 € / Stck         2,82 € B" + "\r\n" + "\t\t\t1 Stc Eiskruste                " + "\r\n" + "\t\t\t"+
            "2,60 € / Stck         2,60 € B" + "\r\n" + "\t\t\t10 Stc Brötchen normal          " + "\r\n" + "\t\t\t"+
            "2,50 € / 10 Stck      2,50 € B" + "\r\n" + "\t\t\t" + "------------------------------------" + "\r\n" + "\t\t\t"+
            "Posten: 7" + "\r\n" + "\t\t\t");
            _printer.PrintNormal(0, "\x1b|59fT");
            _printer.RecLineChars = num + 4;
            temp = _printer.RecLineChars;
            _printer.PrintNormal(0, "\x1b|rA\x1b|bC\x1b|4C金额:  13,46 €RecLineChars = " + temp.ToString());
            _printer.PrintNormal(0, "Gegeben      20,00 € Bar            " + "\r\n" + "\t\t\t"+
            "重量        6,54 € Bar            " + "\r\n" + "\t\t\t"+
            "MwSt    BRUTTO  NETTO " + "\r\n" + "\t\t\t"+
            "B  7%      0,88 €  13,46   12,58 " + "\r\n" + "\r\n" + "\t\t\t"+
            "Es bediente Sie: Herr Muster" + "\r\n" + "\t\t\t"+
            "03.12.2014 19:41:43" + "\r\n" + "\t\t\t"+
            "Filialnr. VT  Kassennr. CW2.2" + "\r\n" + "\t\t\t"+
            "Rechnungsnr.: 201412030003CW2.2" + "\r\n" + "\t\t\t");

        }

        /// <summary>
        /// Empties the queued text without printing it; _fontSize keeps its current value.
        /// </summary>
        public void ClearPrePrintBuffer()
        {
            _preText.Remove(0, _preText.Length);
        }

        /// <summary>
        /// Returns -1 for null text and leaves the buffer unchanged; otherwise clamps the font like
        /// PrintText and queues the text with a trailing "\n".
        /// </summary>
        public int PrePrintText(string text, int FontSize)
        {
            _sysInfo = "PrePrint is being called: FontSize:" + FontSize.ToString();
            if (text == null)
            {
                return -1;
            }
            if (FontSize < 35 || FontSize > 45)
            {
                FontSize = 42;
            }
            if (_fontSize != FontSize)
            { 
                _fontSize = FontSize;
         
            }
            _fontSize = FontSize;
            _preText.Append(text + "\n");
            _sysInfo = "PrePrintText:  " + text + "\r\n"; 
            return 0;
        }

		/// <summary>
		/// Returns 0 and prints nothing when the buffer is empty. Because each queued entry ends
		/// with "\n", Split leaves one extra empty piece at the end. With 250 queued lines there
		/// are 251 pieces, sent as chunks of 110, 110 and 31 lines, each chunk starting with the
		/// font prefix. The buffer is cleared afterwards and the control's result code from the
		/// last chunk is returned.
		/// </summary>
		public int BeginPrint(int printType)
		{
            if (_preText.Length > 0)
            {
                _sysInfo = "Print text:" + _preText.ToString();
            }
            else
            {
                _sysInfo = "Print text: Text is empty.";
                return 0;
            }
            string preStr = _preText.ToString();
			string[] strArr = preStr.Split('\n');

            // i advances only in the inner loop, which stops after MAX_LINE_PER_PRINT lines or at
            // the end of the array.
            for (int i = 0; i < strArr.Length; )
            {
                StringBuilder txtBuf = new StringBuilder();
                for (int j = 0; j < MAX_LINE_PER_PRINT && i < strArr.Length; j++,i++)
                {
                    txtBuf.AppendLine( strArr[i]);
                }
                txtBuf.Insert(0, GetPrefix(_fontSize));
                _lastRes = _printer.PrintNormal(0, txtBuf.ToString());
            }
			_preText.Remove(0, _preText.Length);
            return this._printer.ResultCode;
		}

        /// <summary>
        /// Returns the queued text without clearing it, which lets callers inspect what BeginPrint
        /// would send.
        /// </summary>
        public string GetPrePrinterBuffer()
        {
            if (_preText != null)
                return _preText.ToString();

            return "";
        }




        public int BeginPrint()
        {
            return this.BeginPrint(0);
        }

        public void PrintBitmap(string filePath, int width, int alignment)
        {
            _lastRes = _printer.PrintBitmap(0, filePath, width, alignment);
        }

        /// <summary>
        /// RIGHT is the starting value, so an enum value outside the three cases still prints
        /// right-aligned.
        /// </summary>
        public void PrintBitmap(string filePath, NormelorPrinter.Aligenment aligenment)
        {
            OPOSPOSPrinterConstants alignment = OPOSPOSPrinterConstants.PTR_BM_RIGHT;
            switch (aligenment)
            {
                case Aligenment.RIGHT:
                    alignment = OPOSPOSPrinterConstants.PTR_BM_RIGHT;
                    break;
                case Aligenment.CENTER:
                    alignment = OPOSPOSPrinterConstants.PTR_BM_CENTER;
                    break;
                case Aligenment.LEFT:
                    alignment = OPOSPOSPrinterConstants.PTR_BM_LEFT;
                    break;
            }
            PrintBitmap(filePath, (int)OPOSPOSPrinterConstants.PTR_BM_ASIS, Convert.ToInt32(alignment));
        }

        /// <summary>
        /// Registers the file as bitmap number 1 on station 0, centred at its own width; PrintBLD
        /// and the label printers use it after this call.
        /// </summary>
        public void SetBitMap(string file)
        {
            this._lastRes = this._printer.SetBitmap(1, 0, file, Convert.ToInt32(OPOSPOSPrinterConstants.PTR_BM_ASIS), Convert.ToInt32(OPOSPOSPrinterConstants.PTR_BM_CENTER));
            this._sysInfo = "SetBitMap:" + file + " code:" + this._lastRes;
        }

        /// <summary>
        /// Builds ESC followed by "|", the number and "fT" as a format string, so GetPrefix(42)
        /// returns ESC + "|42fT".
        /// </summary>
        private string GetPrefix(int iFont)
        {
            string str;
            object obj2 = '\x1b';
            str = obj2.ToString() + "|{0}" + 'f'.ToString() + 'T'.ToString();
            return string.Format(str, iFont);
        }


		/// <summary>
		/// DirectIO command 4 takes the layout XML; on failure the method returns before asking for
		/// fields, so _elements keeps its earlier list. DirectIO command 5 then returns the
		/// layout's comma-separated field IDs, and page mode is entered so field strings can
		/// follow.
		/// </summary>
		public override int SetLabelLayout(string lable_layout_xml)
		{
			int data_ptr = 0;
			string strdata = lable_layout_xml;
			_lastRes = _printer.DirectIO(4, ref data_ptr, ref strdata);
			this._sysInfo = "set the layout: " + _lastRes + "io:" + data_ptr + " strIo:" + strdata + "\n";
			if (_printer.ResultCode != OPOSConstants.OPOS_SUCCESS)
			{
				return _resultCode = this._printer.ResultCode;
			}
            data_ptr = 0;
			strdata = "";
			_lastRes = this._printer.DirectIO(5, ref data_ptr, ref strdata);
			this._elements = strdata;
            _lastRes = _printer.PageModePrint(Convert.ToInt32(OPOSPOSPrinterConstants.PTR_PM_PAGE_MODE));
            _sysInfo = "switch to page mode == labelprint mode: " + _lastRes +
                "io:" + data_ptr + " strIo:" + strdata + "\n";
            
            return _resultCode = this._printer.ResultCode;
			
		}

        /// <summary>
        /// Only the first three entries are used and each becomes bitmap number index + 1, so
        /// logoFiles[0] is bitmap 1. Null or empty entries and files that do not exist are skipped
        /// silently.
        /// </summary>
        public void SetLogoImages(string[] logoFiles)
        {
            try
            {
                for (int index = 0; index < logoFiles.Length && index < 3; index++)
                {
                    string logoFile = logoFiles[index];
                    if (!String.IsNullOrEmpty(logoFile))
                    {
                        // A name with no backslash is treated as relative and joined to the
                        // current directory, so "logo.bmp" becomes that directory plus
                        // "\logo.bmp".
                        if (logoFile.IndexOf("\\") < 0)
                        {
                            logoFile = Directory.GetCurrentDirectory() + "\\" + logoFile;
                        }
                        if (File.Exists(logoFile))
                        {
                            _printer.SetBitmap(index + 1, 0, logoFile,
                                Convert.ToInt32(OPOSPOSPrinterConstants.PTR_BM_ASIS),
                                Convert.ToInt32(OPOSPOSPrinterConstants.PTR_BM_CENTER));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _sysInfo = ex.Message;
                _lastRes = LOAD_LOGOG_FILE_FAILED;
            }
        }

        /// <summary>
        /// Needs SetLabelLayout to have filled _elements. It enters page mode, sends one field
        /// string per layout ID and ends the job with PTR_PM_PRINT_SAVE.
        /// </summary>
        public void PrintLabel(Product product)
		{
            try
            {
               char esc = System.Convert.ToChar(27);
                _lastRes = _printer.PageModePrint(Convert.ToInt32(OPOSPOSPrinterConstants.PTR_PM_PAGE_MODE));
                this._sysInfo = "PageModePrint : "+_printer.ResultCode.ToString()+"\n";
                if (_printer.ResultCode != OPOSConstants.OPOS_SUCCESS)
				{
                    return;
				}
                // An empty field list ends the method after the page-mode switch, so no print-save
                // is sent.
                if (_elements.Trim().Length == 0)
                {
                    _sysInfo = " Label Fields error.\n";
                    return;
                }
                foreach (string s in _elements.Split(new char[] { ',' }))//get enabled label fields
                {
                    // Each piece must be numeric; Convert.ToInt32 throws FormatException
                    // otherwise, and that exception is rethrown to the caller.
                    int elmentField = System.Convert.ToInt32(s);
                    string swfield = string.Empty;
                    // Barcode fields add the barcode's length to this base value, so a
                    // 13-character Barcode1 yields 34 in the sequence.
                    int offset = 21;
                    switch (elmentField)
                    {
                        case 1:
                            // -10 marks a value that should not print; the field is then sent as
                            // an empty string instead of being skipped. The numeric cases below
                            // follow the same rule.
                            if (product.Weight != -10)
                            {
                                swfield = "^[1; " + product.Weight.ToString("N3");
                            }
                            _printer.PrintNormal(0, swfield);
                            this._sysInfo = "weight " + _printer.ResultCode.ToString() + "\n";
                            break;
                        case 7:
                            if (product.Price != -10)
                            {
                                swfield = "^[7; " + product.Price.ToString("N2");
                            }
                            _printer.PrintNormal(0, swfield);
                            this._sysInfo = "Price " + _printer.ResultCode.ToString() + "\n";
                            break;
                        case 5:
                            if (product.UnitPrice != -10)
                            {
                                swfield = "^[5; " + product.UnitPrice.ToString("N2");
                            }
                            _printer.PrintNormal(0, swfield);
                            this._sysInfo = "Unit Price " + _printer.ResultCode.ToString() + "\n";
                            break;
                        case 11:
                            _printer.PrintNormal(0, "^[11; " + product.PluNum);
                            break;
                        case 16:
                            _printer.PrintNormal(0, "^[16; 123456789");
                            break;
                        case 31:
                                _printer.PrintNormal(0, "^[31;" + esc + "|*35Rs204h030w300a-2t-13dWelcome to NCRe");
                                offset = offset + product.Barcode1.Length;
                                _printer.PrintNormal(0, "^[31;" + esc + "|*" + offset + "Rs110h000w000a-2t-13d" + product.Barcode1 + "e");
                                this._sysInfo = "code128 Barcode " + _printer.ResultCode.ToString() + "\n";
                            break;
                        case 32:
                            offset = offset + product.Barcode2.Length;
                            _printer.PrintNormal(0, "^[32;" + esc + "|*" + offset+"Rs110h000w000a-2t-13d" + product.Barcode2 + "e");
                            
                            this._sysInfo = "code128 Barcode " + _printer.ResultCode.ToString() + "\n";
                            break;
                        case 236:
                            _printer.PrintNormal(0, "^[236;" + esc + "|*30Rs204h300w300a-2t-13d21TestOKe");
                            break;
                        // The time field is sent only when its content is not empty.
                        case 36:
                            if (product.TimeField.Content.Length > 0)
                            {
                                _printer.PrintNormal(0, product.TimeField.ToPrintStr());
                            }
                            break;
                        case 73:
                            _printer.PrintNormal(0, product.ArticleText.ToPrintStr());
                            this._sysInfo = "Product Name " + _printer.ResultCode.ToString() + "\n";
                            break;
                        case 92:
                            if (product.NetWeight != -10)
                            {
                                swfield = "^[92; " + product.NetWeight.ToString("F2");
                            }
                            _printer.PrintNormal(0, swfield);
                            break;
                        case 218:
                            if (product.Mass != -10)
                            {
                                swfield = "^[218; " + product.Mass.ToString("N2");
                            }
                            _printer.PrintNormal(0, swfield);
                            break;
                        case 21:
                            if (product.UnitPriceUnit.UnitPrice != -10)
                            {
                                swfield = product.UnitPriceUnit.ToPrintStr();
                            }
                            _printer.PrintNormal(0, swfield);
                            break;
                        case 220:
                            if (product.Piece != -10)
                            {
                                swfield = "^[220; " + product.Piece;
                            }
                            _printer.PrintNormal(0, swfield);
                            break;
                        case 9:
                            if (product.Tare != -10)
                            {
                                swfield = "^[9; " + product.Tare.ToString("F2");
                            }
                            _printer.PrintNormal(0, swfield);
                            break;
                        case 51:
                            _lastRes = this._printer.PrintNormal(0, "^[51;" + esc + "|1B");
                            break;
                        case 52:
                            _lastRes = this._printer.PrintNormal(0, "^[52;" + esc + "|2B");
                            break;
                        case 53:
                            _lastRes = this._printer.PrintNormal(0, "^[53;" + esc + "|3B");
                            break;
                        case 227:
                            _lastRes = this._printer.PrintNormal(0, "^[227;" + esc + "|1B");
                            break;
                        default:
                            // IDs inside the text or date ranges index the matching array from the
                            // start of their range, so an ID two above MIN_TEXT_FILED_ID uses
                            // TxtFields[2]. The field's ID is set before it is formatted, and IDs
                            // in neither range are ignored.
                            int dataindex = 0;
                            if (elmentField >= BLDField.MIN_TEXT_FILED_ID && elmentField <= BLDField.MAX_TEXT_FILED_ID)
                            {
                                dataindex = elmentField - BLDField.MIN_TEXT_FILED_ID;
                                product.TxtFields[dataindex].ID = elmentField;
                                _printer.PrintNormal(0, product.TxtFields[dataindex].ToPrintStr());
                            }
                            if (elmentField >= BLDField.MIN_DATE_FILED_ID && elmentField <= BLDField.MAX_DATE_FILED_ID)
                            {
                                dataindex = elmentField - BLDField.MIN_DATE_FILED_ID;
                                product.DateFields[dataindex].ID = elmentField;
                                string dateFieldContent = product.DateFields[dataindex].ToPrintStr();
                                // A date field that formats to an empty string is not sent at all.
                                if (!String.IsNullOrEmpty(dateFieldContent))
                                {
                                    _printer.PrintNormal(0, dateFieldContent);
                                }
                            }
                            break;
                    }
                    
                }//end foreach
                // ResultCode reflects only the last call made in the loop; if it failed, the job
                // is left open without PTR_PM_PRINT_SAVE.
                if (_printer.ResultCode != OPOSConstants.OPOS_SUCCESS)
                {
                    return;
                }
                else
                {
                    this._lastRes = _printer.PageModePrint(Convert.ToInt32(
                        OPOSPOSPrinterConstants.PTR_PM_PRINT_SAVE));
                    this._sysInfo = "Print Label--PageModePrint  " + _printer.ResultCode.ToString() + "\n";
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
		}

        /// <summary>
        /// Prints with whatever layout and field list are current; SetBitMap first replaces bitmap
        /// number 1 with the given file.
        /// </summary>
        public override int PrintImageOnLabel(string ImgFile)
        {
            SetBitMap(ImgFile);
            PrintBLD();
            return _resultCode = this._printer.ResultCode;

        }


        /// <summary>
        /// Loads the "ImgLabel50x40.xml" layout from the current directory first, so _elements is
        /// replaced before printing.
        /// </summary>
        public void PrintImageOnLabel(string ImgFile, bool b)
        {
            SetLabelLayout("ImgLabel50x40.xml");
            this.SetBitMap(ImgFile);
            PrintBLD();
        }

        /// <summary>
        /// Walks _elements like PrintLabel but sends fixed content for IDs 73, 51 and 227 only,
        /// appending the outcome of each ID to _sysInfo. An empty field list makes Convert.ToInt32
        /// throw FormatException. The print-save at the end is sent whatever the individual results
        /// were.
        /// </summary>
        internal  void PrintBLD()
        {
            _sysInfo = "";
            
            char esc = System.Convert.ToChar(27);
            foreach (String s in _elements.Split(new char[] { ',' }))//get enabled label fields
            {
                bool invalid_field_id = true;
                int elmentField = System.Convert.ToInt32(s);
                switch (elmentField)
                {
                    case 73: _printer.PrintNormal(0, "^[73; " + esc + "|45fTApple"); 
                        this._sysInfo = "Product Name " + _printer.ResultCode.ToString() + "\n";
                        break;
					case 51:
						_lastRes = this._printer.PrintNormal(0, "^[51;" + esc + "|1B");
                        break;
					case 227:
						_lastRes = this._printer.PrintNormal(0, "^[227;" + esc + "|1B");
                        break;
					default: invalid_field_id = false; break;
                }
                // The flag stays true for the three handled IDs, which log their result and
                // ErrorString; any other ID logs the full field list instead.
                if (invalid_field_id)
                {
                    this._sysInfo = this._sysInfo + "PrintNormal:" + this._lastRes.ToString() + "\n";
                    this._sysInfo = this._sysInfo + "PrintNormal ErrorString: " + this._printer.ErrorString + "\n";
                }
                else
                {
                    this._sysInfo = this._sysInfo + "No find elements:" + _elements + "\n";
                }
            }//end foreach

			_lastRes = this._printer.PageModePrint(Convert.ToInt32(
                OPOSPOSPrinterConstants.PTR_PM_PRINT_SAVE));
        }
        /// <summary>
        /// DirectIO command 3 returns the number as text; a reply that is not numeric makes
        /// Convert.ToInt32 throw.
        /// </summary>
        internal int GetMaxDotsPerLine()
        {
            string data_string = "";
            int data_index = 0;
            _printer.DirectIO(3, ref data_index, ref data_string);
            return System.Convert.ToInt32(data_string);
        }

        /// <summary>
        /// Sends one fixed string of escape sequences in a single PrintNormal call and records no
        /// result.
        /// </summary>
        public void PrintQR()
        {
            _printer.PrintNormal(0, "QR" + "\x1b" + "|*17EBIZBCD;DOTWIDTH=9" + "\x1b" + "|*19EBIZBCD;SYMBOLSIZE=0" + "\x1b" + "|*14EBIZBCD;MASK=-1" + "\x1b" + "|*24EBIZBCD;CORRECTIONLEVEL=0" + "\x1b" + "|*17EBIZBCD;CLIP=FALSE" + "\x1b" + "|*35Rs204h030w300a-2t-13dWelcome to NCRe");
        }
        

    }
}
