/*
 * Finds the fragment currently shown in the main activity's screen container. It reads the
 * activity through the UI-thread provider and returns the fragment as IFragmentWithDataContext, or
 * null when no activity is set.
 */
using AndroidX.Fragment.App;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.miriNex.MvxConfiguration
{
    public class TopFragmentUIThreadService : ITopFragmentUIThreadService
    {
        private readonly IUIThreadMainActivityProvider _mainActivityUIThreadService;

        public TopFragmentUIThreadService(IUIThreadMainActivityProvider mainActivityUIThreadService)
        {
            _mainActivityUIThreadService = mainActivityUIThreadService;
        }

        public IFragmentWithDataContext TopFragment
        {
            get
            {
                // This must run on the UI thread, the same requirement the provider's UI-thread
                // MainActivity getter asserts.
                ThreadAssert.IsUI();
                var activity = (FragmentActivity)_mainActivityUIThreadService.MainActivity;
                // Null here means either no activity is registered or the weakly held activity has
                // been collected.
                if (activity == null)
                {
                    return null;
                }

                // Looks up the fragment in the screen frame; the result is cast to
                // IFragmentWithDataContext.
                return activity.SupportFragmentManager.FindFragmentById(Resource.Id.screen).CastTo<IFragmentWithDataContext>();
            }
        }
    }
}
