/*
 * Answers attribute lookups from stored text, resolving references and theme attributes through
 * the resources on each call instead of holding typed data.
 */
using System.Globalization;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    /// <summary>The values of the asked attributes, in the order asked; references to files are kept as their ids.</summary>
    public class TypedArray : Java.Lang.Object
    {
        private readonly Resources _resources;
        private readonly Resources.Theme _theme;
        private readonly string[] _names;
        private readonly string[] _values;
        private bool _recycled;

        internal TypedArray(Resources resources, Resources.Theme theme, string[] names, string[] values)
        {
            _resources = resources;
            _theme = theme;
            _names = names;
            _values = values;
        }

        public Resources Resources => _resources;

        public int IndexCount => _values.Count(v => v != null);

        public int Length() => _values.Length;

        public int GetIndex(int at) => Enumerable.Range(0, _values.Length).Where(i => _values[i] != null).ElementAt(at);

        public bool HasValue(int index) => Raw(index) != null;

        public bool HasValueOrEmpty(int index) => Raw(index) != null;

        public string GetString(int index)
        {
            var raw = Raw(index);
            return raw == null ? null : raw.StartsWith("@", StringComparison.Ordinal) ? _resources.Resolve(raw, _theme) : raw;
        }

        public string GetText(int index) => GetString(index);

        public Java.Lang.ICharSequence GetTextFormatted(int index)
        {
            var text = GetString(index);
            return text == null ? null : new Java.Lang.String(text);
        }

        public string GetNonResourceString(int index)
        {
            var raw = Raw(index);
            return raw == null || raw.StartsWith("@", StringComparison.Ordinal) ? null : raw;
        }

        public bool GetBoolean(int index, bool defValue)
        {
            var text = Plain(index);
            return text == null ? defValue : text == "true" || (text != "false" && ParseInt(index, text, out var number) && number != 0);
        }

        public int GetInt(int index, int defValue)
        {
            var text = Plain(index);
            return text != null && ParseInt(index, text, out var value) ? value : defValue;
        }

        public int GetInteger(int index, int defValue) => GetInt(index, defValue);

        public float GetFloat(int index, float defValue)
        {
            var text = Plain(index);
            return text != null && float.TryParse(text.TrimEnd('f'), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defValue;
        }

        /// <summary>
        /// Text that is neither a reference nor a colour gives defValue here, where Android throws
        /// UnsupportedOperationException.
        /// </summary>
        public Color GetColor(int index, int defValue)
        {
            var raw = Raw(index);
            if (raw == null)
            {
                return new Color(defValue);
            }

            if (raw.StartsWith("@", StringComparison.Ordinal))
            {
                var id = _resources.ReferenceId(raw);
                if (id != 0)
                {
                    return _resources.GetColorStateList(id, _theme).DefaultColor;
                }
            }

            var text = _resources.Resolve(raw, _theme);
            return Color.TryParse(text, out var color) ? color : new Color(defValue);
        }

        public ColorStateList GetColorStateList(int index)
        {
            var raw = Raw(index);
            if (raw == null)
            {
                return null;
            }

            var id = raw.StartsWith("@", StringComparison.Ordinal) ? _resources.ReferenceId(raw) : 0;
            return id != 0 ? _resources.GetColorStateList(id, _theme) : ColorStateList.ValueOf(GetColor(index, 0));
        }

        /// <summary>
        /// Text that is not a dimension gives defValue here, where Android throws
        /// UnsupportedOperationException.
        /// </summary>
        public float GetDimension(int index, float defValue)
        {
            var text = Plain(index);
            return text != null && TypedValue.TryParseDimension(text, out var value, out var unit)
                ? TypedValue.ApplyDimension(unit, value, _resources.DisplayMetrics)
                : defValue;
        }

        public int GetDimensionPixelOffset(int index, int defValue) => HasDimension(index) ? (int)GetDimension(index, defValue) : defValue;

        public int GetDimensionPixelSize(int index, int defValue)
        {
            if (!HasDimension(index))
            {
                return defValue;
            }

            var value = GetDimension(index, defValue);
            var size = (int)(value >= 0 ? value + 0.5f : value - 0.5f);
            return size != 0 ? size : value == 0 ? 0 : value > 0 ? 1 : -1;
        }

        public int GetLayoutDimension(int index, int defValue)
        {
            var text = Plain(index);
            return text switch
            {
                null => defValue,
                "match_parent" or "fill_parent" => -1,
                "wrap_content" => -2,
                _ => GetDimensionPixelSize(index, defValue),
            };
        }

        /// <summary>
        /// The name is ignored and a missing value gives 0, where Android throws a RuntimeException
        /// asking for that attribute.
        /// </summary>
        public int GetLayoutDimension(int index, string name) => GetLayoutDimension(index, 0);

        public float GetFraction(int index, int @base, int pbase, float defValue)
        {
            var text = Plain(index);
            if (text == null || !float.TryParse(text.TrimEnd('p').TrimEnd('%'), NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                return defValue;
            }

            return text.EndsWith("%p", StringComparison.Ordinal) ? number / 100f * pbase : text.EndsWith("%", StringComparison.Ordinal) ? number / 100f * @base : number;
        }

        public int GetResourceId(int index, int defValue)
        {
            var raw = Raw(index);
            var id = raw != null && raw.StartsWith("@", StringComparison.Ordinal) ? _resources.ReferenceId(raw) : 0;
            return id != 0 ? id : defValue;
        }

        public Drawable GetDrawable(int index)
        {
            var raw = Raw(index);
            if (raw == null)
            {
                return null;
            }

            var id = raw.StartsWith("@", StringComparison.Ordinal) ? _resources.ReferenceId(raw) : 0;
            if (id != 0)
            {
                return _resources.GetDrawable(id, _theme);
            }

            return Color.TryParse(_resources.Resolve(raw, _theme), out var color) ? new ColorDrawable(color) : null;
        }

        public string[] GetTextArray(int index)
        {
            var id = GetResourceId(index, 0);
            return id == 0 ? null : _resources.GetStringArray(id);
        }

        public bool GetValue(int index, TypedValue outValue)
        {
            var raw = Raw(index);
            if (raw == null)
            {
                return false;
            }

            _resources.SetTypedValue(outValue, raw, null);
            return true;
        }

        public TypedValue PeekValue(int index)
        {
            var value = new TypedValue();
            return GetValue(index, value) ? value : null;
        }

        /// <summary>
        /// Only a second call is caught, and every getter keeps working after recycling, where
        /// Android throws on calls to a recycled instance.
        /// </summary>
        public void Recycle()
        {
            if (_recycled)
            {
                throw new Java.Lang.RuntimeException(ToString() + " recycled twice!");
            }

            _recycled = true;
        }

        public override string ToString() => "TypedArray[" + string.Join(", ", _names.Select((n, i) => n + "=" + _values[i])) + "]";

        private string Raw(int index) => index >= 0 && index < _values.Length ? _values[index] : null;

        private string Plain(int index)
        {
            var raw = Raw(index);
            return raw == null ? null : _resources.Resolve(raw, _theme);
        }

        private bool HasDimension(int index) => Plain(index) is { } text && TypedValue.TryParseDimension(text, out _, out _);

        private bool ParseInt(int index, string text, out int value)
        {
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase) && uint.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var hex))
            {
                value = unchecked((int)hex);
                return true;
            }

            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return true;
            }

            var name = _names[index];
            var local = name?.StartsWith("android:", StringComparison.Ordinal) == true ? name.Substring(8) : name;
            return local != null && (ValueStore.Current.TryGetAttrValue(local, text, out value) || AndroidResources.TryGetEnum(local, text, out value));
        }
    }
}
