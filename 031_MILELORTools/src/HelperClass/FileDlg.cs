/*
 * Holds three static strings, shared process-wide, with no logic of its own.
 */
using System.Windows.Forms;

namespace MILELOR.Tools.HelperClass
{
    public class FileDlg
    {
        /// <summary>
        /// Static fields start as null until some code assigns them.
        /// </summary>
        public static string fileName;
        public static string initDir;
        public static string defaultExt;
    }
}
