using System.Reflection;
using System.Text.RegularExpressions;

namespace Android.Content.Res
{
    /// <summary>Android's own resources (Android.Resource): names from the constants, a few values, and the enums of Android's attributes.</summary>
    internal static class AndroidResources
    {
        private static readonly Dictionary<string, Dictionary<string, int>> _ids = new Dictionary<string, Dictionary<string, int>>();
        private static readonly Dictionary<int, (string Kind, string Name)> _names = new Dictionary<int, (string, string)>();

        /// <summary>
        /// Only these eight framework values exist; any other android id has a name but no value,
        /// whereas Android returns the framework's value for it.
        /// </summary>
        private static readonly Dictionary<int, string> _values = new Dictionary<int, string>
        {
            [Android.Resource.Color.Transparent] = "#00000000",
            [Android.Resource.Color.White] = "#FFFFFFFF",
            [Android.Resource.Color.Black] = "#FF000000",
            [Android.Resource.String.Cancel] = "Cancel",
            [Android.Resource.String.Copy] = "Copy",
            [Android.Resource.String.No] = "No",
            [Android.Resource.String.Ok] = "OK",
            [Android.Resource.String.Yes] = "Yes",
        };

        /// <summary>
        /// Flag names exist for only six attributes, whereas Android knows the enums and flags of
        /// every framework attribute.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<string, int>> _enums = new Dictionary<string, Dictionary<string, int>>
        {
            ["inputType"] = new Dictionary<string, int>
            {
                ["none"] = 0, ["text"] = 1, ["textCapCharacters"] = 0x1001, ["textCapWords"] = 0x2001, ["textCapSentences"] = 0x4001,
                ["textAutoCorrect"] = 0x8001, ["textAutoComplete"] = 0x10001, ["textMultiLine"] = 0x20001, ["textNoSuggestions"] = 0x80001,
                ["textUri"] = 0x11, ["textEmailAddress"] = 0x21, ["textEmailSubject"] = 0x31, ["textShortMessage"] = 0x41, ["textPersonName"] = 0x61,
                ["textPostalAddress"] = 0x71, ["textPassword"] = 0x81, ["textVisiblePassword"] = 0x91, ["textWebEditText"] = 0xa1,
                ["number"] = 2, ["numberSigned"] = 0x1002, ["numberDecimal"] = 0x2002, ["numberPassword"] = 0x12, ["phone"] = 3,
                ["datetime"] = 4, ["date"] = 0x14, ["time"] = 0x24,
            },
            ["orientation"] = new Dictionary<string, int> { ["horizontal"] = 0, ["vertical"] = 1 },
            ["visibility"] = new Dictionary<string, int> { ["visible"] = 0, ["invisible"] = 1, ["gone"] = 2 },
            ["textStyle"] = new Dictionary<string, int> { ["normal"] = 0, ["bold"] = 1, ["italic"] = 2 },
            ["ellipsize"] = new Dictionary<string, int> { ["none"] = 0, ["start"] = 1, ["middle"] = 2, ["end"] = 3, ["marquee"] = 4 },
            ["imeOptions"] = new Dictionary<string, int>
            {
                ["normal"] = 0, ["actionUnspecified"] = 0, ["actionNone"] = 1, ["actionGo"] = 2, ["actionSearch"] = 3, ["actionSend"] = 4,
                ["actionNext"] = 5, ["actionDone"] = 6, ["actionPrevious"] = 7, ["flagNoExtractUi"] = 0x10000000, ["flagNoFullscreen"] = 0x2000000,
            },
        };

        static AndroidResources()
        {
            foreach (var nested in typeof(Android.Resource).GetNestedTypes())
            {
                var ids = new Dictionary<string, int>();
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var value = (int)field.GetValue(null);
                    var name = ToResourceName(field.Name, nested.Name);
                    ids[name] = value;
                    _names[value] = (nested.Name, name);
                }

                _ids[nested.Name] = ids;
            }
        }

        public static bool IsAndroid(int id) => ((uint)id >> 24) == 0x01;

        public static int GetIdentifier(string name, string type)
        {
            var kind = Android.Runtime.ResourceTable.GetKindName(type);
            return kind != null && _ids.TryGetValue(kind, out var ids) && name != null && ids.TryGetValue(name, out var id) ? id : 0;
        }

        public static string GetName(int id) => _names.TryGetValue(id, out var entry) ? entry.Name : null;

        public static string GetKind(int id) => _names.TryGetValue(id, out var entry) ? entry.Kind : null;

        public static string GetValue(int id) => _values.TryGetValue(id, out var value) ? value : null;

        public static string GetString(int id) => GetValue(id) ?? GetName(id);

        /// <summary>
        /// An id without a known colour gives Transparent, whereas Android's Resources.getColor
        /// throws NotFoundException.
        /// </summary>
        public static Android.Graphics.Color GetColor(int id) =>
            Android.Graphics.Color.TryParse(GetValue(id), out var color) ? color : Android.Graphics.Color.Transparent;

        public static bool TryGetEnum(string attr, string text, out int value)
        {
            value = 0;
            if (!_enums.TryGetValue(attr, out var names))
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

        /// <summary>StatePressed -> state_pressed for attributes and ids; colours, strings and layouts alike; styles keep their dotted names.</summary>
        private static string ToResourceName(string field, string kind)
        {
            if (kind == "Attribute" && field.StartsWith("Layout", StringComparison.Ordinal))
            {
                return "layout_" + Snake(field.Substring(6));
            }

            if (kind == "Attribute" && field.StartsWith("State", StringComparison.Ordinal))
            {
                return "state_" + Snake(field.Substring(5));
            }

            if (kind == "Attribute")
            {
                return char.ToLowerInvariant(field[0]) + field.Substring(1);
            }

            return Snake(field);
        }

        private static string Snake(string name) => Regex.Replace(name, "(?<=[a-z0-9])([A-Z])", "_$1").ToLowerInvariant();
    }
}
