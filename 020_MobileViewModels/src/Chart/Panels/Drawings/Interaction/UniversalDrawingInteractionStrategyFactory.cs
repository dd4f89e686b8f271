/*
 * Creates a composite drawing interaction strategy for one chart panel. The four per-type strategy
 * factories (horizontal line, vertical line, equidistant channel and rectangle) are received once
 * from the container and stored. Each Create call passes them, together with the panel context and
 * grid area, to a new UniversalDrawingInteractionStrategy, which uses them to build its own inner
 * strategies.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Drawings.EquidistantPriceChannel;
using Mobile.ViewModels.Chart.Panels.Drawings.HorizontalLine;
using Mobile.ViewModels.Chart.Panels.Drawings.Rectangle;
using Mobile.ViewModels.Chart.Panels.Drawings.VerticalLine;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
    /// <summary>
    /// Registered with the container under the "Chart" key as the implementation of
    /// IUniversalDrawingInteractionStrategyFactory.
    /// </summary>
    [Export(InstanceKind.Single, "Chart", typeof(IUniversalDrawingInteractionStrategyFactory))]
    public class UniversalDrawingInteractionStrategyFactory : IUniversalDrawingInteractionStrategyFactory
    {
        /// <summary>
        /// The four fields are the only dependencies of the strategy being built; the
        /// panel-specific values arrive through Create.
        /// </summary>
        private readonly IFactory<IPanelContext, IViewWithSize, IEquidistantPriceChannelInteractionStrategy>
            _equidistantChannelStrategyFactory;

        private readonly IFactory<IPanelContext, IViewWithSize, IHorizontalLineInteractionStrategy>
            _horizontalLineStrategyFactory;

        private readonly IFactory<IPanelContext, IViewWithSize, IRectangleInteractionStrategy>
            _rectangleInteractionStrategyFactory;

        private readonly IFactory<IPanelContext, IViewWithSize, IVerticalLineInteractionStrategy>
            _verticalLineStrategyFactory;

        public UniversalDrawingInteractionStrategyFactory(
            IFactory<IPanelContext, IViewWithSize, IHorizontalLineInteractionStrategy> horizontalLineStrategyFactory,
            IFactory<IPanelContext, IViewWithSize, IVerticalLineInteractionStrategy> verticalLineStrategyFactory,
            IFactory<IPanelContext, IViewWithSize, IEquidistantPriceChannelInteractionStrategy>
                equidistantChannelStrategyFactory
            , IFactory<IPanelContext, IViewWithSize, IRectangleInteractionStrategy>
                rectangleInteractionStrategyFactory
        )
        {
            _horizontalLineStrategyFactory = horizontalLineStrategyFactory;
            _verticalLineStrategyFactory = verticalLineStrategyFactory;
            _equidistantChannelStrategyFactory = equidistantChannelStrategyFactory;
            _rectangleInteractionStrategyFactory = rectangleInteractionStrategyFactory;
        }


        /// <summary>
        /// Every call builds a new composite with new inner strategies, and the caller owns it and
        /// must dispose it; DrawingsCollectionController does this in its Dispose.
        /// </summary>
        public IUniversalDrawingInteractionStrategy Create(IPanelContext panelContext, IViewWithSize gridArea)
        {
            // The factories are passed in the strategy constructor's order: horizontal, vertical,
            // equidistant channel, rectangle.
            return new UniversalDrawingInteractionStrategy(
                panelContext,
                gridArea,
                _horizontalLineStrategyFactory,
                _verticalLineStrategyFactory,
                _equidistantChannelStrategyFactory,
                _rectangleInteractionStrategyFactory
            );
        }
    }
}
