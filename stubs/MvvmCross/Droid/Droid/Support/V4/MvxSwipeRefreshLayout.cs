// Part of the small stand-in for MvvmCross written for this project (see stubs/MvvmCross/README.md).
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace MvvmCross.Droid.Support.V4
{
    /// <summary>
    /// A swipe-to-refresh layout whose pull executes RefreshCommand (when it can execute).
    /// </summary>
    [Register("mvvmcross.droid.support.v4.MvxSwipeRefreshLayout")]
    public class MvxSwipeRefreshLayout : AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout
    {
        public MvxSwipeRefreshLayout(Context context)
            : this(context, null)
        {
        }

        public MvxSwipeRefreshLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Refresh += OnRefresh;
        }

        protected MvxSwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public ICommand RefreshCommand { get; set; }

        private void OnRefresh(object sender, EventArgs e)
        {
            var command = RefreshCommand;
            if (command != null && command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
