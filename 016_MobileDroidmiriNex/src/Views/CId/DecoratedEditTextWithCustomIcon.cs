/*
 * Adds a left-side icon to DecoratedEditText, taken from an iconResource layout attribute and
 * tinted by focus. GetAttributes inserts two extra attributes into the base list and
 * FillAttributes reads them back by position, which is why the padding, size and capitalization
 * indexes are overridden with shifted values. On attach the icon is drawn in its unfocused color,
 * and later focus changes repaint it only when changeIconColorOnFocus is set, which defaults to
 * true. Subclasses can replace both the icon drawable and the tinting step.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.Core.Content;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Resource = Mobile.Droid.miriNex.Resource;

namespace Mobile.Droid.miriNex.Views.CId
{
    [Register("ctrader.DecoratedEditTextWithCustomIcon")]
    public class DecoratedEditTextWithCustomIcon : DecoratedEditText
    {
        [NotNull]
        private readonly Context _context;

        private int _baseAttributesCount;

        private bool _changeIconColorOnFocus;

        private int _iconResourceId;
        
        protected DecoratedEditTextWithCustomIcon(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public DecoratedEditTextWithCustomIcon([NotNull] Context context, [NotNull] IAttributeSet attrs)
            : base(context, attrs)
        {
            _context = context;
        }

        /// <summary>
        /// If the count or positions of the inserted attributes change, every one of these indexes
        /// has to be updated too.
        /// </summary>
        protected override int TextStartPaddingIndex => 6;

        protected override int TextTopPaddingIndex => 7;

        protected override int TextEndPaddingIndex => 4;

        protected override int TextBottomPaddingIndex => 3;

        protected override int TextSizeIndex => 5;

        protected override int AutoCapitalizeSentencesIndex => 0;

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            UpdateIconState(false);
        }

        protected override void OnFocusChange(object sender, FocusChangeEventArgs eventArgs)
        {
            if (_changeIconColorOnFocus)
            {
                UpdateIconState(eventArgs.HasFocus);
            }
        }
        
        /// <summary>
        /// Each call fetches a fresh drawable, tints it and puts it on the left through
        /// SetLeftDrawable, which leaves the other three compound drawables as they were.
        /// </summary>
        protected virtual void UpdateIconState(Color iconColor)
        {
            var drawable = GetIconDrawable();
            SetColor(drawable, iconColor);
            SetLeftDrawable(drawable);
            EditText.CompoundDrawablePadding = 32;
        }

        [NotNull]
        protected virtual Drawable GetIconDrawable()
        {
            // _iconResourceId is 0 when the layout gave no iconResource attribute.
            return ContextCompat.GetDrawable(_context, _iconResourceId);
        }

        protected void SetLeftDrawable(Drawable drawable)
        {
            var drawables = EditText.GetCompoundDrawables();
            // GetCompoundDrawables returns the drawables in the order left, top, right, bottom,
            // and slots 1 to 3 are passed back so only the left icon changes.
            EditText.SetCompoundDrawablesWithIntrinsicBounds(drawable, drawables[1], drawables[2], drawables[3]);
        }

        private void UpdateIconState(bool hasFocus)
        {
            var focusedIconColor = Resource.Color.OilService.ColorFromResourceId();
            var iconColor = Resource.Color.PureSilver.ColorFromResourceId();
            // Focused fields use the OilService color and unfocused ones PureSilver.
            UpdateIconState(hasFocus ? focusedIconColor : iconColor);
        }

        private static void SetColor([NotNull] Drawable drawable, Color color)
        {
            // SrcIn keeps the drawable's shape and alpha but replaces its colors with the given
            // one, so any icon becomes a one-color silhouette.
            drawable.SetColorFilter(color, PorterDuff.Mode.SrcIn);
        }

        /// <summary>
        /// Two attributes are inserted at indexes 1 and 2, where FillAttributes reads them; the base
        /// ones after them move up by two, as the index overrides above say.
        /// </summary>
        protected override int[] GetAttributes()
        {
            var baseAttributes = base.GetAttributes();
            _baseAttributesCount = baseAttributes.Length;

            var result = baseAttributes.ToList();
            result.Insert(1, Resource.Attribute.changeIconColorOnFocus);
            result.Insert(2, Resource.Attribute.iconResource);
            return result.ToArray();
        }

        protected override void FillAttributes(TypedArray attributes)
        {
            base.FillAttributes(attributes);

            _iconResourceId = attributes.GetResourceId(2, 0);
            _changeIconColorOnFocus = attributes.GetBoolean(1, true);
        }
    }
}
