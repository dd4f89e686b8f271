/*
 * Builds the quick-pick size items for a symbol from a strategy. It takes the strategy's candidate
 * items and constraints, keeps only the items whose display value passes a validator built from
 * those constraints, and makes sure the list ends at the maximum size. When nothing passes, the
 * result is a single item at the minimum size.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Common.Domain.Symbols;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Controls.SizeControl.PredefinedSizes
{
    [Export(InstanceKind.PerDependency, typeof(IPredefinedSizesFactory))]
    public class PredefinedSizesFactory : IPredefinedSizesFactory
    {
        private readonly IPredefinedSizeFactoryStrategy _predefinedSizeFactoryStrategy;
        private readonly IFactory<ISizeConstraints, ISizeValidator> _sizeValidatorFactory;

        public PredefinedSizesFactory(IPredefinedSizeFactoryStrategy predefinedSizeFactoryStrategy, IFactory<ISizeConstraints, ISizeValidator> sizeValidatorFactory)
        {
            _predefinedSizeFactoryStrategy = predefinedSizeFactoryStrategy;
            _sizeValidatorFactory = sizeValidatorFactory;
        }

        public IEnumerable<SizeControlItem> Create(ISymbol symbolModel)
        {
            var items = _predefinedSizeFactoryStrategy.GetItems(symbolModel);
            var constraints = _predefinedSizeFactoryStrategy.GetConstraints(symbolModel);
            var validator = _sizeValidatorFactory.Create(constraints);

            // ToList runs the filter once, so each strategy item is created and validated a single
            // time, and the list can be appended to below.
            var predefinedSizes = items.Where(value => validator.IsValid(value.DisplayValue)).ToList();

            if (predefinedSizes.IsEmpty())
            {
                return new[] { _predefinedSizeFactoryStrategy.Create(constraints.Min, symbolModel) };
            }

            var max = constraints.Max;

            // Only the last kept item is compared. If the validator keeps 1, 2 and 5 and Max is 8,
            // an item of 8 is added, giving 1, 2, 5, 8. If the last value already equals Max,
            // nothing is added.
            if (predefinedSizes.Last().DisplayValue < max)
            {
                predefinedSizes.Add(_predefinedSizeFactoryStrategy.Create(max, symbolModel));
            }

            return predefinedSizes;
        }

        public bool IsCalculationOfItemAvailabilityRequired()
        {
            return _predefinedSizeFactoryStrategy.IsCalculationOfItemAvailabilityRequired();
        }
    }
}
