using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Content.Res
{
    /// <summary>
    /// The app's resources: values read from ResourcesDirectory/values/*.xml (colours, dimensions, strings, integers,
    /// booleans, styles), drawable and colour files, ids through the app's Resource class (ResourceTable).
    /// </summary>
    public partial class Resources : Java.Lang.Object
    {
        private static Resources _system;

        public Resources(AssetManager assets, DisplayMetrics metrics, Configuration config)
        {
            Assets = assets ?? new AssetManager();
            DisplayMetrics = metrics ?? new DisplayMetrics();
            Configuration = config ?? new Configuration();
        }

        /// <summary>The system's resources: the same device metrics and configuration, Android's own values only.</summary>
        public static Resources System => _system ??= new Resources(new AssetManager(), new DisplayMetrics(), new Configuration()) { IsSystem = true };

        public AssetManager Assets { get; }

        public DisplayMetrics DisplayMetrics { get; }

        public Configuration Configuration { get; private set; }

        internal bool IsSystem { get; private init; }

        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            if (config != null)
            {
                Configuration = new Configuration(config);
            }

            if (metrics != null)
            {
                DisplayMetrics.SetTo(metrics);
            }
        }

        public Theme NewTheme() => new Theme(this);

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            if (string.IsNullOrEmpty(name))
            {
                return 0;
            }

            var colon = name.IndexOf(':');
            if (colon >= 0)
            {
                defPackage = name.Substring(0, colon);
                name = name.Substring(colon + 1);
            }

            var slash = name.IndexOf('/');
            if (slash >= 0)
            {
                defType = name.Substring(0, slash);
                name = name.Substring(slash + 1);
            }

            if (defPackage == "android" || IsSystem)
            {
                return AndroidResources.GetIdentifier(name, defType);
            }

            return ResourceTable.GetIdentifier(name, defType);
        }

        public string GetResourceName(int resid) => (IsAndroid(resid) ? "android" : ActivityPackage()) + ":" + GetResourceTypeName(resid) + "/" + GetResourceEntryName(resid);

        public string GetResourceEntryName(int resid) => IsAndroid(resid) ? AndroidResources.GetName(resid) ?? NotFound(resid) : ResourceTable.GetName(resid) ?? NotFound(resid);

        public string GetResourceTypeName(int resid) =>
            ResourceTable.ToAndroidType((IsAndroid(resid) ? AndroidResources.GetKind(resid) : ResourceTable.GetKind(resid)) ?? NotFound(resid));

        public Color GetColor(int id) => GetColor(id, null);

        public Color GetColor(int id, Theme theme) => ResolveColor(Value(id, "color", theme), id);

        public ColorStateList GetColorStateList(int id) => GetColorStateList(id, null);

        public ColorStateList GetColorStateList(int id, Theme theme)
        {
            var name = Name(id, "color");
            var file = FindFile("color", name);
            return file != null ? ColorStateList.FromXml(this, file, theme) : ColorStateList.ValueOf(GetColor(id, theme));
        }

        public float GetDimension(int id) => ToDimension(Value(id, "dimen", null), id);

        public int GetDimensionPixelSize(int id)
        {
            var value = GetDimension(id);
            var size = (int)(value >= 0 ? value + 0.5f : value - 0.5f);
            return size != 0 ? size : value == 0 ? 0 : value > 0 ? 1 : -1;
        }

        public int GetDimensionPixelOffset(int id) => (int)GetDimension(id);

        public float GetFraction(int id, int @base, int pbase) => ParseFraction(Value(id, "fraction", null) ?? Value(id, "dimen", null), @base, pbase);

        /// <summary>
        /// An android id with no known value returns its resource name, where Android returns the
        /// framework string; a file resource always reads as res/TYPE/NAME.xml, where Android names
        /// the real file, such as res/drawable-hdpi/icon.png.
        /// </summary>
        public string GetString(int id) => IsAndroid(id) ? AndroidResources.GetString(id) : FilePath(id) ?? Value(id, "string", null) ?? throw new NotFoundException("String resource ID #0x" + id.ToString("x"));

        /// <summary>A file resource (a font, a layout, a drawable ...) reads as its path in the package, as on Android (res/font/Regular.xml); null for a value.</summary>
        private static string FilePath(int id) =>
            ResourceTable.GetKind(id) is { } kind && ResourceTable.ToAndroidType(kind) is "font" or "layout" or "drawable" or "anim" or "mipmap" or "xml"
                ? $"res/{ResourceTable.ToAndroidType(kind)}/{ResourceTable.GetName(id)}.xml"
                : null;

        public string GetString(int id, params Java.Lang.Object[] formatArgs) => FormatJava(GetString(id), formatArgs?.Cast<object>().ToArray());

        public string GetText(int id) => GetString(id);

        public Java.Lang.ICharSequence GetTextFormatted(int id) => new Java.Lang.String(GetString(id));

        /// <summary>
        /// The quantity is ignored here, whereas Android picks the plural form for it by the
        /// locale's plural rules.
        /// </summary>
        public string GetQuantityString(int id, int quantity) => ValueOf("plurals", Name(id, "plurals"), null) ?? NotFound(id);

        public string GetQuantityString(int id, int quantity, params Java.Lang.Object[] formatArgs) => FormatJava(GetQuantityString(id, quantity), formatArgs?.Cast<object>().ToArray());

        public string[] GetStringArray(int id) => ValueStore.Current.GetArray(Name(id, "array")) ?? throw new NotFoundException("Array resource ID #0x" + id.ToString("x"));

        public int[] GetIntArray(int id) => GetStringArray(id).Select(s => ParseInt(Resolve(s, null), id)).ToArray();

        public int GetInteger(int id) => ParseInt(Value(id, "integer", null), id);

        public bool GetBoolean(int id)
        {
            var text = Value(id, "bool", null);
            return bool.TryParse(text, out var value) ? value : throw new NotFoundException("Resource ID #0x" + id.ToString("x") + " is not a boolean: " + text);
        }

        public void GetValue(int id, TypedValue outValue, bool resolveRefs)
        {
            var kind = IsAndroid(id) ? AndroidResources.GetKind(id) : ResourceTable.GetKind(id);
            if (kind == null)
            {
                throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            }

            var type = ResourceTable.ToAndroidType(kind);
            var raw = IsAndroid(id) ? AndroidResources.GetValue(id) : ValueStore.Current.Get(type, Name(id, kind));
            outValue.ResourceId = id;
            if (raw == null)
            {
                // A file resource comes back as a Reference, whereas Android reports a string type
                // holding the file path, such as res/drawable/icon.png.
                outValue.Type = DataType.Reference;
                outValue.Data = id;
                outValue.String = new Java.Lang.String("res/" + type + "/" + Name(id, kind));
                return;
            }

            SetTypedValue(outValue, resolveRefs ? Resolve(raw, null) : raw, type);
        }

        public void GetValue(string name, TypedValue outValue, bool resolveRefs) => GetValue(GetIdentifier(name, null, null), outValue, resolveRefs);

        public Drawable GetDrawable(int id) => GetDrawable(id, null);

        public Drawable GetDrawable(int id, Theme theme)
        {
            if (IsAndroid(id))
            {
                // Every framework drawable becomes a ColorDrawable, transparent unless it is one
                // of the three known colours, whereas Android loads the real drawable.
                return new ColorDrawable(AndroidResources.GetColor(id));
            }

            var kind = ResourceTable.GetKind(id);
            if (kind == "Color")
            {
                var file = FindFile("color", Name(id, "color"));
                return file != null ? new ColorDrawable(ColorStateList.FromXml(this, file, theme).DefaultColor) : new ColorDrawable(GetColor(id, theme));
            }

            if (kind != "Drawable" && kind != "Mipmap")
            {
                throw new NotFoundException("Drawable resource ID #0x" + id.ToString("x"));
            }

            var name = Name(id, kind);
            var path = FindDrawableFile(id);
            return Drawable.FromResourceFile(this, path, name, theme);
        }

        /// <summary>
        /// Only the resource name goes to Typeface.Create, whereas Android loads the font file of
        /// the resource.
        /// </summary>
        public Android.Graphics.Typeface GetFont(int id) => Android.Graphics.Typeface.Create(Name(id, "font"), TypefaceStyle.Normal);

        public Stream OpenRawResource(int id)
        {
            var file = FindFile("raw", Name(id, "raw"));
            return file != null ? File.OpenRead(file) : throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
        }

        public class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException()
            {
            }

            public NotFoundException(string name)
                : base(name)
            {
            }
        }

        /// <summary>The file of a drawable or mipmap resource (drawable*/NAME.* or mipmap*/NAME.*), or null.</summary>
        public string FindDrawableFile(int id)
        {
            var kind = ResourceTable.GetKind(id);
            var name = kind == null ? null : ResourceTable.GetName(id, kind);
            return name == null ? null : FindFile(kind == "Mipmap" ? "mipmap" : "drawable", name);
        }

        internal static string FindFile(string folder, string name)
        {
            var root = ResourceTable.ResourcesDirectory;
            if (name == null || !Directory.Exists(root))
            {
                return null;
            }

            // The folder with the shortest name that holds the file wins, so drawable beats
            // drawable-hdpi whatever the density or configuration, whereas Android picks the
            // best-matching qualifiers.
            foreach (var directory in Directory.GetDirectories(root, folder + "*").OrderBy(d => d.Length))
            {
                var match = Directory.GetFiles(directory, name + ".*").FirstOrDefault();
                if (match != null)
                {
                    return match;
                }
            }

            return null;
        }

        /// <summary>Follows @type/name references and ?attr lookups down to the plain text of a value (null for @null or unknown).</summary>
        internal string Resolve(string text, Theme theme)
        {
            for (var depth = 0; depth < 20 && text != null; depth++)
            {
                if (text.StartsWith("?", StringComparison.Ordinal))
                {
                    var attr = text.Substring(1).Replace("attr/", string.Empty);
                    text = theme?.Find(attr);
                    continue;
                }

                if (!text.StartsWith("@", StringComparison.Ordinal) || text == "@null")
                {
                    return text == "@null" ? null : text;
                }

                var reference = text.Substring(1).TrimStart('+');
                var android = reference.StartsWith("android:", StringComparison.Ordinal);
                reference = android ? reference.Substring(8) : reference;
                var slash = reference.IndexOf('/');
                if (slash < 0)
                {
                    return text;
                }

                var type = reference.Substring(0, slash);
                var name = reference.Substring(slash + 1);
                string next;
                if (android)
                {
                    next = AndroidResources.GetValue(AndroidResources.GetIdentifier(name, type));
                }
                else
                {
                    next = ValueStore.Current.Get(type, name);
                }

                if (next == null)
                {
                    return text;
                }

                text = next;
            }

            return text;
        }

        internal Color ResolveColor(string text, int id)
        {
            var resolved = Resolve(text, null);
            if (resolved != null && resolved.StartsWith("@color/", StringComparison.Ordinal))
            {
                var file = FindFile("color", resolved.Substring(7));
                if (file != null)
                {
                    return ColorStateList.FromXml(this, file, null).DefaultColor;
                }
            }

            return Color.TryParse(resolved, out var color) ? color : throw new NotFoundException($"Resource ID #0x{id:x} is not a colour: {text}");
        }

        internal float ToDimension(string text, int id)
        {
            var resolved = Resolve(text, null);
            if (TypedValue.TryParseDimension(resolved, out var value, out var unit))
            {
                return TypedValue.ApplyDimension(unit, value, DisplayMetrics);
            }

            throw new NotFoundException($"Resource ID #0x{id:x} is not a dimension: {text}");
        }

        internal void SetTypedValue(TypedValue outValue, string text, string type)
        {
            outValue.String = null;
            if (text == null)
            {
                outValue.Type = DataType.Null;
                outValue.Data = 0;
                return;
            }

            if (text.StartsWith("@", StringComparison.Ordinal))
            {
                outValue.Type = DataType.Reference;
                outValue.Data = ReferenceId(text);
                outValue.ResourceId = outValue.Data;
                return;
            }

            if (Color.TryParse(text, out var color))
            {
                // Only two of Android's four colour types occur: #RRGGBB is RGB8 and everything
                // else ARGB8, so #RGB and #ARGB are not reported as RGB4 and ARGB4 as on Android.
                outValue.Type = text.Length == 7 ? DataType.IntColorRgb8 : DataType.IntColorArgb8;
                outValue.Data = color.ToArgb();
                return;
            }

            if (text == "true" || text == "false")
            {
                outValue.Type = DataType.IntBoolean;
                outValue.Data = text == "true" ? 1 : 0;
                return;
            }

            if (type != "string" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var integer) && type != "dimen")
            {
                outValue.Type = DataType.IntDec;
                outValue.Data = integer;
                return;
            }

            if (type != "string" && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                outValue.Type = DataType.Float;
                outValue.Data = BitConverter.SingleToInt32Bits(number);
                return;
            }

            if (text.EndsWith("%", StringComparison.Ordinal) && float.TryParse(text.TrimEnd('%', 'p'), NumberStyles.Float, CultureInfo.InvariantCulture, out var fraction))
            {
                outValue.Type = DataType.Fraction;
                outValue.DimensionValue = fraction / 100f;
                return;
            }

            if (type != "string" && TypedValue.TryParseDimension(text, out var dimension, out var unit))
            {
                outValue.Type = DataType.Dimension;
                outValue.DimensionValue = dimension;
                outValue.DimensionUnit = unit;
                // Data holds the dimension already converted to whole pixels, whereas Android
                // packs value and unit into its complex format.
                outValue.Data = (int)TypedValue.ApplyDimension(unit, dimension, DisplayMetrics);
                return;
            }

            outValue.Type = DataType.String;
            outValue.String = new Java.Lang.String(text);
        }

        /// <summary>The id of a reference such as @color/x, @android:color/white, @+id/y; 0 when unknown.</summary>
        internal int ReferenceId(string text)
        {
            if (text == null || text.Length < 2 || text[0] != '@' && text[0] != '?')
            {
                return 0;
            }

            var reference = text.Substring(1).TrimStart('+');
            var android = reference.StartsWith("android:", StringComparison.Ordinal);
            reference = android ? reference.Substring(8) : reference;
            var slash = reference.IndexOf('/');
            var type = slash < 0 ? "attr" : reference.Substring(0, slash);
            var name = slash < 0 ? reference : reference.Substring(slash + 1);
            return android ? AndroidResources.GetIdentifier(name, type) : ResourceTable.GetIdentifier(name, type);
        }

        /// <summary>Java's String.format for the common cases: %s, %d, %f, %.Nf, %n$s, %%.</summary>
        public static string FormatJava(string format, object[] args)
        {
            // With no arguments the text comes back untouched, so %% and %n stay as written,
            // whereas Java's String.format still converts them.
            if (format == null || args == null || args.Length == 0)
            {
                return format;
            }

            var next = 0;
            // Only s, S, d, f, x, X, c, % and n are converted; others such as %b or %e stay as
            // written, and flags other than - and , are ignored, so %05d pads 42 with spaces where
            // Java pads with zeros.
            return Regex.Replace(format, @"%(?:(\d+)\$)?([-#+ 0,(]*)(\d+)?(?:\.(\d+))?([sSdfxXc%n])", m =>
            {
                var conversion = m.Groups[5].Value;
                if (conversion == "%")
                {
                    return "%";
                }

                if (conversion == "n")
                {
                    return "\n";
                }

                var index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) - 1 : next++;
                var arg = index >= 0 && index < args.Length ? Unwrap(args[index]) : null;
                var precision = m.Groups[4].Success ? int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture) : -1;
                // A negative int under %x is widened to long and gives 16 hex digits, where Java
                // gives 8 (ffffffff for -1).
                var text = conversion switch
                {
                    "d" => Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString(m.Groups[2].Value.Contains(',') ? "N0" : "D", CultureInfo.CurrentCulture),
                    "f" => Convert.ToDouble(arg, CultureInfo.InvariantCulture).ToString("F" + (precision < 0 ? 6 : precision), CultureInfo.CurrentCulture),
                    "x" => Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString("x"),
                    "X" => Convert.ToInt64(arg, CultureInfo.InvariantCulture).ToString("X"),
                    "S" => (arg?.ToString() ?? "null").ToUpperInvariant(),
                    _ => arg?.ToString() ?? "null",
                };
                var width = m.Groups[3].Success ? int.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) : 0;
                return m.Groups[2].Value.Contains('-') ? text.PadRight(width) : text.PadLeft(width);
            });
        }

        private static object Unwrap(object arg) => arg switch
        {
            Java.Lang.Integer i => i.Value,
            Java.Lang.Long l => l.Value,
            Java.Lang.Float f => f.Value,
            Java.Lang.Double d => d.Value,
            Java.Lang.Boolean b => b.Value,
            _ => arg,
        };

        private static bool IsAndroid(int id) => AndroidResources.IsAndroid(id);

        private static string ActivityPackage() => Android.App.ActivityThread.Manifest?.PackageName ?? "app";

        private static string NotFound(int id) => throw new NotFoundException("Unable to find resource ID #0x" + id.ToString("x"));

        private string Name(int id, string kind) => ResourceTable.GetName(id, kind) ?? NotFound(id);

        private string Value(int id, string type, Theme theme)
        {
            if (IsAndroid(id))
            {
                return AndroidResources.GetValue(id) ?? NotFound(id);
            }

            return ValueOf(type, Name(id, type), theme) ?? throw new NotFoundException($"Resource ID #0x{id:x} ({type}/{ResourceTable.GetName(id, type)}) has no value in values/*.xml");
        }

        private string ValueOf(string type, string name, Theme theme)
        {
            var raw = ValueStore.Current.Get(type, name);
            return raw == null ? null : Resolve(raw, theme);
        }

        private int ParseInt(string text, int id)
        {
            var resolved = Resolve(text, null);
            if (resolved != null && resolved.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return unchecked((int)uint.Parse(resolved.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
            }

            return int.TryParse(resolved, NumberStyles.Integer, CultureInfo.InvariantCulture, out var value)
                ? value
                : throw new NotFoundException($"Resource ID #0x{id:x} is not an integer: {text}");
        }

        private float ParseFraction(string text, int @base, int pbase)
        {
            var resolved = Resolve(text, null) ?? string.Empty;
            var parent = resolved.EndsWith("%p", StringComparison.Ordinal);
            var number = float.Parse(resolved.TrimEnd('p').TrimEnd('%'), CultureInfo.InvariantCulture);
            return resolved.Contains('%') ? number / 100f * (parent ? pbase : @base) : number;
        }
    }
}
