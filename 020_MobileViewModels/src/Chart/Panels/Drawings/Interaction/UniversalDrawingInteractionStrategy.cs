/*
 * Handles drawing interaction for all supported drawing types through one object by routing each
 * call to a per-type inner strategy. The constructor creates one inner strategy each for
 * horizontal lines, vertical lines, equidistant price channels and rectangles, and builds a lookup
 * from every drawing type those strategies declare to the strategy that handles it. Per-drawing
 * calls look up the drawing's DrawingType and delegate. The CanSetDefaultLocationChanged event of
 * each inner strategy is forwarded as this object's own event. Dispose detaches these handlers and
 * disposes the inner strategies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel;
using Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine;
using Mobile.ViewModels.Chart.Panels.Drawings.Rectangle;
using Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
    /// <summary>
    /// Registered per dependency, so each panel receives its own set of inner strategies built for
    /// its context and grid area.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Chart", typeof(IUniversalDrawingInteractionStrategy))]
    public class UniversalDrawingInteractionStrategy : IUniversalDrawingInteractionStrategy
    {
        /// <summary>
        /// Owned here: created in the constructor and disposed in Dispose.
        /// </summary>
        private readonly IDrawingInteractionStrategy[] _allInnerStrategies;

        private readonly Dictionary<DrawingType, IDrawingInteractionStrategy> _strategyByDrawingTypeMap;

        public UniversalDrawingInteractionStrategy(
            IPanelContext panelContext,
            IViewWithSize gridArea,
            IFactory<IPanelContext, IViewWithSize, IHorizontalLineInteractionStrategy>
                horizontalLineStrategyFactory,
            IFactory<IPanelContext, IViewWithSize, IVerticalLineInteractionStrategy> verticalLineStrategyFactory,
            IFactory<IPanelContext, IViewWithSize, IEquidistantPriceChannelInteractionStrategy>
                equidistantChannelStrategyFactory
            , IFactory<IPanelContext, IViewWithSize, IRectangleInteractionStrategy>
                rectangleInteractionStrategyFactory
        )
        {
            _allInnerStrategies = new IDrawingInteractionStrategy[]
            {
                horizontalLineStrategyFactory.Create(panelContext, gridArea),
                verticalLineStrategyFactory.Create(panelContext, gridArea),
                equidistantChannelStrategyFactory.Create(panelContext, gridArea),
                rectangleInteractionStrategyFactory.Create(panelContext, gridArea)
            };

            // Flattens each strategy's supported types into type/strategy pairs; ToDictionary
            // throws if two inner strategies declare the same DrawingType, so each type must
            // belong to exactly one strategy.
            _strategyByDrawingTypeMap = _allInnerStrategies
                .SelectMany(strategy => strategy.SupportedDrawingTypes.Select(
                    t => new
                    {
                        DrawingType = t,
                        Strategy = strategy
                    }
                ))
                .ToDictionary(map => map.DrawingType, map => map.Strategy);

            // The union of all inner strategies' types, matching the dictionary's keys.
            SupportedDrawingTypes = _allInnerStrategies
                .SelectMany(s => s.SupportedDrawingTypes)
                .ToArray();

            // Any inner strategy's change is raised again as this object's
            // CanSetDefaultLocationChanged.
            foreach (var strategy in _allInnerStrategies)
            {
                strategy.CanSetDefaultLocationChanged += InnerStrategyOnCanSetDefaultLocationChanged;
            }
        }

        public void EndScroll(IChartDrawingViewModel chartDrawingViewModel)
        {
            // Each per-drawing method indexes the map directly, so a drawing whose type no inner
            // strategy supports throws KeyNotFoundException rather than being skipped.
            _strategyByDrawingTypeMap[chartDrawingViewModel.DrawingType].EndScroll(chartDrawingViewModel);
        }

        public event Action CanSetDefaultLocationChanged;

        public void InitializeTransformation(IChartDrawingViewModel chartDrawingViewModel)
        {
            _strategyByDrawingTypeMap[chartDrawingViewModel.DrawingType].InitializeTransformation(
                chartDrawingViewModel
            );
        }

        public void NotifyPriceTransformationChanged(IChartDrawingViewModel chartDrawingViewModel)
        {
            _strategyByDrawingTypeMap[chartDrawingViewModel.DrawingType].NotifyPriceTransformationChanged(
                chartDrawingViewModel
            );
        }

        public void NotifyDateTimeTransformationChanged(IChartDrawingViewModel chartDrawingViewModel)
        {
            _strategyByDrawingTypeMap[chartDrawingViewModel.DrawingType].NotifyDateTimeTransformationChanged(
                chartDrawingViewModel
            );
        }

        public IEnumerable<DrawingType> SupportedDrawingTypes { get; }

        public bool CanSetDefaultLocation()
        {
            // True only when every inner strategy can set a default location; one that cannot is
            // enough to make this false.
            return _allInnerStrategies.All(s => s.CanSetDefaultLocation());
        }

        public bool NeedSetDefaultLocation(IChartDrawingViewModel chartDrawingViewModel)
        {
            return _strategyByDrawingTypeMap[chartDrawingViewModel.DrawingType].NeedSetDefaultLocation(
                chartDrawingViewModel
            );
        }

        public void SetDefaultLocation(IChartDrawingViewModel chartDrawingViewModel)
        {
            _strategyByDrawingTypeMap[chartDrawingViewModel.DrawingType].SetDefaultLocation(chartDrawingViewModel);
        }

        public bool IsTapedInDrawing(IChartDrawingViewModel chartDrawingViewModel, PixelCoordinates pixelCoordinates)
        {
            return _strategyByDrawingTypeMap[chartDrawingViewModel.DrawingType].IsTapedInDrawing(
                chartDrawingViewModel, pixelCoordinates
            );
        }

        public void Scroll(IChartDrawingViewModel chartDrawingViewModel, PixelCoordinates pixelCoordinates,
            PixelDelta pixelDelta)
        {
            _strategyByDrawingTypeMap[chartDrawingViewModel.DrawingType].Scroll(
                chartDrawingViewModel,
                pixelCoordinates,
                pixelDelta
            );
        }

        private void InnerStrategyOnCanSetDefaultLocationChanged()
        {
            // Raise is the extension used here to fire the event, which has no subscribers until a
            // consumer attaches.
            CanSetDefaultLocationChanged.Raise();
        }

        public void Dispose()
        {
            // Handlers are detached before disposal so a disposing strategy cannot raise the event
            // back into this object.
            foreach (var interactionStrategy in _allInnerStrategies)
            {
                interactionStrategy.CanSetDefaultLocationChanged -= InnerStrategyOnCanSetDefaultLocationChanged;
            }

            _allInnerStrategies.DisposeAll();
        }
    }
}
