/*
 * Builds DrawingSynchronizationService instances from one set of dependencies held by this single
 * exported factory, while the caller supplies the filter and the UI-thread repository for each
 * instance. The lazy main-thread repository and update service are passed on as they are, so every
 * created service reads the same lazy wrappers.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    [Export(InstanceKind.Single, typeof(IDrawingSynchronizationServiceFactory))]
    public class DrawingSynchronizationServiceFactory : IDrawingSynchronizationServiceFactory
    {
        private readonly IDrawingMessageFactory _drawingMessageFactory;
        private readonly Lazy<IMainThreadDrawingRepository> _lazyMainThreadRepository;
        private readonly Lazy<IUpdateMainThreadDrawingService> _lazyUpdateMainThreadDrawingService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public DrawingSynchronizationServiceFactory(Lazy<IMainThreadDrawingRepository> lazyMainThreadRepository,
                                                    IUIThreadDispatcher uiThreadDispatcher,
                                                    IMainThreadDispatcher mainThreadDispatcher,
                                                    IDrawingMessageFactory drawingMessageFactory,
                                                    Lazy<IUpdateMainThreadDrawingService> lazyUpdateMainThreadDrawingService)
        {
            _lazyMainThreadRepository = lazyMainThreadRepository;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _drawingMessageFactory = drawingMessageFactory;
            _lazyUpdateMainThreadDrawingService = lazyUpdateMainThreadDrawingService;
        }

        /// <summary>
        /// Each call returns a new service whose constructor asserts the UI thread and subscribes
        /// to the given repository. Create must therefore be called on the UI thread, and the
        /// result must be disposed to detach those handlers.
        /// </summary>
        public IDrawingSynchronizationService Create(IDrawingForUIThreadFilter filter, IUIThreadDrawingRepository repository) =>
            new DrawingSynchronizationService(_lazyMainThreadRepository, repository, _uiThreadDispatcher, _mainThreadDispatcher, _drawingMessageFactory,
                _lazyUpdateMainThreadDrawingService, filter);
    }
}
