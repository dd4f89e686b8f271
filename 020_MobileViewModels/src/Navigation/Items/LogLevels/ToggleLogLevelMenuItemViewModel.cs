/*
 * Menu item that switches the minimum log level between Info and Trace and keeps the
 * verbose-logging flag in step with it. The title names the level a tap would switch to. It is
 * refreshed after a toggle, on culture change, and whenever the log level service reports its
 * level invalidated. The item is always visible; Dispose removes the log level subscription,
 * disposes the command and calls base.Dispose.
 */
using System;
using Core.Container.Attributes;
using Common.Infrastructure.Instrumentation.Log;
using Common.Domain.Persistence;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation;

namespace Mobile.ViewModels.Navigation.Items.LogLevels
{
    [Export(InstanceKind.PerDependency, typeof(IToggleLogLevelMenuItemViewModel))]
    public class ToggleLogLevelMenuItemViewModel : MenuItemViewModelBase, IToggleLogLevelMenuItemViewModel
    {
        private readonly IMinimumLogLevelService _minimumLogLevelService;
        private readonly ICalculatedField<string> _title;

        private readonly IVerboseLoggingService _verboseLoggingService;


        public ToggleLogLevelMenuItemViewModel(IMinimumLogLevelService minimumLogLevelService,
            IVerboseLoggingService verboseLoggingService,
            ICurrentCultureService currentCultureService)
            : base (currentCultureService)
        {
            ThreadAssert.IsMain();

            _minimumLogLevelService = minimumLogLevelService;
            _verboseLoggingService = verboseLoggingService;

            _minimumLogLevelService.MinimumLogLevelInvalidated += MinimumLogLevelServiceOnMinimumLogLevelInvalidated;

            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), CalculateTitle);

            Command = new MobileRelayCommand(ToggleLogLevel);
        }


        #region Overrides

        public override bool IsVisible => true;


        public override event Action IsVisibleChanged;


        public override string Title => _title.Value;
        #endregion


        #region Override methods

        /// <summary>
        /// Any level below Info becomes Info; Info or anything above becomes Trace. Full logging is
        /// on exactly when the new level is Trace, e.g. Info goes to Trace and sets
        /// IsFullLogEnabled to true.
        /// </summary>
        private void ToggleLogLevel()
        {
            var newLogLevel = _minimumLogLevelService.MinimumLogLevel < LogLevelEnum.Info ? LogLevelEnum.Info : LogLevelEnum.Trace;
            _minimumLogLevelService.SetMinimumLogLevel(newLogLevel);
            _verboseLoggingService.IsFullLogEnabled = newLogLevel == LogLevelEnum.Trace;

            // Refreshed directly so the title reflects the new level without relying on the
            // service's invalidation event.
            _title.Refresh();
        }


        protected override void OnCurrentCultureChanged()
        {
            _title.Refresh();
        }


        private void MinimumLogLevelServiceOnMinimumLogLevelInvalidated()
        {
            _title.Refresh();
        }


        private string CalculateTitle()
        {
            // Uses the same Info threshold as ToggleLogLevel, so the text always names the level
            // the next tap will set; these strings are fixed, not localized.
            var title = _minimumLogLevelService.MinimumLogLevel >= LogLevelEnum.Info ? "Set Log Level to Trace" : "Set Log Level to Info";
            return title;
        }


        public override void Dispose()
        {
            _minimumLogLevelService.MinimumLogLevelInvalidated -= MinimumLogLevelServiceOnMinimumLogLevelInvalidated;
            Command?.Dispose();

            base.Dispose();
        }
        #endregion
    }
}
