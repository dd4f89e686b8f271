/*
 * Base for fields that open a dialog instead of taking typed input. The inner EditText gets no
 * cursor and no focus. Its Click is routed to the subclass's OnClick only while the view is
 * attached to a window.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public abstract class DialogEditText
       : DecoratedEditText
    {
        protected DialogEditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            EditText.SetCursorVisible(false);
            EditText.Focusable = false;
            EditText.FocusableInTouchMode = false;
        }

        /// <summary>
        /// Leaves the focus settings alone, because only the attrs constructor applies them.
        /// </summary>
        protected DialogEditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public string DialogTitle { get; set; }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            EditText.Click += OnClick;
        }

        protected override void OnDetachedFromWindow()
        {
            EditText.Click -= OnClick;
            base.OnDetachedFromWindow();
        }

        protected abstract void OnClick(object sender, EventArgs e);
    }
}
