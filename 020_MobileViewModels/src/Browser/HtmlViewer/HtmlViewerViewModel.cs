/*
 * Page view model that copies a title and an HTML string from its navigation parameters during
 * asynchronous initialization and then announces every property as changed so bound views refresh.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.WebView;

namespace Mobile.ViewModels.Browser.HtmlViewer
{
    /// <summary>
    /// Shows a title and raw HTML passed in as navigation parameters; one instance per
    /// dependency.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(HtmlViewerViewModel))]
    public class HtmlViewerViewModel : PageViewModel<HtmlViewerViewModelParameters>
    {
        #region Fields

        private string _title;

        #endregion

        #region Constructors

        public HtmlViewerViewModel(IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory) : base(mainThreadDispatcher, privateCancellationTokenFactory)
        {
        }

        #endregion

        #region Implementation of PageViewModel

        public override string AnalyticScreenId { get; } = "Browser";

        #endregion

        #region Implementation of HtmlViewerViewModelBase

        public string Html { get; private set; }

        public override string Title => _title;

        #endregion

        #region Overrides of PageViewModel

        protected override async Task InitializeAsync(HtmlViewerViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);
            // If the token was canceled while the base initialization ran, nothing is copied and
            // no notification goes out, so Title and Html stay null.
            if (cancellationToken.IsCanceled)
            {
                return;
            }

            _title = parameters.Title;
            Html = parameters.Html;

            // Title has no setter and Html's private setter raises nothing, so this single call is
            // what lets bindings see both new values.
            RaiseAllPropertiesChanged();
        }

        #endregion
    }
}
