using System.Globalization;

namespace Android.Util
{
    /// <summary>One resource value: its type, its data and, for dimensions, its unit.</summary>
    public class TypedValue : Java.Lang.Object
    {
        public DataType Type { get; set; }

        public int Data { get; set; }

        public Java.Lang.ICharSequence String { get; set; }

        public int ResourceId { get; set; }

        public int AssetCookie { get; set; }

        public int Density { get; set; }

        public int ChangingConfigurations { get; set; }

        internal float DimensionValue { get; set; }

        internal ComplexUnitType DimensionUnit { get; set; }

        public float Float => BitConverter.Int32BitsToSingle(Data);

        public float GetDimension(DisplayMetrics metrics) =>
            Type == DataType.Dimension ? ApplyDimension(DimensionUnit, DimensionValue, metrics) : Type == DataType.Float ? Float : Data;

        /// <summary>
        /// Ignores pbase: Android multiplies by pbase for parent fractions ("%p") and by base
        /// otherwise, while here it is always base, and a non-fraction gives Float.
        /// </summary>
        public float GetFraction(float @base, float pbase) => Type == DataType.Fraction ? DimensionValue * @base : Float;

        public string CoerceToString() => Type switch
        {
            DataType.Null => null,
            DataType.String => String?.ToString(),
            DataType.Float => Float.ToString(CultureInfo.InvariantCulture),
            DataType.Dimension => DimensionValue.ToString(CultureInfo.InvariantCulture) + UnitSuffix(DimensionUnit),
            DataType.IntBoolean => Data != 0 ? "true" : "false",
            DataType.IntHex => "0x" + Data.ToString("x8"),
            >= DataType.FirstColorInt and <= DataType.LastColorInt => "#" + Data.ToString("x8"),
            DataType.Reference => "@" + Data,
            _ => Data.ToString(CultureInfo.InvariantCulture),
        };

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            // A null metrics falls back to this stub's fixed screen; Android would throw for every
            // unit but px.
            metrics ??= new DisplayMetrics();
            return unit switch
            {
                ComplexUnitType.Px => value,
                ComplexUnitType.Dip => value * metrics.Density,
                ComplexUnitType.Sp => value * metrics.ScaledDensity,
                ComplexUnitType.Pt => value * metrics.Xdpi / 72f,
                ComplexUnitType.In => value * metrics.Xdpi,
                ComplexUnitType.Mm => value * metrics.Xdpi / 25.4f,
                _ => 0,
            };
        }

        /// <summary>Parses "12dp", "12dip", "14sp", "3px", "1pt", "1in", "1mm" (or a plain number as px).</summary>
        public static bool TryParseDimension(string text, out float value, out ComplexUnitType unit)
        {
            value = 0;
            unit = ComplexUnitType.Px;
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            var s = text.Trim();
            var suffixes = new (string Suffix, ComplexUnitType Unit)[]
            {
                ("dip", ComplexUnitType.Dip), ("dp", ComplexUnitType.Dip), ("sp", ComplexUnitType.Sp), ("px", ComplexUnitType.Px),
                ("pt", ComplexUnitType.Pt), ("in", ComplexUnitType.In), ("mm", ComplexUnitType.Mm),
            };
            foreach (var (suffix, u) in suffixes)
            {
                if (s.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                {
                    unit = u;
                    s = s.Substring(0, s.Length - suffix.Length);
                    break;
                }
            }

            return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        public override string ToString() => $"TypedValue{{t=0x{(int)Type:x}/d=0x{Data:x} \"{CoerceToString()}\"}}";

        private static string UnitSuffix(ComplexUnitType unit) => unit switch
        {
            ComplexUnitType.Dip => "dip",
            ComplexUnitType.Sp => "sp",
            ComplexUnitType.Pt => "pt",
            ComplexUnitType.In => "in",
            ComplexUnitType.Mm => "mm",
            _ => "px",
        };
    }
}
