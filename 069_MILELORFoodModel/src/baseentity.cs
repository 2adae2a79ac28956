/*
 * A plain pair of string Key and Value, both null until set.
 */
namespace MILELOR.Food.Model
{
    public class BaseEntity
    {
        public string Key { get; set; }
        public string Value { get; set; }
    }
}
