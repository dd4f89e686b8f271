using System.Globalization;
using System.Xml.Linq;
using Android.Content;

namespace Android.App
{
    /// <summary>Preferences kept in APP-DATA/shared_prefs/NAME.xml, in Android's own file format; one instance per name.</summary>
    internal sealed class SharedPreferencesImpl : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, SharedPreferencesImpl> _byPath = new Dictionary<string, SharedPreferencesImpl>();

        private readonly object _lock = new object();
        private readonly string _path;
        private readonly Dictionary<string, object> _values;
        /// <summary>
        /// Listeners are held strongly here; Android keeps them in a weak map, so a listener
        /// nothing else references can stop being called.
        /// </summary>
        private readonly List<ISharedPreferencesOnSharedPreferenceChangeListener> _listeners = new List<ISharedPreferencesOnSharedPreferenceChangeListener>();

        private SharedPreferencesImpl(string path)
        {
            _path = path;
            _values = Read(path);
        }

        public static SharedPreferencesImpl Get(string name)
        {
            var path = Path.Combine(ActivityThread.AppDataDirectory, "shared_prefs", (name ?? "null") + ".xml");
            lock (_byPath)
            {
                if (!_byPath.TryGetValue(path, out var preferences))
                {
                    preferences = new SharedPreferencesImpl(path);
                    _byPath[path] = preferences;
                }

                return preferences;
            }
        }

        public IDictionary<string, object> All
        {
            get
            {
                lock (_lock)
                {
                    return new Dictionary<string, object>(_values);
                }
            }
        }

        public bool Contains(string key)
        {
            lock (_lock)
            {
                return _values.ContainsKey(key);
            }
        }

        public ISharedPreferencesEditor Edit() => new Editor(this);

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        public float GetFloat(string key, float defValue) => Get(key, defValue);

        public int GetInt(string key, int defValue) => Get(key, defValue);

        public long GetLong(string key, long defValue) => Get(key, defValue);

        public string GetString(string key, string defValue) => Get(key, defValue);

        public ICollection<string> GetStringSet(string key, ICollection<string> defValues) => Get(key, defValues);

        public void RegisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener)
        {
            lock (_lock)
            {
                _listeners.Add(listener);
            }
        }

        public void UnregisterOnSharedPreferenceChangeListener(ISharedPreferencesOnSharedPreferenceChangeListener listener)
        {
            lock (_lock)
            {
                _listeners.Remove(listener);
            }
        }

        private T Get<T>(string key, T defValue)
        {
            lock (_lock)
            {
                if (!_values.TryGetValue(key, out var value) || value == null)
                {
                    return defValue;
                }

                return value is T typed ? typed : throw new Java.Lang.ClassCastException($"{value.GetType().Name} cannot be cast to {typeof(T).Name} (key \"{key}\")");
            }
        }

        private bool Apply(Dictionary<string, object> changes, bool clear)
        {
            string[] changedKeys;
            ISharedPreferencesOnSharedPreferenceChangeListener[] listeners;
            lock (_lock)
            {
                if (clear)
                {
                    _values.Clear();
                }

                foreach (var change in changes)
                {
                    if (change.Value == null)
                    {
                        _values.Remove(change.Key);
                    }
                    else
                    {
                        _values[change.Key] = change.Value;
                    }
                }

                // The file is written on every commit, even when no value changed; Android skips
                // the disk write in that case.
                Write();
                changedKeys = changes.Keys.ToArray();
                listeners = _listeners.ToArray();
            }

            // Listeners run on the committing thread, once for every key put, whether or not its
            // value changed, and a Clear alone reports no key. Android calls them on the main
            // thread, only for changed keys, and can report a clear with a null key.
            foreach (var listener in listeners)
            {
                foreach (var key in changedKeys)
                {
                    listener.OnSharedPreferenceChanged(this, key);
                }
            }

            return true;
        }

        private void Write()
        {
            var map = new XElement("map");
            foreach (var pair in _values.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                map.Add(pair.Value switch
                {
                    string s => new XElement("string", new XAttribute("name", pair.Key), s),
                    int i => new XElement("int", new XAttribute("name", pair.Key), new XAttribute("value", i.ToString(CultureInfo.InvariantCulture))),
                    long l => new XElement("long", new XAttribute("name", pair.Key), new XAttribute("value", l.ToString(CultureInfo.InvariantCulture))),
                    float f => new XElement("float", new XAttribute("name", pair.Key), new XAttribute("value", f.ToString("R", CultureInfo.InvariantCulture))),
                    bool b => new XElement("boolean", new XAttribute("name", pair.Key), new XAttribute("value", b ? "true" : "false")),
                    ICollection<string> set => new XElement("set", new XAttribute("name", pair.Key), set.Select(v => new XElement("string", v))),
                    _ => null,
                });
            }

            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            var temporary = _path + ".tmp";
            new XDocument(new XDeclaration("1.0", "utf-8", "yes"), map).Save(temporary);
            File.Move(temporary, _path, true);
        }

        private static Dictionary<string, object> Read(string path)
        {
            var values = new Dictionary<string, object>();
            if (!File.Exists(path))
            {
                return values;
            }

            foreach (var element in XDocument.Load(path).Root?.Elements() ?? Enumerable.Empty<XElement>())
            {
                var name = (string)element.Attribute("name");
                var value = (string)element.Attribute("value");
                if (name == null)
                {
                    continue;
                }

                values[name] = element.Name.LocalName switch
                {
                    "string" => element.Value,
                    "int" => int.Parse(value, CultureInfo.InvariantCulture),
                    "long" => long.Parse(value, CultureInfo.InvariantCulture),
                    "float" => float.Parse(value, CultureInfo.InvariantCulture),
                    "boolean" => value == "true",
                    "set" => element.Elements("string").Select(e => e.Value).ToList(),
                    _ => null,
                };
            }

            return values;
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly SharedPreferencesImpl _owner;
            private readonly Dictionary<string, object> _changes = new Dictionary<string, object>();
            private bool _clear;

            public Editor(SharedPreferencesImpl owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// Apply writes to disk synchronously here, like Commit; on Android, Apply updates
            /// memory at once and writes the file in the background.
            /// </summary>
            public void Apply() => Commit();

            public ISharedPreferencesEditor Clear()
            {
                _clear = true;
                return this;
            }

            public bool Commit()
            {
                var result = _owner.Apply(new Dictionary<string, object>(_changes), _clear);
                _changes.Clear();
                _clear = false;
                return result;
            }

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Put(key, value);

            public ISharedPreferencesEditor PutFloat(string key, float value) => Put(key, value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            public ISharedPreferencesEditor PutLong(string key, long value) => Put(key, value);

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            /// <summary>
            /// The values are kept as a List, so duplicate strings survive; Android stores a Set,
            /// where duplicates collapse.
            /// </summary>
            public ISharedPreferencesEditor PutStringSet(string key, ICollection<string> values) => Put(key, values?.ToList());

            public ISharedPreferencesEditor Remove(string key) => Put(key, null);

            private ISharedPreferencesEditor Put(string key, object value)
            {
                _changes[key] = value;
                return this;
            }
        }
    }
}
