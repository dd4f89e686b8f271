using System;
using Common.Domain.ChartFrames;
using Common.ViewModels.Threading;
using Common.ViewModels.Timeframes;
using Mobile.AlgoModel.Chart;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Validation;

namespace Mobile.Droid.ViewModels.Chart
{
    /// <summary>
    /// Represents one row in the favorite chart frame periods dialog. IsSelected is a calculated
    /// field comparing the shared period context with this row's period. It is refreshed whenever
    /// the context raises UpdatedInMainThread. Clicking the row writes its period into the context
    /// and closes the dialog through the shared close screen service. Dispose releases the command
    /// and unsubscribes from the context.
    /// </summary>
    public class ShowFavoriteChartFramePeriodDialogFragmentItemViewModel : ViewModel,
        IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel
    {
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly ICloseScreenService _closeScreenService;
        private readonly ICalculatedField<bool> _isSelectedField;

        public ShowFavoriteChartFramePeriodDialogFragmentItemViewModel(ChartFramePeriod chartFramePeriod,
            IChartFramePeriodContext chartFramePeriodContext, IMobileRelayCommandFactory mobileRelayCommandFactory,
            ICloseScreenService closeScreenService)
        {
            _chartFramePeriodContext = chartFramePeriodContext;
            _closeScreenService = closeScreenService;
            ChartFramePeriod = chartFramePeriod;
            ClickCommand = mobileRelayCommandFactory.Create(OnClickCommandExecute);
            // The comparison runs again only when Refresh is called, so the row's highlight
            // depends on the context's update event.
            _isSelectedField = CalculatedFields.CreateCalculatedField(this, nameof(IsSelected),
                () => _chartFramePeriodContext.ChartFramePeriod == ChartFramePeriod);
            // The subscription ties this row to the shared context until Dispose removes it.
            _chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodContextUpdated;
        }

        public ChartFramePeriod ChartFramePeriod { get; }

        public bool IsSelected => _isSelectedField.Value;

        public IMobileCommand ClickCommand { get; }

        public string Title
        {
            get
            {
                // The label is the type prefix, a colon, then the period's name from the
                // dictionary. A TimeFrame period becomes the localized standard label followed by
                // its name, while an unlisted frame type throws.
                return (ChartFramePeriod.FramePeriodType switch
                       {
                           ChartFramePeriodType.TimeFrame => MobileStrings.StandardAsPluralAdjective,
                           ChartFramePeriodType.TickFrame => "Tick",
                           ChartFramePeriodType.RenkoFrame => "Renko",
                           ChartFramePeriodType.RangeFrame => "Range",
                           _ => throw new ArgumentOutOfRangeException()
                       }) +
                       ": " + TimeFramesWithNames.Dictionary[ChartFramePeriod];
            }
        }

        private void OnChartFramePeriodContextUpdated()
        {
            _isSelectedField.Refresh();
        }

        private void OnClickCommandExecute()
        {
            // The new period is set before closing, so the context already holds the choice when
            // the dialog goes away.
            _chartFramePeriodContext.ChartFramePeriod = ChartFramePeriod;
            _closeScreenService.Close();
        }

        public void Dispose()
        {
            ClickCommand.Dispose();
            // Removing the handler stops the shared context from keeping a closed row alive or
            // refreshing it.
            _chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodContextUpdated;
        }
    }
}
