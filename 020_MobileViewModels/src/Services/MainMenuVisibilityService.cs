/*
 * Holds one shared flag saying whether the main menu is open.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Services
{
    [Export(InstanceKind.Single, typeof(IMainMenuVisibilityService))]
    public class MainMenuVisibilityService : IMainMenuVisibilityService
    {
        private bool _isOpened;

        public event System.Action IsOpenedChanged;

        public bool IsOpened
        {
            get => _isOpened;
            set
            {
                // Assigning the current value again returns here, so IsOpenedChanged fires only on
                // a real change.
                if (_isOpened == value)
                    return;

                _isOpened = value;
                IsOpenedChanged.Raise();
            }
        }
    }
}
