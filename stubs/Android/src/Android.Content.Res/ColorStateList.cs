using System.Xml.Linq;
using Android.Graphics;

namespace Android.Content.Res
{
    /// <summary>Colours for view states: the first entry whose states all hold wins; the entry without states is the default.</summary>
    public class ColorStateList : Java.Lang.Object
    {
        private readonly int[][] _states;
        private readonly int[] _colors;

        public ColorStateList(int[][] states, int[] colors)
        {
            _states = states ?? Array.Empty<int[]>();
            _colors = colors ?? Array.Empty<int>();
        }

        public Color DefaultColor
        {
            get
            {
                for (var i = 0; i < _states.Length && i < _colors.Length; i++)
                {
                    if (_states[i] == null || _states[i].Length == 0)
                    {
                        return new Color(_colors[i]);
                    }
                }

                return _colors.Length > 0 ? new Color(_colors[0]) : Color.Black;
            }
        }

        public bool IsStateful => _states.Any(s => s != null && s.Length > 0);

        public static ColorStateList ValueOf(Color color) => new ColorStateList(new[] { Array.Empty<int>() }, new[] { color.ToArgb() });

        public int GetColorForState(int[] stateSet, int defaultColor)
        {
            var set = stateSet ?? Array.Empty<int>();
            for (var i = 0; i < _states.Length && i < _colors.Length; i++)
            {
                var spec = _states[i] ?? Array.Empty<int>();
                if (spec.All(s => s >= 0 ? set.Contains(s) : !set.Contains(-s)))
                {
                    return _colors[i];
                }
            }

            return defaultColor;
        }

        public ColorStateList WithAlpha(int alpha) =>
            new ColorStateList(_states, _colors.Select(c => (c & 0x00FFFFFF) | (alpha << 24)).ToArray());

        internal static ColorStateList FromXml(Resources resources, string path, Resources.Theme theme)
        {
            const string android = "http://schemas.android.com/apk/res/android";
            var root = XDocument.Load(path).Root;
            var states = new List<int[]>();
            var colors = new List<int>();
            foreach (var item in root?.Elements("item") ?? Enumerable.Empty<XElement>())
            {
                var text = resources.Resolve((string)item.Attribute(XName.Get("color", android)), theme);
                if (!Color.TryParse(text, out var color))
                {
                    continue;
                }

                var alpha = (string)item.Attribute(XName.Get("alpha", android));
                if (alpha != null && float.TryParse(resources.Resolve(alpha, theme), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var a))
                {
                    color = new Color(color.R, color.G, color.B, (int)(color.A * a));
                }

                // Only android: state_ attributes that AndroidResources can name become states;
                // Android's parser also takes an app's own state attributes.
                var spec = item.Attributes()
                               .Where(x => x.Name.NamespaceName == android && x.Name.LocalName.StartsWith("state_", StringComparison.Ordinal))
                               .Select(x => (Id: AndroidResources.GetIdentifier(x.Name.LocalName, "attr"), On: x.Value == "true"))
                               .Where(s => s.Id != 0)
                               .Select(s => s.On ? s.Id : -s.Id)
                               .ToArray();
                states.Add(spec);
                colors.Add(color.ToArgb());
            }

            return new ColorStateList(states.ToArray(), colors.ToArray());
        }

        public override string ToString() => $"ColorStateList{{default={DefaultColor}}}";
    }
}
