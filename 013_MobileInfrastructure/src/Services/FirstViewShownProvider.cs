/*
 * Turns the first ViewShown event into a latched IsShown flag. The handler attached in the
 * constructor sets the flag, raises IsShownChanged once and detaches itself, so later views have
 * no effect and the flag is never reset.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Navigation;
using System;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IFirstViewShownProvider))]
    public class FirstViewShownProvider : IFirstViewShownProvider
    {
        private readonly IUIThreadViewShownEventSource _viewShownEventSource;
        
        public FirstViewShownProvider(IUIThreadViewShownEventSource viewShownEventSource)
        {
            _viewShownEventSource = viewShownEventSource;
            _viewShownEventSource.ViewShown += OnViewShown;
        }

        public event Action IsShownChanged;

        public bool IsShown { get; private set; }

        private void OnViewShown()
        {
            IsShown = true;
            IsShownChanged.Raise();

            _viewShownEventSource.ViewShown -= OnViewShown;
        }
        
        public void Dispose()
        {
            // Detaches the handler when disposal happens before any view was shown.
            _viewShownEventSource.ViewShown -= OnViewShown;
        }
    }
}
