/*
 * Holds a non-nullable softid, which is 0 when unset, and a sheet_no string.
 */
namespace MILELOR.Mobile.Model
{
    public class ydkdPrintParam
    {
        public int softid { get; set; }

        public string sheet_no { get; set; }
    }
}
