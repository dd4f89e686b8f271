/*
 * Finds a view by id inside the root view of the adapter's prospective top fragment. It returns
 * null when that top is not a Fragment or has no view yet.
 */
using AndroidX.Fragment.App;
using Android.Views;
using Mobile.Droid.Infrastructure.Navigation;

namespace Mobile.Droid.miriNex.Views.Tutorial.Utilities
{
    public static class FragmentManagerAdapterExtensions
    {
        public static T FindViewById<T>(this IFragmentManagerAdapter fragmentManagerAdapter, int viewId) 
            where T : View
        {
            var prospectiveTop = fragmentManagerAdapter.ProspectiveTop as Fragment;
            var view = prospectiveTop?.View;
            return view?.FindViewById<T>(viewId);
        }
    }
}
