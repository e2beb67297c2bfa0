/*
 * Generic key-value pair whose key and value can both be replaced after construction.
 */
namespace jianyingHelper.App_Class
{
    public class Kv<K, V>
    {
        public Kv(K key, V value)
        {
            this.Key = key;
            this.Value = value;
        }

        public K Key { get; set; }
        public V Value { get; set; }
    }
}
