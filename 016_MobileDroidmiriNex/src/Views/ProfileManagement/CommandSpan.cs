/*
 * A clickable text span that runs its ICommand with a null parameter when tapped. If no command is
 * set, a tap does nothing.
 */
using System;
using Android.Runtime;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using System.Windows.Input;

namespace Mobile.Droid.miriNex.Views.ProfileManagement
{
    public class CommandSpan : ClickableSpan
    {
        public CommandSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CommandSpan()
        {
        }

        public ICommand Command { get; set; }

        public override void OnClick(View widget)
        {
            Command?.Execute(null);
        }
    }
}
