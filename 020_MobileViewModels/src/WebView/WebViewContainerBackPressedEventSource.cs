/*
 * Shared container instance that relays back presses: any holder can call Raise to fire
 * BackPressed for all current subscribers.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using System;

namespace Mobile.ViewModels.WebView
{
    [Export(InstanceKind.Single, typeof(IWebViewContainerBackPressedEventSource))]
    public sealed class WebViewContainerBackPressedEventSource : IWebViewContainerBackPressedEventSource
    {
        public event Action BackPressed;

        public void Raise()
        {
            BackPressed.Raise();
        }
    }
}
