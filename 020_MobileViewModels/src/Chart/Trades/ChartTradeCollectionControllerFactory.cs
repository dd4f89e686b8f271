/*
 * Builds one ChartTradeCollectionController per panel and grid area. The gesture recognizers, the
 * throttled scroll recognizer and the trade tap service are made fresh for each call. The
 * dispatcher and the cancellation token factory are shared across all controllers, and each
 * controller creates its own private token from that factory.
 */
namespace Mobile.ViewModels.Chart.Trades
{
    using Core.Container;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Threading;
    using Context;
    using MvcAbstractions;

    /// <summary>
    /// Registered as a single instance under the "Chart" key, so every chart panel shares this
    /// factory and its injected dependencies.
    /// </summary>
    [Export(InstanceKind.Single, "Chart", typeof(IChartTradeCollectionControllerFactory))]
    public class ChartTradeCollectionControllerFactory : IChartTradeCollectionControllerFactory
    {
        private readonly ILongTapGestureRecognizerFactory _longTapGestureRecognizerFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ISinglePointerScrollGestureRecognizerFactory _singlePointerScrollGestureRecognizerFactory;

        private readonly ISingleTapGestureRecognizerFactory _singleTapGestureRecognizerFactory;
        private readonly ITouchGestureRecognizerFactory _touchGestureRecognizerFactory;
        /// <summary>
        /// Keyed by panel context, so each controller hit-tests against its own panel rather than a
        /// shared one.
        /// </summary>
        private readonly IFactory<IPanelContext, ITradeTapService> _uiTradeTapServiceFactory;

        public ChartTradeCollectionControllerFactory(ITouchGestureRecognizerFactory touchGestureRecognizerFactory,
            ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
            ILongTapGestureRecognizerFactory longTapGestureRecognizerFactory,
            ISinglePointerScrollGestureRecognizerFactory singlePointerScrollGestureRecognizerFactory,
            IMainThreadDispatcher mainThreadDispatcher, IFactory<IPanelContext, ITradeTapService> uiTradeTapServiceFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _touchGestureRecognizerFactory = touchGestureRecognizerFactory;
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
            _longTapGestureRecognizerFactory = longTapGestureRecognizerFactory;
            _singlePointerScrollGestureRecognizerFactory = singlePointerScrollGestureRecognizerFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
            _uiTradeTapServiceFactory = uiTradeTapServiceFactory;
            this._privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <summary>
        /// Each call returns a new controller. The caller owns it and must dispose it to detach its
        /// gesture handlers.
        /// </summary>
        public IChartTradeCollectionController Create(IPanelContext panelContext,
            IUIThreadTradeCollectionViewModel mainThreadTradeCollectionViewModel, IViewWithSize gridArea)
        {
            // All four recognizers are bound to the same gridArea that is passed on for Y
            // clamping. The scroll recognizer is created with throttling, so fewer scroll events
            // reach OnScroll.
            return new ChartTradeCollectionController(panelContext, mainThreadTradeCollectionViewModel,
                _touchGestureRecognizerFactory.Create(gridArea),
                _singleTapGestureRecognizerFactory.Create(gridArea), _longTapGestureRecognizerFactory.Create(gridArea),
                _singlePointerScrollGestureRecognizerFactory.CreateWithThrottling(gridArea), _mainThreadDispatcher,
                _uiTradeTapServiceFactory.Create(panelContext), gridArea, _privateCancellationTokenFactory);
        }
    }
}
