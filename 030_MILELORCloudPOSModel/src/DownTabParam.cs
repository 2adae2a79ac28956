/*
 * Plain property bag pairing a table name and a where string with two integer settings.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class DownTabParam
    {
        public string sTablename { get; set; }
        public int iLocalChange { get; set; }
        public int iIsBranch { get; set; }
        public string sWhere { get; set; }
    }
}
