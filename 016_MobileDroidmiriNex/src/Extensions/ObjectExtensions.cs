using System;
using System.Globalization;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Wraps a .NET value in the Java object of the same kind for the Java libraries: numbers,
        /// booleans and strings keep their type (decimal goes as double), a Java object stays as
        /// it is, and anything else goes as its invariant text. Null stays null.
        /// </summary>
        public static Java.Lang.Object ToJavaObject(this object value)
        {
            switch (value)
            {
                case null:
                    return null;
                case Java.Lang.Object javaObject:
                    return javaObject;
                case string text:
                    return new Java.Lang.String(text);
                case bool boolean:
                    return new Java.Lang.Boolean(boolean);
                case int or short or byte or sbyte or ushort:
                    return new Java.Lang.Integer(Convert.ToInt32(value, CultureInfo.InvariantCulture));
                case long or uint:
                    return new Java.Lang.Long(Convert.ToInt64(value, CultureInfo.InvariantCulture));
                case float single:
                    return new Java.Lang.Float(single);
                case double or decimal or ulong:
                    return new Java.Lang.Double(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                case IFormattable formattable:
                    return new Java.Lang.String(formattable.ToString(null, CultureInfo.InvariantCulture));
                default:
                    return new Java.Lang.String(value.ToString());
            }
        }
    }
}
