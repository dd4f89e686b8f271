/*
 * Maps each drawing type to its interaction strategy. The map is built once from the aggregated
 * strategy list, so each lookup is a single dictionary read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings {
    [Export(InstanceKind.Single, typeof(IRenderingModelInteractionStrategyProvider))]
    public class RenderingModelInteractionStrategyProvider: IRenderingModelInteractionStrategyProvider {
        private readonly Dictionary<UIThreadDrawingType, IRenderingModelInteractionStrategy>
            _strategyByDrawingType;

        public RenderingModelInteractionStrategyProvider(IAllRenderingModelInteractionStrategiesProvider
                                                             allStrategiesProvider) {
            // ToDictionary throws ArgumentException if two strategies report the same DrawingType,
            // so a duplicate fails when the container builds this provider.
            _strategyByDrawingType =
            allStrategiesProvider.AllStrategies
                                 .ToDictionary(s => s.DrawingType);
        }

        public IRenderingModelInteractionStrategy GetStrategy(UIThreadDrawingType drawingType) {
            if (_strategyByDrawingType.TryGetValue(drawingType, out IRenderingModelInteractionStrategy strategy)) {
                return strategy;
            }

            // A type with no strategy, such as one added to UIThreadDrawingType without a matching
            // entry, fails here on first use instead of returning null.
            throw new NotSupportedException($"There is no strategy registered for {drawingType}. Check {nameof(IAllRenderingModelInteractionStrategiesProvider)}");
        }
    }
}
