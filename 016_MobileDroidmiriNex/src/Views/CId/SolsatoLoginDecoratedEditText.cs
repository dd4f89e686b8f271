/*
 * Defines two icon edit fields for a login form. The first keeps the left icon from
 * DecoratedEditTextWithCustomIcon but pads it on both sides and drops the focus tint. The second
 * adds a password visibility icon on the right. Its touch handler watches for finger-up events
 * over that icon, swaps the icon and the text's transformation method, and passes the event on to
 * the EditText. The handler is added on attach and removed on detach.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.CId
{
	[Register("ctrader.SolsatoLoginDecoratedEditText")]
	public class SolsatoLoginDecoratedEditText : DecoratedEditTextWithCustomIcon
	{
		protected SolsatoLoginDecoratedEditText(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}


		public SolsatoLoginDecoratedEditText([NotNull] Context context, [NotNull] IAttributeSet attrs) : base(context, attrs)
		{
		}

		/// <summary>
		/// The color argument is ignored, so unlike the base no tint is applied and
		/// CompoundDrawablePadding is left unchanged.
		/// </summary>
		protected override void UpdateIconState(Color iconColor)
		{
			var drawable = GetIconDrawable();
			SetLeftDrawable(drawable);
		}

		protected override Drawable GetIconDrawable()
		{
			var drawable = base.GetIconDrawable();
			var padding = 16.ToPixels().ToInt();
			// InsetDrawable adds space inside the drawable's bounds on the left and right only.
			// The same 16-unit inset, converted by ToPixels, is used for the password icons in
			// GetDrawable.
			return new InsetDrawable(drawable, padding, 0, padding, 0);
		}
	}

	[Register("ctrader.SolsatoLoginPasswordDecoratedEditText")]
	public class SolsatoLoginPasswordDecoratedEditText : SolsatoLoginDecoratedEditText
	{
		[NotNull] private readonly Context _context;
		
        protected SolsatoLoginPasswordDecoratedEditText(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

        public SolsatoLoginPasswordDecoratedEditText([NotNull] Context context, [NotNull] IAttributeSet attrs) : base(context, attrs)
        {
            _context = context;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            SetShowPasswordIcon();

            EditText.Touch += ToggleShowPasswordIconOnIconTouched;
        }
	    
        private void SetShowPasswordIcon()
        {
            var drawable = GetDrawable(Resource.Drawable.Ic_ShowPassword);
            SetRightDrawable(drawable);
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            EditText.Touch -= ToggleShowPasswordIconOnIconTouched;
        }

        private void ToggleShowPasswordIconOnIconTouched([NotNull] object sender, [NotNull] View.TouchEventArgs e)
	    {
	        // The touch passes through unhandled when there is no right drawable or the action is
	        // not a finger lift.
	        if (EditText.GetCompoundDrawables()[2] == null || e.Event.Action != MotionEventActions.Up)
	        {
	            e.Handled = false;
	            return;
	        }
	        // The right icon area runs from the width minus TotalPaddingRight to the edge. For
	        // example, with width 600 and TotalPaddingRight 80, a lift at X 520 or more toggles
	        // the icon.
	        if (e.Event.GetX() >= (EditText.Width - EditText.TotalPaddingRight))
	        {
	            ToggleShowPasswordIcon();
	            e.Handled = true;
	        }
	        EditText.OnTouchEvent(e.Event);
	    }
	    
        private void ToggleShowPasswordIcon()
        {
            // While a PasswordTransformationMethod masks the text, a tap switches to
            // Ic_HidePassword and HideReturnsTransformationMethod, which shows the characters.
            // Otherwise it goes back to Ic_ShowPassword and masking.
            if (EditText.TransformationMethod is PasswordTransformationMethod)
            {
                var drawable = GetDrawable(Resource.Drawable.Ic_HidePassword);
                SetRightDrawable(drawable);

                SetPasswordIsHided();
            }
            else
            {
                var drawable = GetDrawable(Resource.Drawable.Ic_ShowPassword);
                SetRightDrawable(drawable);

                SetPasswordIsVisible();
            }
        }

        private void SetRightDrawable([NotNull] Drawable drawable)
        {
            var drawables = EditText.GetCompoundDrawables();
            EditText.SetCompoundDrawablesWithIntrinsicBounds(drawables[0], drawables[1], drawable, drawables[3]);
        }

        [NotNull]
        private Drawable GetDrawable(int resourceId)
        {
            var originalDrawable = ContextCompat.GetDrawable(_context, resourceId);
            var widthPadding = 16.ToPixels().ToInt();

            return new InsetDrawable(originalDrawable, widthPadding, 0, widthPadding, 0);
        }

        private void SetPasswordIsVisible()
        {
            EditText.TransformationMethod = new PasswordTransformationMethod();
        }

        private void SetPasswordIsHided()
        {
            EditText.TransformationMethod = new HideReturnsTransformationMethod();
        }
	}
}
