/*
 * Plain key, value and display-name triple; all three start null.
 */
namespace MILELOR.Food.Model
{
    public class DictionaryEx
    {
        public string key { get; set; }
        public string value { get; set; }
        public string name { get; set; }
    }
}
