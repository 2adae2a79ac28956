/*
 * Wraps the native POSDLL.dll printer API as a Printer and hands out one shared instance through
 * GetPrinter. Initialize has to succeed first, because it opens the port and runs a fixed setup
 * chain; after that, the text, image, cut and feed calls go straight to the driver. Most calls
 * store the driver's code in _resultCode and return 0 in place of POS_SUCCESS. The label-related
 * and check methods do nothing and return 0.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TalriFen
{
    namespace EVNOVIA
    {
        public class EvnoViaPrinter : Printer
        {
            #region OPOS wrapper

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_Open(string lpName, int nComBaudRate, int nDataBits, int nStopBits, int nComParity, int nParam);

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_Close();

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_Reset();

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_SetMode(int mode);

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_SetMotionUnit(int xMu, int yMu);

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_SetRightSpacing(int distance);

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_SetLineSpacing(int nDistance);

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_S_SetAreaWidth(int nWidth);

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_CutPaper(int nMode, int nDistance);

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_FeedLine();

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_S_TextOut(
                String pszString,
                int nOrgx,
                int nWidthTimes,
                int nHeightTimes,
                int nFontType,
                int nFontStyle);

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_Raster_DownloadAndPrintBmp(
                String pszPath,
                int nOrgx);

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_PL_Print();

            [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
            public static extern int POS_PL_Clear();

            #endregion
            #region Private vars
            /// <summary>
            /// Created on first request by GetPrinter and shared by every caller from then on.
            /// </summary>
            private static EvnoViaPrinter _printer;
            private const int POS_PRINT_MODE_STANDARD = 0x00;
            private const int POS_PRINT_MODE_PAGE = 0x01;
            private const int POS_OPEN_BYUSB_PORT = 0x13;
            /// <summary>
            /// The value POS_Open returns when it cannot open the port.
            /// </summary>
            private const int INVALID_HANDLE_VALUE = -1;
            #endregion
            #region ctors
            private EvnoViaPrinter()
            {
            }
            #endregion

            #region Статичните методи за обслужватне на стиловете;
            new public static List<string> GetPrinters()
            {
                List<string> names = new List<string>();
                names.Add("printer1");

                return names;
            }

            /// <summary>
            /// printerNum is ignored, so every caller shares one instance and therefore shares its
            /// _isOpen and _resultCode state.
            /// </summary>
            new public static EvnoViaPrinter GetPrinter(int printerNum)
            {
                if (_printer == null)
                {
                    _printer = new EvnoViaPrinter();
                }
                return _printer;
            }
            #endregion

            #region Device impl
            public override int Initialize()
            {
                int openRes = 0;

                // Starts as POS_FAIL so that a failed open returns 1002 instead of a code left
                // over from an earlier call.
                _resultCode = POS_FAIL;

                // Opens by USB, selected through the last argument; the baud rate, data bits, stop
                // bits and parity are all passed as zero.
                openRes = POS_Open(BLD_PRODUCT_ID, 0, 0, 0, 0, POS_OPEN_BYUSB_PORT);
                if (INVALID_HANDLE_VALUE != openRes)
                {
                    _isOpen = true;
                    _resultCode = POS_Reset();
                }

                // Each setup step runs only if the previous one returned POS_SUCCESS, so the first
                // failure stops the chain and its code is the one returned.
                if (POS_SUCCESS == _resultCode)
                {
                    _resultCode = POS_SetMode(POS_PRINT_MODE_STANDARD);
                }

                if (POS_SUCCESS == _resultCode)
                {
                    _resultCode = POS_SetMotionUnit(203, 203);
                }

                if (POS_SUCCESS == _resultCode)
                {
                    _resultCode = POS_SetRightSpacing(0);
                }

                // If every step succeeds, 1001 is turned into 0. If, for example, POS_SetMode
                // fails, the later steps are skipped and its code is returned unchanged.
                return _resultCode = (POS_SUCCESS == _resultCode ? 0 : _resultCode);
            }

            public override int Close()
            {
                int closeRes = 0;
                // POS_Close is called only after Initialize obtained a handle. _isOpen is cleared
                // first, so a second Close does not call the driver again.
                if (_isOpen)
                {
                    _isOpen = !_isOpen;
                    closeRes = POS_Close();
                }
                // When there was nothing to close, closeRes is still 0, and 0 is returned. This
                // method does not update _resultCode.
                int retVal = (POS_SUCCESS == closeRes ? 0 : closeRes);
                closeRes = retVal;
                return retVal;
            }

            #endregion
            #region Private methods
            private const string BLD_PRODUCT_ID = "824";
            #endregion
            #region Printer impl

            public override int SetPrinterMode(int printerMode)
            {
                return _resultCode = 0;
            }

            public override int SetPaperType(int type)
            {
                return _resultCode = 0;
            }

            public override int SetPaperWidth(int width)
            {
                // The width is multiplied by 8 before it reaches the driver, so 80 becomes 640.
                // The raw driver code is returned here, so success comes back as 1001, not 0.
                return _resultCode = POS_S_SetAreaWidth(8 * width);
            }

            public override int LearningMode()
            {
                return _resultCode = 0;
            }

            public override int SetLabelOffset(int offsetValue)
            {
                return _resultCode = 0;
            }

            public override int SetReversingDistance(int length)
            {
                return _resultCode = 0;
            }

            public override int CheckPrinterHeadTemperature()
            {
                return _resultCode = 0;
            }

            public override int CheckHealth()
            {
                return _resultCode = 0;
            }

            public override int CutPaper(int mode, int distance)
            {
                // Multiplies the distance by 8 and caps the result at 255: 20 becomes 160, while
                // 40 becomes 320 and is cut to 255.
                int dist = 8 * distance;
                dist = dist > 0xFF ? 0xFF : dist;
                _resultCode = POS_CutPaper(mode, dist);
                return _resultCode = (POS_SUCCESS == _resultCode ? 0 : _resultCode);
            }

            public override int FeedLine()
            {
                _resultCode = POS_FeedLine();
                return _resultCode = (POS_SUCCESS == _resultCode ? 0 : _resultCode);
            }

            public override int PrintText(string text, int size, int fontType, int fontStyle)
            {
                // Turns size into a factor. Values above 45 are capped at 45, values below 35
                // become 1, and 35 to 45 maps to (size-33)/2 with integer division. For example,
                // 40 gives 3, 45 gives 6, 35 gives 1 and 20 gives 1.
                size = size > 45 ? 45 : size;
                size = size < 35 ? 1 : size;
                size = size >= 35 && size <= 45 ? (size - 33) / 2 : size;
                // Line spacing is 31 times the factor, so factor 3 gives 93. This call's result is
                // overwritten by the text call, so only the text output's code is reported.
                _resultCode = POS_SetLineSpacing(31 * size);
                // The text starts at x offset 5 and uses the same factor for both width and
                // height.
                _resultCode = POS_S_TextOut(text, 5, size, size, fontType, fontStyle);

                return _resultCode = (POS_SUCCESS == _resultCode ? 0 : _resultCode);
            }

            public override int PrintImage(string imageFile)
            {
                // Prints the bitmap at x offset 0. The path is marshalled to the driver as an ANSI
                // string.
                _resultCode = POS_Raster_DownloadAndPrintBmp(imageFile, 0);

                return _resultCode = (POS_SUCCESS == _resultCode ? 0 : _resultCode);

            }

            public override int SetLabelLayout(string xmlFile)
            {
                return _resultCode = 0;
            }


            public override int PrintImageOnLabel(string imgFile)
            {
                return _resultCode = 0;
            }

            #endregion
        }
    }
}
