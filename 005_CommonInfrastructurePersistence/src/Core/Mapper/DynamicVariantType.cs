using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Core.Mapper {

  /// <summary>
  /// Key to value storage of one object, kept as a plain dictionary so the binary formatter can
  /// write it; nested objects are DynamicVariantType values, collections of them are held as
  /// IObjectStorage sequences.
  /// </summary>
  [Serializable]
  public class DynamicVariantType : IObjectStorage, IEnumerable<KeyValuePair<string, object>> {
    private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

    public object this[string key] {
      get { return _values.TryGetValue(key, out var value) ? value : null; }
      set { _values[key] = value; }
    }

    /// <summary>
    /// Throws when the key is already there, as Dictionary.Add does.
    /// </summary>
    public void Add(string key, object value) {
      _values.Add(key, value);
    }

    public bool ContainsKey(string key) {
      return _values.ContainsKey(key);
    }

    public IEnumerator<KeyValuePair<string, object>> GetEnumerator() {
      return _values.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return GetEnumerator();
    }

    /// <summary>
    /// Multi-line dump of every key, with nested storages and sequences indented, for logs.
    /// </summary>
    public override string ToString() {
      var builder = new StringBuilder();
      AppendStorage(builder, this, 0);
      return builder.ToString();
    }

    private static void AppendStorage(StringBuilder builder, DynamicVariantType storage, int indent) {
      builder.Append('{').AppendLine();
      foreach (var pair in storage._values) {
        builder.Append(' ', (indent + 1) * 2).Append(pair.Key).Append(": ");
        AppendValue(builder, pair.Value, indent + 1);
        builder.AppendLine();
      }
      builder.Append(' ', indent * 2).Append('}');
    }

    private static void AppendValue(StringBuilder builder, object value, int indent) {
      switch (value) {
        case null:
          builder.Append("null");
          break;
        case DynamicVariantType nested:
          AppendStorage(builder, nested, indent);
          break;
        case string text:
          builder.Append('"').Append(text).Append('"');
          break;
        case IDictionary dictionary:
          builder.Append('{').AppendLine();
          foreach (DictionaryEntry entry in dictionary) {
            builder.Append(' ', (indent + 1) * 2).Append(entry.Key).Append(": ");
            AppendValue(builder, entry.Value, indent + 1);
            builder.AppendLine();
          }
          builder.Append(' ', indent * 2).Append('}');
          break;
        case IEnumerable items:
          builder.Append('[').AppendLine();
          foreach (var item in items) {
            builder.Append(' ', (indent + 1) * 2);
            AppendValue(builder, item, indent + 1);
            builder.AppendLine();
          }
          builder.Append(' ', indent * 2).Append(']');
          break;
        default:
          builder.Append(value);
          break;
      }
    }
  }
}
