/*
 * Computes numerator divided by denominator times 100 from two nullable sources, recalculating
 * when either invalidates and disposing both together with itself.
 */
using System;
using Common.Domain.ValueSources;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.ValueSources.Profit
{
    public class PercentageValueSource : ValueSourcePerDependency<decimal?>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(PercentageValueSource));

        private readonly IValueSourcePerDependency<decimal?> _denominatorValueSource;

        private readonly IValueSourcePerDependency<decimal?> _numeratorValueSource;

        public PercentageValueSource(IValueSourcePerDependency<decimal?> numeratorValueSource,
            IValueSourcePerDependency<decimal?> denominatorValueSource) : base(ThreadKind.UI)
        {
            _numeratorValueSource = numeratorValueSource;
            _denominatorValueSource = denominatorValueSource;

            _numeratorValueSource.Invalidated += OnInnerValueSourceInvalidated;
            _denominatorValueSource.Invalidated += OnInnerValueSourceInvalidated;
        }

        private void OnInnerValueSourceInvalidated()
        {
            Invalidate();
        }

        protected override decimal? CalculateValue()
        {
            const int Hundred = 100;

            var denominatorValue = _denominatorValueSource.Value;

            // A zero denominator gives null instead of throwing. A null denominator passes this
            // check and the lifted arithmetic then yields null, as does a null numerator.
            if (denominatorValue == 0)
            {
                return null;
            }

            decimal? resultPercentValue;
            try
            {
                // Division happens before multiplying, so 25 / 200 * 100 = 12.5. A huge numerator
                // over a tiny denominator can exceed the decimal range in either step.
                resultPercentValue = _numeratorValueSource.Value / denominatorValue * Hundred;
            }
            catch (OverflowException)
            {
                // The operands are logged for diagnosis and the exception is rethrown, so callers
                // still see the overflow.
                _logger.Warn($"OverflowException additional data. Value of numeratorValueSource: {_numeratorValueSource.Value}; {nameof(denominatorValue)}: {denominatorValue};");
                throw;
            }

            return resultPercentValue;
        }

        /// <summary>
        /// Both handlers come off before either source is disposed.
        /// </summary>
        public override void Dispose()
        {
            _numeratorValueSource.Invalidated -= OnInnerValueSourceInvalidated;
            _denominatorValueSource.Invalidated -= OnInnerValueSourceInvalidated;

            _numeratorValueSource.Dispose();
            _denominatorValueSource.Dispose();

            base.Dispose();
        }
    }
}
