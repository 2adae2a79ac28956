using System;
using System.Linq;

namespace TalriFen
{
    /// <summary>
    /// Printer contract. Every method returns 0 on success. Some vendors implement a method as a
    /// no-op that returns 0.
    /// </summary>
    public abstract class Printer : Device
    {
        /// <summary>
        /// Printer numbers start at 0 here, but DevicesControler accepts only 1 and 2.
        /// </summary>
        public enum PrinterNO { FIRST = 0, SECOND = 1 };

        #region Methods
        /*
         * Changes the print mode to the specified one.
         * 
         * @para mode: print mode 
         * @return: result code
         */
        public abstract int SetPrinterMode(int mode);
		
		/*
         * Sets the paper type
         * @param paperType: 0 - single, 1 - multiple
         */
        public abstract int SetPaperType(int paperType);

        /*
         * Sets the paper width in milimeters
         * @param width: 
         */
        public abstract int SetPaperWidth(int width);

        /*
         * Executes a learning sequence on the printer.
         * 
         * @return: result code
         */
        public abstract int LearningMode();

        /*
         * Sets a feed offset for easier alignment of the label
         * 
         * @param offsetValue: the offset value
         * @return: result code
         */
        public abstract int SetLabelOffset(int offsetValue);

        /*
         * Sets the reversing distance
         * 
         * @param length: the reversing distance
         * @return: result code
         */
        public abstract int SetReversingDistance(int length);

        /*
         * Checks if the head is overheated. If it is.
         * Transmits 100 DLE ENQ to the printer to let it cool down for ~0.5 sec.
         * 
         * @return: result code
         */
        public abstract int CheckPrinterHeadTemperature();

        /*
         * Checks if the printer gets too stained.
         * 
         * @return: result code
         */
        public abstract int CheckHealth();

        /*
         * Cuts the paper. 
         * 
         * @param mode: Cut mode
         * @param distance: Distance from printhead
         * @return: result code
         */
        public abstract int CutPaper(int mode, int distance);

        /*
         * Advances the printered image one line
         * 
         * @return: result code
         */
        public abstract int FeedLine();

        /*
         * Prints text in specified size.
         * 
         * @param text: Text to print
         * @param size: Text size
         * @param fontType: Type of the font
         * @param fontStyle: Text style (regular, italic, bold), spacing
         * @return: result code 
         */
        public abstract int PrintText(string text, int fontSize, int fontType, int fontStyle);

        /*
         * Prints specified image on the printer
         * 
         * @param imageFile: Image to print
         * @return: result code
         */
        public abstract int PrintImage(string imageFile);

        /*
         * Updates label layout
         * 
         * @param xmlFile: Layout to upload
         * @return: result code
         */
        public abstract int SetLabelLayout(string xmlFile);

        /*
         * Prints on a label
         * 
         * @param imgFile: Image to print
         * @return: result code
         */
        public abstract int PrintImageOnLabel(string imgFile);
        #endregion
    }
}
