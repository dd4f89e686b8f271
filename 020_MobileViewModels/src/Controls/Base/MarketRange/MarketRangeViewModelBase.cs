/*
 * Holds two bases for a slippage-in-pips market range input: a view model with a value and an
 * enabled flag, and a validator for that value. The view model starts from a memento and writes
 * every change back to it, so the memento keeps the last entered state. Validation runs when the
 * exact property changes. The validator returns null for a valid value, or a localized message
 * from the first failing check: negative input, a range larger than the price in pips, too many
 * points, then the point size rule.
 */
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Persistence;
using Mobile.ViewModels.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using System;

namespace Mobile.ViewModels.Controls.Base.MarketRange
{
    public abstract class MarketRangeViewModelBase : ViewModelWithValidation, IMarketRangeViewModel
    {
        private readonly IMobileThreadSafeField<bool> _isEnabled;
        private readonly MarketRangeViewModelMemento _memento;
        private readonly IMobileThreadSafeField<decimal> _slippageInPips;

        protected MarketRangeViewModelBase(MarketRangeViewModelMemento memento, IAbstractValidator validator)
            : base(validator, ValidationMode.OnExactPropertyChanged)
        {
            _memento = memento;
            // The change callbacks copy each new value into the memento, keeping it in step with
            // what the user entered.
            _slippageInPips = MobileThreadSafeFields.CreateMutable(this, _memento.SlippageInPipsDecimal, OnSlippageChanged);
            _isEnabled = MobileThreadSafeFields.CreateMutable(this, _memento.IsEnabled, OnIsEnabledChanged);
        }

        public decimal Value
        {
            get => _slippageInPips.Get();
            set => _slippageInPips.Set(value);
        }

        public bool IsEnabled
        {
            get => _isEnabled.Get();
            set => _isEnabled.Set(value);
        }

        public IThreadSafeValueSourceViewModel<Common.Domain.DigitsInfo> DigitsInfoViewModel { get; protected set; }

        public abstract decimal MaxValue { get; }

        public abstract decimal MinValue { get; }

        private void OnIsEnabledChanged(bool latestValue)
        {
            _memento.IsEnabled = latestValue;
        }

        private void OnSlippageChanged(decimal latestValue)
        {
            _memento.SlippageInPipsDecimal = latestValue;
        }

        public override void Dispose()
        {
            _slippageInPips.Dispose();
            _isEnabled.Dispose();
            base.Dispose();
        }
    }

    public abstract class SlippageInPipsValidatorBase<T> : MobileValidatorBase<T>
    {
        private readonly IPointSizeValidator _pointSizeValidator;

        protected SlippageInPipsValidatorBase(IPointSizeValidator pointSizeValidator)
        {
            _pointSizeValidator = pointSizeValidator;
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure.
        /// </summary>
        protected string SlippageInPipsIsValid(decimal rangeInPips, decimal? price, Common.Domain.DigitsInfo digitsInfo)
        {
            var rangeInPipsValue = rangeInPips;

            if (rangeInPipsValue < 0)
            {
                // Zero is allowed; only negative ranges fail here.
                return string.Format(LocalizedStrings.MobileStrings.RangeValidationMessage_PleaseInputValueGreaterThanOrEqualTo_0, 0);
            }

            // With no price there is no upper bound to compare against, so the remaining checks,
            // including the point size check, are skipped and the value counts as valid.
            if (!price.HasValue)
            {
                return null;
            }

            // For example, a price of 1.2345 with PipPosition 4 gives 12345 pips; a range of 20000
            // then fails, and the "####" format shows the limit as 12345.
            var priceInPips = price.Value * (decimal)Math.Pow(10d, digitsInfo.PipPosition);
            var maxPriceInPipsString = priceInPips.ToString("####");
            if (priceInPips < rangeInPipsValue)
            {
                return string.Format(LocalizedStrings.MobileStrings.RangeValidationMessage_PleaseInputValueLessThanOrEqualTo_0, maxPriceInPipsString);
            }

            // The range is converted to points, and then compared against int.MaxValue.
            var rangeInPoints = Common.Domain.Extensions.OrderSlippageExtensions.ToMarketRangePoints(rangeInPipsValue, digitsInfo);
            var maxPoints = int.MaxValue;
            // For the message, the int.MaxValue limit is turned back into pips by dividing by 10
            // to the power of PointDigits.
            var maxPointsInPips = maxPoints / (decimal)Math.Pow(10d, digitsInfo.PointDigits);
            var maxPointsInPipsString = maxPointsInPips.ToString("####");
            if (maxPoints < rangeInPoints)
            {
                return string.Format(LocalizedStrings.MobileStrings.RangeValidationMessage_PleaseInputValueLessThan_0, maxPointsInPipsString);
            }

            // The point size validator runs last, only once the sign, price and overflow checks
            // have passed.
            if (_pointSizeValidator.HasError(rangeInPipsValue))
                return _pointSizeValidator.ErrorMessage;

            return null;
        }
    }
}
