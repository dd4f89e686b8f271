/*
 * Turns one bonus transaction into a read-only list row with a signed, formatted amount and a date
 * shown in the user's time offset. Only the date source has a lifetime, so it is the one thing
 * Dispose releases.
 */
using System;
using Common.Domain;
using Common.Domain.Bonuses;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Bonuses
{
    public class BonusViewModel : ViewModel, IBonusViewModel
    {
        #region Constructors

        public BonusViewModel(IMoneyFormatter moneyFormatter,
            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
            IBonusTransaction bonus, IUserOffsetTimeValueSourceFactory userOffsetTimeValueSourceFactory)
        {
            Model = bonus;
            // The date source is created for this row and owned by it until Dispose.
            Date = userOffsetTimeValueSourceFactory.CreateViewModel(bonus.DateTime);

            Type = bonus.BonusType;

            // Withdrawals are shown as negative, so a withdrawal with value 50 is formatted as
            // -50. The digit count is read once, here, so a later change in deposit-asset digits
            // does not update the row.
            AmountText = moneyFormatter.FormatWithPrecision(
                bonus.Value*((Type == BonusType.Withdrawal) ? -1 : 1), depositAssetDigitsEagerValueSource.Value);

            ExternalNote = bonus.Note;
        }

        #endregion

        #region IBonusViewModel Members

        public IThreadSafeValueSourceViewModel<DateTime?> Date { get; }

        public BonusType Type { get; }

        public string AmountText { get; }

        public IDomainObjectWithId Model { get; }

        public string ExternalNote { get; }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            Date.Dispose();
        }

        #endregion
    }
}
