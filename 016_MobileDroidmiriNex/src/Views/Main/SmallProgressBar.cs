/*
 * Frame layout that inflates one of two progress bar layouts into itself when it is created. The
 * choice depends on whether the build configuration reports the Elronex broker.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

using Common.Domain.Application.Configuration.Elronex;

using Mobile.Droid.miriNex.Extensions;

using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Main
{
    [Register("ctrader.SmallProgressBar")]
    public class SmallProgressBar : FrameLayout
    {
        /// <summary>
        /// Read once per process when the type is initialized, so the layout choice cannot change
        /// while the app runs.
        /// </summary>
        private static readonly bool _isElronexBuild = ((IElronexBuildConfiguration)MobileBuildConfiguration.Instance).IsElronexBroker;

        public static int LayoutId { get; } = _isElronexBuild
                                                  ? Resource.Layout.X_SmallProgressBar_Elronex
                                                  : Resource.Layout.X_SmallProgressBar;

        public SmallProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // attachToRoot is true, so the inflated views become children of this frame.
            Android.Views.LayoutInflater.From(context).Inflate(LayoutId, this, true);
        }
    }
}
