using System.Globalization;
using System.Xml.Linq;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    /// <summary>The attributes of one layout element, as LayoutInflater hands them to a view's constructor.</summary>
    internal sealed class XmlAttributeSet : Java.Lang.Object, IAttributeSet
    {
        private readonly XAttribute[] _attributes;

        public XmlAttributeSet(XElement element, string positionDescription)
        {
            Element = element;
            _attributes = element.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray();
            PositionDescription = positionDescription;
        }

        public XElement Element { get; }

        public int AttributeCount => _attributes.Length;

        public string PositionDescription { get; }

        public string ClassAttribute => (string)Element.Attribute("class");

        public string IdAttribute => GetAttributeValue(AttributeNames.Android, "id");

        public int IdAttributeResourceValue(int defaultValue) => GetAttributeResourceValue(AttributeNames.Android, "id", defaultValue);

        public int StyleAttribute => ResolveReference((string)Element.Attribute("style")) ?? 0;

        public string GetAttributeName(int index) => _attributes[index].Name.LocalName;

        public string GetAttributeNamespace(int index) => _attributes[index].Name.NamespaceName;

        public string GetAttributeValue(int index) => _attributes[index].Value;

        public string GetAttributeValue(string namespaceUri, string name) => Find(namespaceUri, name)?.Value;

        public int GetAttributeNameResource(int index) => ResourceTable.GetIdentifier(GetAttributeName(index), "attr");

        public int GetAttributeResourceValue(int index, int defaultValue) => ResolveReference(GetAttributeValue(index)) ?? defaultValue;

        public int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue) =>
            ResolveReference(GetAttributeValue(namespaceUri, attribute)) ?? defaultValue;

        public bool GetAttributeBooleanValue(int index, bool defaultValue) => ParseBoolean(GetAttributeValue(index), defaultValue);

        public bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue) =>
            ParseBoolean(GetAttributeValue(namespaceUri, attribute), defaultValue);

        public int GetAttributeIntValue(int index, int defaultValue) => ParseInt(GetAttributeValue(index), defaultValue);

        public int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue) =>
            ParseInt(GetAttributeValue(namespaceUri, attribute), defaultValue);

        public int GetAttributeUnsignedIntValue(int index, int defaultValue) => GetAttributeIntValue(index, defaultValue);

        public int GetAttributeUnsignedIntValue(string namespaceUri, string attribute, int defaultValue) =>
            GetAttributeIntValue(namespaceUri, attribute, defaultValue);

        public float GetAttributeFloatValue(int index, float defaultValue) => ParseFloat(GetAttributeValue(index), defaultValue);

        public float GetAttributeFloatValue(string namespaceUri, string attribute, float defaultValue) =>
            ParseFloat(GetAttributeValue(namespaceUri, attribute), defaultValue);

        public int GetAttributeListValue(int index, string[] options, int defaultValue) =>
            options == null ? defaultValue : Math.Max(Array.IndexOf(options, GetAttributeValue(index)), defaultValue);

        public int GetAttributeListValue(string namespaceUri, string attribute, string[] options, int defaultValue)
        {
            var value = GetAttributeValue(namespaceUri, attribute);
            var index = options == null || value == null ? -1 : Array.IndexOf(options, value);
            return index < 0 ? defaultValue : index;
        }

        /// <summary>
        /// When no attribute matches both name and namespace, any attribute with that local name is
        /// taken, and a null or empty namespace matches every one; Android's
        /// XmlPullParser.getAttributeValue matches the namespace exactly.
        /// </summary>
        private XAttribute Find(string namespaceUri, string name) =>
            _attributes.FirstOrDefault(a => a.Name.LocalName == name && (string.IsNullOrEmpty(namespaceUri) || a.Name.NamespaceName == namespaceUri))
            ?? _attributes.FirstOrDefault(a => a.Name.LocalName == name);

        /// <summary>"@+id/x", "@id/x", "@layout/x", "@string/x" ... to the app's resource id; null when the value is no reference.</summary>
        internal static int? ResolveReference(string value)
        {
            if (string.IsNullOrEmpty(value) || (value[0] != '@' && value[0] != '?'))
                return null;
            var slash = value.IndexOf('/');
            if (slash < 0)
                return int.TryParse(value.Substring(1), out var raw) ? raw : null;
            var kind = value.Substring(1, slash - 1).TrimStart('+');
            var colon = kind.IndexOf(':');
            if (colon >= 0)
                kind = kind.Substring(colon + 1);
            var id = ResourceTable.GetIdentifier(value.Substring(slash + 1), kind);
            return id == 0 ? null : id;
        }

        private static bool ParseBoolean(string value, bool defaultValue) => bool.TryParse(value, out var result) ? result : defaultValue;

        private static int ParseInt(string value, int defaultValue)
        {
            if (value == null)
                return defaultValue;
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                return int.TryParse(value.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var hex) ? hex : defaultValue;
            return int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var result) ? result : defaultValue;
        }

        private static float ParseFloat(string value, float defaultValue) =>
            float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : defaultValue;
    }
}
