namespace Telvibex.Common
{
    /// <summary>
    /// A key/value pair whose key can be changed in place (a reference type, unlike KeyValuePair).
    /// </summary>
    public class KeyValuePairExt<TKey, TValue>
    {
        public KeyValuePairExt(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }
        public TValue Value { get; set; }
    }
}
