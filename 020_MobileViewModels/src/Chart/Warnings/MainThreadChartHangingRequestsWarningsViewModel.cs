/*
 * Main-thread view model that reports whether trendbar requests for the chart's current symbol are
 * hanging, and offers a command that shows a warning dialog about it. HasHangingRequests is a
 * calculated field. It is refreshed when the provider's readiness changes, when the status of the
 * current symbol changes, and when the symbol wrapper is replaced. Choosing the positive dialog
 * button writes an error-level log entry. Dispose removes all three subscriptions and disposes the
 * command.
 */
namespace Mobile.ViewModels.Chart.Warnings
{
    using System.Threading.Tasks;
    using Common.ViewModels.Threading;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Application.Instrumentation.Log;
    using LocalizedStrings;
    using Base;
    using Common.Domain.Chart;
    using Mobile.ViewModels.Commands;
    using Mobile.ViewModels.Commands.Async;
    using Context;
    using Symbol;
    using Mobile.ViewModels.Services.Dialogs;





    /// <summary>
    /// PerDependency, so each chart context gets its own instance with its own subscriptions.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMainThreadChartHangingRequestsWarningsViewModel))]
    public sealed class MainThreadChartHangingRequestsWarningsViewModel
        : ViewModel, IMainThreadChartHangingRequestsWarningsViewModel
    {
        #region Fields

        /// <summary>
        /// A static logger shared by every instance of this class.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(
            nameof(MainThreadChartHangingRequestsWarningsViewModel));

        private readonly IChartSymbolWrapper _chartContextSymbolWrapper;
        private readonly IDialogService _dialogService;
        private readonly IHangingTrendbarRequestsInfoProvider _hangingTrendbarRequestsInfoProvider;

        private readonly ICalculatedField<bool> _hasHangingRequestsField;

        #endregion

        #region Constructors

        public MainThreadChartHangingRequestsWarningsViewModel(IChartContext chartContext,
            IDialogService dialogService, IHangingTrendbarRequestsInfoProvider hangingTrendbarRequestsInfoProvider)
        {
            _dialogService = dialogService;
            _hangingTrendbarRequestsInfoProvider = hangingTrendbarRequestsInfoProvider;
            _chartContextSymbolWrapper = chartContext.SymbolWrapper;

            ShowHangingRequestsDialogCommand = new AsyncMobileRelayCommand(ShowHangingRequestsDialog);
            // The field is tied to the HasHangingRequests name. Refresh calls
            // CalculateHasHangingRequests again rather than storing a pushed value.
            _hasHangingRequestsField = CalculatedFields.CreateCalculatedField<bool>(this, nameof(HasHangingRequests),
                CalculateHasHangingRequests);

            _hangingTrendbarRequestsInfoProvider.IsReadyChanged += OnHangingTrendBarRequestInfoProviderIsReadyChanged;
            _hangingTrendbarRequestsInfoProvider.StatusChanged += OnHangingRequestsStatusChanged;
            _chartContextSymbolWrapper.MainThreadReplaced += OnSymbolWrapperReplaced;
        }

        #endregion

        #region Properties

        public bool HasHangingRequests => _hasHangingRequestsField.Value;
        public IMobileCommand ShowHangingRequestsDialogCommand { get; }

        #endregion

        #region Methods

        private void OnSymbolWrapperReplaced()
        {
            _hasHangingRequestsField.Refresh();
        }

        private void OnHangingRequestsStatusChanged(long symbolId)
        {
            // Status changes for other symbols are ignored. With no symbol model, the nullable
            // comparison is false and nothing is refreshed.
            if (symbolId == _chartContextSymbolWrapper.MainThreadSymbolModel?.Id)
            {
                _hasHangingRequestsField.Refresh();
            }
        }

        private void OnHangingTrendBarRequestInfoProviderIsReadyChanged()
        {
            _hasHangingRequestsField.Refresh();
        }

        private bool CalculateHasHangingRequests()
        {
            // An unready provider reads as "no hanging requests", so the warning cannot show
            // before data is available.
            if (!_hangingTrendbarRequestsInfoProvider.IsReady)
            {
                return false;
            }

            var currentSymbolId = _chartContextSymbolWrapper.MainThreadSymbolModel?.Id;

            // This is false when there is no current symbol. Otherwise the provider decides for
            // that symbol's Id.
            return currentSymbolId != null && _hangingTrendbarRequestsInfoProvider.HasHangingRequests(currentSymbolId.Value);
        }

        private async Task ShowHangingRequestsDialog()
        {
            var result = await _dialogService.ShowDialogAsync(
                MobileStrings.MainThreadChartHangingRequestsWarning_Title,
                MobileStrings.MainThreadChartHangingRequestsWarning_FailedToLoadTrendbarsPleaseCheckYourInternetConnection,
                MobileStrings.MainThreadChartHangingRequestsWarning_SendTroubleshootingInfo,
                MobileStrings.OK);
            // A failed dialog result or any other button does nothing.
            if (result.IsSuccess && result.Value == DialogButton.Positive)
            {
                // Writes a fixed error-level message to the class logger.
                _logger.Error("Troubleshooting information");
            }
        }

        #endregion

         /// <inheritdoc />
        public void Dispose()
        {
            _hangingTrendbarRequestsInfoProvider.IsReadyChanged -= OnHangingTrendBarRequestInfoProviderIsReadyChanged;
            _hangingTrendbarRequestsInfoProvider.StatusChanged -= OnHangingRequestsStatusChanged;
            _chartContextSymbolWrapper.MainThreadReplaced -= OnSymbolWrapperReplaced;
            // The command is owned here, so it is disposed with the view model.
            ShowHangingRequestsDialogCommand.Dispose();
        }
    }
}
