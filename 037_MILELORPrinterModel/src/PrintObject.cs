/*
 * Holds one print job's settings and its rows: a cut command, a line count preset to 5, a copy
 * count preset to 1, an area width preset to 384, and a list of PRows entries carrying text, font
 * size, line-feed flag and position. Setters store any value as given, with no range check.
 */
using System.Collections.Generic;


namespace MILELOR.Printer.Model
{
    public class PrintObject
    {
        /// <summary>
        /// Has no initializer, so CutCmd reads null until assigned.
        /// </summary>
        private string _CutCmd;

        //打印行数
        private int _PrintLine = 5;

        //打印份数
        private int _PrintNum = 1;

        //打印区域
        private int _AreaWidth = 384;

        //切纸命令
        public string CutCmd
        {
            get
            {
                return _CutCmd;
            }

            set
            {
                _CutCmd = value;
            }
        }

        //打印行数
        public int PrintLine
        {
            get
            {
                return _PrintLine;
            }

            set
            {
                _PrintLine = value;
            }
        }

        //打印份数
        public int PrintNum
        {
            get
            {
                return _PrintNum;
            }

            set
            {
                _PrintNum = value;
            }
        }

        //打印区域
        public int AreaWidth
        {
            get
            {
                return _AreaWidth;
            }

            set
            {
                _AreaWidth = value;
            }
        }

        /// <summary>
        /// Null until a list is assigned, so iterating it on a fresh object throws
        /// NullReferenceException.
        /// </summary>
        public List<PRows> ListPRows { get; set; }
    }
}
