/*
 * Hides the soft keyboard for whichever view currently has focus in the main activity, obtained
 * from IUIThreadMainActivityProvider.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class HideKeyboardUIThreadService : IHideKeyboardUIThreadService
    {
        private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;

        public HideKeyboardUIThreadService(IUIThreadMainActivityProvider uiThreadMainActivityProvider)
        {
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
        }

        #region Implementation of IHideKeyboardUIThreadService

        public void HideKeyboard()
        {
            var mainActivity = _uiThreadMainActivityProvider.MainActivity;
            // With no main activity available, the call does nothing.
            if (mainActivity == null)
            {
                return;
            }

            mainActivity.CurrentFocus.HideKeyboard();
        }

        #endregion
    }
}
