/*
 * Single shared event source: code elsewhere calls RaiseEvent when a view is shown, and the
 * notification goes out to every ViewShown subscriber.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IUIThreadViewShownEventSource))]
    public class UIThreadViewShownEventSource : IUIThreadViewShownEventSource
    {
        public event Action ViewShown;
        
        public void RaiseEvent()
        {
            ViewShown.Raise();
        }
    }
}
