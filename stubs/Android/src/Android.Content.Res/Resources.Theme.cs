using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources
    {
        /// <summary>The attribute values of the styles applied to a context (the app's theme, then an activity's).</summary>
        public sealed class Theme : Java.Lang.Object
        {
            private const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

            private readonly Dictionary<string, string> _items = new Dictionary<string, string>();

            internal Theme(Resources resources)
            {
                Resources = resources;
            }

            public Resources Resources { get; }

            public void ApplyStyle(int resId, bool force)
            {
                var name = ResourceTable.GetName(resId, "Style");
                if (name != null)
                {
                    ApplyStyle(name, force);
                }
            }

            public void SetTo(Theme other)
            {
                _items.Clear();
                foreach (var item in other._items)
                {
                    _items[item.Key] = item.Value;
                }
            }

            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs)
            {
                var text = Find(AttrName(resid));
                if (text == null)
                {
                    return false;
                }

                // With resolveRefs, references to files such as @drawable/x stay references here,
                // whereas Android follows them to a string value holding the file path.
                Resources.SetTypedValue(outValue, resolveRefs ? ResolveKeepingReferences(text) : text, null);
                return true;
            }

            public TypedArray ObtainStyledAttributes(int[] attrs) => ObtainStyledAttributes(null, attrs, 0, 0);

            public TypedArray ObtainStyledAttributes(int resid, int[] attrs) => ObtainStyledAttributes(null, attrs, 0, resid);

            /// <summary>Each attribute's value from the element, its style="", the default style (a theme attribute or a style id), then the theme.</summary>
            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
            {
                attrs ??= Array.Empty<int>();
                var layers = new List<Dictionary<string, string>>();
                var styleText = set?.GetAttributeValue(null, "style");
                if (styleText != null)
                {
                    layers.Add(ValueStore.Current.GetStyleItems(StyleName(styleText)));
                }

                if (defStyleAttr != 0)
                {
                    var defStyle = Find(AttrName(defStyleAttr));
                    if (defStyle != null)
                    {
                        layers.Add(ValueStore.Current.GetStyleItems(StyleName(defStyle)));
                    }
                }

                // The default style resource is layered in even when defStyleAttr found a style,
                // whereas Android uses defStyleRes only when defStyleAttr is 0 or missing from the
                // theme.
                if (defStyleRes != 0)
                {
                    layers.Add(ValueStore.Current.GetStyleItems(ResourceTable.GetName(defStyleRes, "Style")));
                }

                layers.Add(_items);

                var names = new string[attrs.Length];
                var values = new string[attrs.Length];
                for (var i = 0; i < attrs.Length; i++)
                {
                    var name = AttrName(attrs[i]);
                    names[i] = name;
                    if (name == null)
                    {
                        continue;
                    }

                    var text = FromSet(set, name);
                    for (var layer = 0; text == null && layer < layers.Count; layer++)
                    {
                        text = Lookup(layers[layer], name);
                    }

                    values[i] = text == null ? null : ResolveKeepingReferences(text);
                }

                return new TypedArray(Resources, this, names, values);
            }

            internal void ApplyStyle(string name, bool force)
            {
                foreach (var item in ValueStore.Current.GetStyleItems(name))
                {
                    if (force || !_items.ContainsKey(item.Key))
                    {
                        _items[item.Key] = item.Value;
                    }
                }
            }

            /// <summary>The theme's raw value of an attribute ("android:x" or "x").</summary>
            internal string Find(string attr) => attr == null ? null : Lookup(_items, attr);

            /// <summary>"android:NAME" for Android's attributes, "NAME" for the app's.</summary>
            internal static string AttrName(int id)
            {
                if (AndroidResources.IsAndroid(id))
                {
                    var name = AndroidResources.GetName(id);
                    return name == null ? null : "android:" + name;
                }

                return ResourceTable.GetName(id, "Attribute");
            }

            private static string Lookup(Dictionary<string, string> items, string attr)
            {
                if (items.TryGetValue(attr, out var value))
                {
                    return value;
                }

                if (!attr.StartsWith("android:", StringComparison.Ordinal) && items.TryGetValue("app:" + attr, out value))
                {
                    return value;
                }

                return null;
            }

            private static string FromSet(IAttributeSet set, string attr)
            {
                if (set == null)
                {
                    return null;
                }

                var android = attr.StartsWith("android:", StringComparison.Ordinal);
                var local = android ? attr.Substring(8) : attr;
                for (var i = 0; i < set.AttributeCount; i++)
                {
                    if (set.GetAttributeName(i) != local)
                    {
                        continue;
                    }

                    var isAndroid = set.GetAttributeNamespace(i) == AndroidNamespace;
                    if (isAndroid == android)
                    {
                        return set.GetAttributeValue(i);
                    }
                }

                return null;
            }

            private static string StyleName(string text)
            {
                var name = text.StartsWith("@style/", StringComparison.Ordinal) ? text.Substring(7) : text.TrimStart('@', '?');
                return name;
            }

            /// <summary>Follows ?attr references and value references (@dimen, @string ...), keeping references to files (@drawable, @layout, @color with a file, @style, @id).</summary>
            private string ResolveKeepingReferences(string text)
            {
                for (var depth = 0; depth < 20 && text != null; depth++)
                {
                    if (text.StartsWith("?", StringComparison.Ordinal))
                    {
                        text = Find(text.Substring(1).Replace("attr/", string.Empty));
                        continue;
                    }

                    if (!text.StartsWith("@", StringComparison.Ordinal) || text.StartsWith("@android:", StringComparison.Ordinal))
                    {
                        return text;
                    }

                    var slash = text.IndexOf('/');
                    var type = slash < 0 ? string.Empty : text.Substring(1, slash - 1).TrimStart('+');
                    if (type != "dimen" && type != "string" && type != "integer" && type != "bool" && (type != "color" || FindFile("color", text.Substring(slash + 1)) != null))
                    {
                        return text;
                    }

                    var next = ValueStore.Current.Get(type, text.Substring(slash + 1));
                    if (next == null)
                    {
                        return text;
                    }

                    text = next;
                }

                return text;
            }
        }
    }
}
