/*
 * Key/value pair for combo box items; the empty constructor leaves both strings null.
 */
namespace MILELOR.Food.Model
{
    public class ComboboxCls
    {
        public ComboboxCls()
        { }
        public ComboboxCls(string key,string value)
        {
            Key = key;
            Value = value;
        }
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
