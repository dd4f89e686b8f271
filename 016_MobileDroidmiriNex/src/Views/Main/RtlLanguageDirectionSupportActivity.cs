/*
 * Activity base that swaps in a locale-adjusted context before the AppCompat base attaches it.
 */
using System;

using Android.Content;
using Android.Runtime;

using AndroidX.AppCompat.App;

namespace Mobile.Droid.miriNex.Views.Main
{
    public class RtlLanguageDirectionSupportActivity : AppCompatActivity
    {
        protected RtlLanguageDirectionSupportActivity(IntPtr ptr, JniHandleOwnership ownership) : base(ptr, ownership)
        {
        }

        protected RtlLanguageDirectionSupportActivity()
        {
            
        }

        protected override void AttachBaseContext(Context newBaseContext)
        {
            // Wrapping happens before the base call, so resources and layout direction follow the
            // app language instead of the phone language.
            base.AttachBaseContext(RtlLanguageSupportAndroidContextWrapper.WrapIfNeeded(newBaseContext));
        }
    }
}
