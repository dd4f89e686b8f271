/*
 * Turns a nullable percent value into text, recalculating whenever the inner source invalidates
 * and disposing that source together with itself.
 */
using Common.Domain.ValueSources;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.ValueSources.Profit
{
    public class FormatAsPercentsValueSource : ValueSourcePerDependency<string>
    {
        private readonly IValueSourcePerDependency<decimal?> _percentsValueSource;

        public FormatAsPercentsValueSource(IValueSourcePerDependency<decimal?> percentsValueSource)
            : base(ThreadKind.UI)
        {
            _percentsValueSource = percentsValueSource;

            _percentsValueSource.Invalidated += OnInnerValueSourceInvalidated;
        }

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override string CalculateValue()
        {
            var percents = _percentsValueSource.Value;

            // Shows up to two decimals with trailing zeros dropped, so 12.5 gives "12.5%" and 3
            // gives "3%"; null stays null rather than becoming a placeholder.
            return percents != null ? $"{percents:0.##}%" : null;
        }

        public override void Dispose()
        {
            _percentsValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _percentsValueSource.Dispose();

            base.Dispose();
        }
    }
}
