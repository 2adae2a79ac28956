namespace MILELOR.Utility
{
    /// <summary>
    /// A key and its value, written from its caller (055 FrmMain: the salesman chosen, his number
    /// and name).
    /// </summary>
    public class KvAny<TKey, TValue>
    {
        public TKey Key { get; set; }
        public TValue Value { get; set; }

        public KvAny(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }
    }
}
