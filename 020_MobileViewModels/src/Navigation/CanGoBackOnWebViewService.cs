using Core.Container.Attributes;

namespace Mobile.ViewModels.Navigation
{
    [Export(typeof(ICanGoBackOnWebViewService))]
    public sealed class CanGoBackOnWebViewService : ICanGoBackOnWebViewService
    {
        /// <summary>
        /// A settable flag; nothing here changes it on its own.
        /// </summary>
        public bool CanGoBack { get; set; }
    }
}
