/*
 * A commission view model for a single position. It remembers the position's status and shows NA
 * for every commission string once the position is closed; otherwise it formats as the base class
 * does.
 */
using Common.Domain.Trade;
using Common.Domain.Trading.Positions;
using Common.Domain.ValueSources;
using Common.ViewModels.Formatting;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Common.ViewModels.Positions
{
    [Export(InstanceKind.PerDependency, typeof(IPositionCommissionsViewModel))]
    public class PositionCommissionsViewModel : CommissionsViewModel, IPositionCommissionsViewModel
    {
        private PositionStatus _positionStatus;

        public PositionCommissionsViewModel(int commissionMultiplier,
                                            IMoneyFormatter moneyFormatter,
                                            IDepositAssetDigitsEagerValueSource depositAssetDigitsEagerValueSource,
                                            ICommissionCalculatorFactory commissionCalculatorFactory) 
            : base(commissionMultiplier, moneyFormatter, depositAssetDigitsEagerValueSource, commissionCalculatorFactory)
        {
        }

        public void UpdateProperties(IPosition position)
        {
            // The status is stored before the base update because the base reformats through the
            // override below. A later digits change reuses this stored status.
            _positionStatus = position.Status;
            UpdateProperties(position.Commissions);
        }

        protected override string FormatMoney(decimal number)
        {
            // Example: with status Closed, all four strings become MobileStrings.NA whatever the
            // amounts are. During base construction this field still holds its default enum value.
            return _positionStatus != PositionStatus.Closed ? MoneyFormatter.FormatWithPrecision(number, Digits) : MobileStrings.NA;
        }
    }
}
