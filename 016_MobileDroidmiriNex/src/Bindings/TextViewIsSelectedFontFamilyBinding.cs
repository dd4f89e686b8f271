/*
 * Switches a TextView between its original typeface and the next entry in a fixed list of three
 * when a bool is bound. The original typeface is captured in the constructor; true replaces it
 * with the entry after it in the list, and false, or a typeface that is not in the list or sits in
 * its last slot, restores the original.
 */
using System;
using Android.Graphics;
using Android.Widget;
using static Core.Framework.Extension.Extensions.EnumerableExtensions;
using JetBrains.Annotations;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    public class TextViewIsSelectedFontFamilyBinding : MvxAndroidTargetBinding
    {
        public const string Name = "IsSelected";
        private static readonly Type _targetType = typeof(object);

        private TextView TextView => (TextView)Target;

        private readonly Typeface _defaultTypeface;

        /// <summary>
        /// Order matters: Regular normal, Medium normal, Medium bold, so a view whose typeface is
        /// at index 0 shows index 1 when true, and one at index 1 shows index 2; each instance
        /// creates its own three typefaces from application resources.
        /// </summary>
        private readonly Typeface[] _map =
        {
            Typeface.Create(global::Android.App.Application.Context.Resources.GetString(global::Mobile.Domain.Resource.Font.Regular), TypefaceStyle.Normal),
            Typeface.Create(global::Android.App.Application.Context.Resources.GetString(global::Mobile.Domain.Resource.Font.Medium), TypefaceStyle.Normal),
            Typeface.Create(global::Android.App.Application.Context.Resources.GetString(global::Mobile.Domain.Resource.Font.Medium), TypefaceStyle.Bold)
        };
      

        public TextViewIsSelectedFontFamilyBinding(object target)
            : base(target)
        {
            _defaultTypeface = TextView.Typeface;
        }

        public override Type TargetType => _targetType;

        protected override void SetValueImpl(object target, object value)
        {
            if (value == null)
            {
                return;
            }

            var typefaceIndex = _map.IndexOf(_defaultTypeface);
            TextView.Typeface = (bool) value && typefaceIndex >= 0 && typefaceIndex + 1 < _map.Length
                ? _map[typefaceIndex + 1]
                : _defaultTypeface;
        }
    }
}
