namespace Android.OS
{
    /// <summary>A map of string keys to values, kept in memory.</summary>
    public abstract class BaseBundle : Java.Lang.Object
    {
        /// <summary>
        /// Keys are stored in a Dictionary, so a null key throws on put or get and
        /// ContainsKey(null) is false, whereas Android's bundle accepts a null key.
        /// </summary>
        private protected readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public bool IsEmpty => Values.Count == 0;

        public int Size() => Values.Count;

        public void Clear() => Values.Clear();

        public bool ContainsKey(string key) => key != null && Values.ContainsKey(key);

        public void Remove(string key) => Values.Remove(key);

        public ICollection<string> KeySet() => Values.Keys.ToList();

        public Java.Lang.Object Get(string key) => Values.TryGetValue(key, out var value) ? ToJava(value) : null;

        public void PutString(string key, string value) => Values[key] = value;

        /// <summary>
        /// A value of another type comes back as its ToString text, so after PutInt("n", 5) this
        /// returns "5", whereas Android returns null.
        /// </summary>
        public string GetString(string key) => Values.TryGetValue(key, out var value) ? value as string ?? value?.ToString() : null;

        public string GetString(string key, string defaultValue) => GetString(key) ?? defaultValue;

        public void PutInt(string key, int value) => Values[key] = value;

        public int GetInt(string key) => GetInt(key, 0);

        public int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var value) && value is int i ? i : defaultValue;

        public void PutLong(string key, long value) => Values[key] = value;

        public long GetLong(string key) => GetLong(key, 0);

        public long GetLong(string key, long defaultValue) => Values.TryGetValue(key, out var value) && value is long l ? l : defaultValue;

        public void PutDouble(string key, double value) => Values[key] = value;

        public double GetDouble(string key, double defaultValue = 0) => Values.TryGetValue(key, out var value) && value is double d ? d : defaultValue;

        public void PutBoolean(string key, bool value) => Values[key] = value;

        public bool GetBoolean(string key) => GetBoolean(key, false);

        public bool GetBoolean(string key, bool defaultValue) => Values.TryGetValue(key, out var value) && value is bool b ? b : defaultValue;

        public void PutStringArray(string key, string[] value) => Values[key] = value;

        public string[] GetStringArray(string key) => Values.TryGetValue(key, out var value) ? value as string[] : null;

        public override string ToString() => $"{GetType().Name}[{string.Join(", ", Values.Select(p => p.Key + "=" + p.Value))}]";

        private static Java.Lang.Object ToJava(object value) => value switch
        {
            null => null,
            Java.Lang.Object o => o,
            string s => new Java.Lang.String(s),
            int i => new Java.Lang.Integer(i),
            long l => new Java.Lang.Long(l),
            bool b => new Java.Lang.Boolean(b),
            float f => new Java.Lang.Float(f),
            double d => new Java.Lang.Double(d),
            _ => new Java.Lang.String(value.ToString()),
        };
    }
}
