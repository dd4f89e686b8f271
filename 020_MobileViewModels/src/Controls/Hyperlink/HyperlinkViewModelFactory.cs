/*
 * Builds hyperlink view models that all share the browser service injected into this factory.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Services.Browser;

namespace Mobile.ViewModels.Controls.Hyperlink
{
    [Export(InstanceKind.PerDependency, typeof(IHyperlinkViewModelFactory))]
    public class HyperlinkViewModelFactory : IHyperlinkViewModelFactory
    {
        private readonly IBrowserService _browserService;

        public HyperlinkViewModelFactory(IBrowserService browserService)
        {
            _browserService = browserService;
        }

        /// <summary>
        /// Each call returns a new view model, and the title and URL are passed through as given.
        /// </summary>
        public IHyperlinkViewModel Create(string title, string url)
        {
            return new HyperlinkViewModel(title, url, _browserService);
        }
    }
}
