/*
 * Read-only static keys that return fixed lowercase strings such as "pos" and "printer"; they
 * cannot be reassigned.
 */
namespace MILELOR.Food.Model
{
    public class SocketAppKey
    {
        public static string POS{ get { return "pos"; } }
        public static string Printer { get { return "printer"; } }
        public static string Designated { get { return "designated"; } }
       
        public static string RowNumber { get { return "rownumber"; } }
 
    }
}
