/*
 * Reads every XML file in the values folder of ResourceTable.ResourcesDirectory into lookup tables
 * for values, arrays, styles and attribute enum and flag names, and builds them again when that
 * directory changes.
 */
using System.Globalization;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Content.Res
{
    /// <summary>The app's values files (ResourcesDirectory/values/*.xml): colours, dimensions, strings, integers, booleans, styles and attribute enums.</summary>
    internal sealed class ValueStore
    {
        private static readonly object _lock = new object();
        private static ValueStore _current;
        private static string _currentDirectory;

        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private readonly Dictionary<string, string[]> _arrays = new Dictionary<string, string[]>();
        private readonly Dictionary<string, Style> _styles = new Dictionary<string, Style>();
        private readonly Dictionary<string, Dictionary<string, int>> _attrValues = new Dictionary<string, Dictionary<string, int>>();

        private ValueStore(string directory)
        {
            var values = Path.Combine(directory, "values");
            if (!Directory.Exists(values))
            {
                return;
            }

            // Files are read in ordinal name order, so a name defined twice keeps the last one
            // read, where Android's build rejects duplicates.
            foreach (var file in Directory.GetFiles(values, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
            {
                XDocument document;
                try
                {
                    document = XDocument.Load(file);
                }
                catch (System.Xml.XmlException e)
                {
                    throw new Java.Lang.RuntimeException($"{file}: {e.Message}");
                }

                foreach (var element in document.Root?.Elements() ?? Enumerable.Empty<XElement>())
                {
                    Read(element);
                }
            }
        }

        public static ValueStore Current
        {
            get
            {
                lock (_lock)
                {
                    var directory = ResourceTable.ResourcesDirectory;
                    if (_current == null || _currentDirectory != directory)
                    {
                        _current = new ValueStore(directory);
                        _currentDirectory = directory;
                    }

                    return _current;
                }
            }
        }

        public sealed class Style
        {
            public string Name;
            public string Parent;
            public readonly Dictionary<string, string> Items = new Dictionary<string, string>();
        }

        /// <summary>The raw text of a value ("dimen", "color", "string", "integer", "bool", "id", ...).</summary>
        public string Get(string type, string name) => _values.TryGetValue(type + "/" + name, out var value) ? value : null;

        public string[] GetArray(string name) => _arrays.TryGetValue(name, out var value) ? value : null;

        public Style GetStyle(string name) => name != null && _styles.TryGetValue(name, out var style) ? style : null;

        /// <summary>The items of a style and its parents, the style's own winning.</summary>
        public Dictionary<string, string> GetStyleItems(string name)
        {
            var chain = new List<Style>();
            var seen = new HashSet<string>();
            for (var style = GetStyle(name); style != null && seen.Add(style.Name); style = GetStyle(ParentOf(style)))
            {
                chain.Add(style);
            }

            var items = new Dictionary<string, string>();
            for (var i = chain.Count - 1; i >= 0; i--)
            {
                foreach (var item in chain[i].Items)
                {
                    items[item.Key] = item.Value;
                }
            }

            return items;
        }

        /// <summary>The number an enum or flag name of an attribute stands for ("a|b" ors the flags).</summary>
        public bool TryGetAttrValue(string attrName, string text, out int value)
        {
            value = 0;
            if (!_attrValues.TryGetValue(attrName, out var names))
            {
                return false;
            }

            foreach (var part in text.Split('|', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                if (!names.TryGetValue(part, out var one))
                {
                    return false;
                }

                value |= one;
            }

            return true;
        }

        private static string ParentOf(Style style)
        {
            if (style.Parent != null)
            {
                var parent = style.Parent.StartsWith("@style/", StringComparison.Ordinal) ? style.Parent.Substring(7) : style.Parent;
                // A parent in the android package ends the chain, so framework style items are
                // never inherited, unlike Android.
                return parent.Length == 0 || parent.StartsWith("@android:", StringComparison.Ordinal) || parent.StartsWith("android:", StringComparison.Ordinal) ? null : parent;
            }

            var dot = style.Name.LastIndexOf('.');
            return dot > 0 ? style.Name.Substring(0, dot) : null;
        }

        private void Read(XElement element)
        {
            var name = (string)element.Attribute("name");
            var kind = element.Name.LocalName;
            switch (kind)
            {
                case "item":
                    var type = (string)element.Attribute("type");
                    if (type != null && name != null)
                    {
                        _values[type + "/" + name] = element.Value.Trim();
                    }

                    break;
                case "style":
                    var style = new Style { Name = name, Parent = (string)element.Attribute("parent") };
                    foreach (var item in element.Elements("item"))
                    {
                        var itemName = (string)item.Attribute("name");
                        if (itemName != null)
                        {
                            style.Items[itemName] = item.Value.Trim();
                        }
                    }

                    if (name != null)
                    {
                        _styles[name] = style;
                    }

                    break;
                case "declare-styleable":
                    foreach (var attr in element.Elements("attr"))
                    {
                        ReadAttr(attr);
                    }

                    break;
                case "attr":
                    ReadAttr(element);
                    break;
                case "string-array":
                case "integer-array":
                case "array":
                    if (name != null)
                    {
                        _arrays[name] = element.Elements("item").Select(i => Unescape(i.Value)).ToArray();
                    }

                    break;
                case "string":
                    if (name != null)
                    {
                        // Markup inside a string keeps only its text, where Android keeps it as
                        // styling.
                        _values["string/" + name] = Unescape(string.Concat(element.Nodes().Select(n => n is XElement e ? e.Value : n.ToString())));
                    }

                    break;
                case "plurals":
                    // Only the other item, or else the first, is kept, so every lookup ignores the
                    // quantity, where Android picks the item by quantity.
                    var other = element.Elements("item").FirstOrDefault(i => (string)i.Attribute("quantity") == "other") ?? element.Elements("item").FirstOrDefault();
                    if (name != null && other != null)
                    {
                        _values["plurals/" + name] = Unescape(other.Value);
                    }

                    break;
                default:
                    if (name != null)
                    {
                        _values[(kind == "dimen" ? "dimen" : kind) + "/" + name] = element.Value.Trim();
                    }

                    break;
            }
        }

        private void ReadAttr(XElement attr)
        {
            var name = (string)attr.Attribute("name");
            if (name == null)
            {
                return;
            }

            var values = attr.Elements().Where(e => e.Name.LocalName == "enum" || e.Name.LocalName == "flag").ToList();
            if (values.Count == 0)
            {
                return;
            }

            var names = _attrValues.TryGetValue(name, out var existing) ? existing : _attrValues[name] = new Dictionary<string, int>();
            foreach (var value in values)
            {
                var text = ((string)value.Attribute("value") ?? "0").Trim();
                var number = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                    ? unchecked((int)uint.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture))
                    : int.Parse(text, CultureInfo.InvariantCulture);
                names[(string)value.Attribute("name")] = number;
            }
        }

        private static string Unescape(string text)
        {
            var s = text.Trim();
            if (s.Length >= 2 && s[0] == '"' && s[^1] == '"')
            {
                s = s.Substring(1, s.Length - 2);
            }

            return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\@", "@").Replace("\\?", "?");
        }
    }
}
