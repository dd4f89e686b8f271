using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.AppCompat.Widget;

namespace Mobile.Droid.miriNex.Views.Controls
{
    /// <summary>
    ///     The image view with enability support.
    /// </summary>
    [Register("mobile.droid.cTrader.views.controls.ImageViewWithAlphaEnability")]
    public class ImageViewWithAlphaEnability : AppCompatImageView
    {
        /// <summary>
        /// Gets or sets whether the image view is enabled.
        /// </summary>
        public override bool Enabled
        {
            get => base.Enabled;
            set
            {
                // The alpha changes only on a real transition. The first alpha set therefore waits
                // until Enabled actually changes, since the image starts at whatever alpha it was
                // given.
                if (Enabled != value )
                {
                    ImageAlpha = value ? EnabledAlpha : DisabledAlpha;
                }
                
                base.Enabled = value;
            }
        }

        /// <summary>
        /// The enabled image alpha value.
        /// </summary>
        private const int EnabledAlpha = 255;

        /// <summary>
        /// The disabled image alpha value.
        /// </summary>
        private const int DisabledAlpha = 63;

        /// <summary>
        /// The Java reference constructor is used by Xamarin.Android to wrap an existing native
        /// instance.
        /// </summary>
        protected ImageViewWithAlphaEnability(nint javaReference, JniHandleOwnership transfer) : base(
            javaReference, transfer)
        {
        }

        public ImageViewWithAlphaEnability(Context context) : base(context)
        {
        }

        public ImageViewWithAlphaEnability(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImageViewWithAlphaEnability(Context context, IAttributeSet attrs, int defStyleAttr) : base(context,
            attrs, defStyleAttr)
        {
        }
    }
}
