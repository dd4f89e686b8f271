/*
 * Base details view model for a protection, exposing its title, pips distance with title,
 * formatted profit and a command that removes the protection after confirmation. Display values
 * are calculated fields: protection updates refresh title, price, pips text and the command's
 * availability, while invalidation of the price source refreshes only the pips text. Derived
 * classes supply the confirmation message. Dispose detaches both handlers and disposes the profit
 * view model and the command.
 */
using System;
using Common.Domain.Trade;
using Common.Domain.Trade.Calculations;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Chart.Trades.Positions.Protection.Details;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.Domain.Protection;

namespace Mobile.ViewModels.Chart.Trades
{
    public abstract class ProtectionDetailsViewModel : ViewModel, IProtectionDetailsViewModel
    {
        private readonly IDialogService _dialogService;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPipsFormatService _pipsFormatService;
        private readonly ICalculatedField<string> _pipsWithTitle;
        private readonly IProtection _protection;
        private readonly ICalculatedField<decimal?> _protectionPriceField;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly ICalculatedField<string> _titleField;
        
        /// <summary>
        /// Set while the confirmation dialog is open so repeated executions don't stack further
        /// dialogs.
        /// </summary>
        private bool _removeProtectionCommandStarted;
        
        protected ProtectionDetailsViewModel(
            IProtection protection, 
            IProtectionProfitFormattedWithPrefixValueSourceFactory formattedProtectionProfitValueSourceFactory,
            IDialogService dialogService, 
            IProtectionPriceValueSource protectionPriceValueSource,
            IPipsCalculationService pipsCalculationService,
            IPipsFormatService pipsFormatService)
        {
            _protection = protection;

            _protection.Updated += OnProtectionUpdated;
            
            _dialogService = dialogService;
            _protectionPriceValueSource = protectionPriceValueSource;
            _protectionPriceValueSource.Invalidated += ProtectionPriceValueSourceOnInvalidated;
            _pipsCalculationService = pipsCalculationService;
            _pipsFormatService = pipsFormatService;
            _titleField = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => _protection.Title);
            // Reads the constructor's value source, the same instance stored in
            // _protectionPriceValueSource and used by FormatPipsWithTitle.
            _protectionPriceField = CalculatedFields.CreateCalculatedField(this, nameof(ProtectionPrice), () => (decimal?) protectionPriceValueSource.Value);
            _pipsWithTitle = CalculatedFields.CreateCalculatedField(this, nameof(PipsWithTitle), FormatPipsWithTitle);
            
            FormattedProfitViewModel = formattedProtectionProfitValueSourceFactory.Create(_protection, protectionPriceValueSource).ToThreadSafeViewModel();
            // Executable only while the protection reports itself removable; OnProtectionUpdated
            // raises CanExecuteChanged so the UI rechecks this.
            RemoveProtectionCommand = new MobileRelayCommand(RemoveProtection, CanRemoveProtection, true);
        }

        private decimal? ProtectionPrice => _protectionPriceField.Value;

        public string Title => _titleField.Value;
        public string PipsWithTitle => _pipsWithTitle.Value;
        public IThreadSafeValueSourceViewModel<string> FormattedProfitViewModel { get; }
        public IMobileCommand RemoveProtectionCommand { get; }

        protected abstract string GetRemoveProtectionConfirmationMessage();
        
        private bool CanRemoveProtection()
        {
            return _protection.IsRemovable;
        }

        private void ProtectionPriceValueSourceOnInvalidated()
        {
            _pipsWithTitle.Refresh();
        }

        /// <summary>
        /// Returns at once while a confirmation is pending. The protection is removed only when the
        /// dialog succeeds with the positive button; cancel or any other outcome leaves it. The
        /// flag is cleared in finally, so an exception from the dialog or the removal still lets
        /// the command run again.
        /// </summary>
        private async void RemoveProtection()
        {
            if (_removeProtectionCommandStarted)
            {
                return;
            }
            
            _removeProtectionCommandStarted = true;

            try
            {
                var result = await _dialogService.ShowDialogAsync(MobileStrings.Protection_RemoveProtectionConfirmationTitle, GetRemoveProtectionConfirmationMessage(), MobileStrings.Yes, MobileStrings.Cancel);

                if (result.SucceededWith(DialogButton.Positive))
                {
                    _protection.RemoveProtection();
                }
            }
            finally
            {
                _removeProtectionCommandStarted = false;
            }
        }

        /// <summary>
        /// Refreshes every protection-dependent field, since an update can change the title, the
        /// entry price the pips text uses, and whether removal is allowed.
        /// </summary>
        private void OnProtectionUpdated()
        {
            _titleField.Refresh();
            _protectionPriceField.Refresh();
            _pipsWithTitle.Refresh();
            RemoveProtectionCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// No protection price gives null text. Otherwise the distance from the protection's entry
        /// price to the protection price, in the symbol's pip size, is formatted with the symbol's
        /// digits info.
        /// </summary>
        private string FormatPipsWithTitle()
        {
            var protectionPrice = _protectionPriceValueSource.Value;
            if (!protectionPrice.HasValue)
            {
                return null;
            }
            var pipsCount = _pipsCalculationService.CalculateDistanceInPipsForProtection(_protection.EntryPrice, (decimal)protectionPrice.Value, _protection.Symbol.DigitsInfo.PipSize);
            return _pipsFormatService.FormatPipsWithTitle(_protection.Symbol.DigitsInfo, pipsCount);
        }

        public void Dispose()
        {
            _protection.Updated -= OnProtectionUpdated;
            _protectionPriceValueSource.Invalidated -= ProtectionPriceValueSourceOnInvalidated;
            FormattedProfitViewModel.Dispose();
            RemoveProtectionCommand.Dispose();
        }
    }
}
