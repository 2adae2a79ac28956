/*
 * Describes one table by name, with a nullable softid, the iMaxChange and iLocalChange counters, a
 * record count, a table index and a page number.
 */
namespace MILELOR.Cloud.POS.Model
{
   public class DwTabDataInfo
    {
        public int? softid                   { get; set; }
        public string sTablename             { get; set; }
        public int iMaxChange                { get; set; }
        public int iLocalChange              { get; set; }
        public int iRecordCount              { get; set; }
        public int iTabIndex                 { get; set; }
        public int iPage                     { get; set; }
    }
}
