using Android.Runtime;

namespace Android.Util
{
    /// <summary>The attributes of one layout element as a view's (Context, IAttributeSet) constructor sees them.</summary>
    public interface IAttributeSet : IJavaObject
    {
        int AttributeCount { get; }

        string PositionDescription { get; }

        string ClassAttribute { get; }

        string IdAttribute { get; }

        int StyleAttribute { get; }

        int IdAttributeResourceValue(int defaultValue);

        string GetAttributeName(int index);

        string GetAttributeNamespace(int index);

        string GetAttributeValue(int index);

        string GetAttributeValue(string namespaceUri, string name);

        int GetAttributeNameResource(int index);

        int GetAttributeResourceValue(int index, int defaultValue);

        int GetAttributeResourceValue(string namespaceUri, string attribute, int defaultValue);

        bool GetAttributeBooleanValue(int index, bool defaultValue);

        bool GetAttributeBooleanValue(string namespaceUri, string attribute, bool defaultValue);

        int GetAttributeIntValue(int index, int defaultValue);

        int GetAttributeIntValue(string namespaceUri, string attribute, int defaultValue);

        int GetAttributeUnsignedIntValue(int index, int defaultValue);

        int GetAttributeUnsignedIntValue(string namespaceUri, string attribute, int defaultValue);

        float GetAttributeFloatValue(int index, float defaultValue);

        float GetAttributeFloatValue(string namespaceUri, string attribute, float defaultValue);

        int GetAttributeListValue(int index, string[] options, int defaultValue);

        int GetAttributeListValue(string namespaceUri, string attribute, string[] options, int defaultValue);
    }
}
