/*
 * Formats a nullable money amount with a currency name fixed at construction through
 * IMoneyFormatter. It recalculates on every invalidation of the amount source and disposes that
 * source together with itself. Unlike the deposit asset variant, the currency is never rechecked.
 */
using Common.Domain.ValueSources;
using Common.ViewModels.Extensions;
using Common.ViewModels.Formatting;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.ValueSources.Profit
{
    public sealed class MoneyFormattingValueSource : ValueSourcePerDependency<string>
    {
        private readonly IValueSourcePerDependency<decimal?> _moneyValueSource;

        private readonly IMoneyFormatter _moneyFormatter;

        private readonly string _currency;

        public MoneyFormattingValueSource(IValueSourcePerDependency<decimal?> moneyValueSource,
            IMoneyFormatter moneyFormatter, string currency) : base(ThreadKind.UI)
        {
            _moneyValueSource = moneyValueSource;
            _moneyFormatter = moneyFormatter;
            _currency = currency;

            _moneyValueSource.Invalidated += OnMoneyValueSourceInvalidated;
        }

        private void OnMoneyValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            // The nullable value is passed as is; the ToMoneyFormatWithPrefix extension decides
            // how a missing amount is shown.
            return _moneyValueSource.Value.ToMoneyFormatWithPrefix(_moneyFormatter, _currency);
        }

        public override void Dispose()
        {
            _moneyValueSource.Invalidated -= OnMoneyValueSourceInvalidated;
            _moneyValueSource.Dispose();

            base.Dispose();
        }
    }
}
