/*
 * Single shared instance holding a settable flag that tells whether a web view can go back.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(ICanGoBackOnWebViewService))]
    public sealed class CanGoBackOnWebViewService : ICanGoBackOnWebViewService
    {
        public bool CanGoBack { get; set; }
    }
}
