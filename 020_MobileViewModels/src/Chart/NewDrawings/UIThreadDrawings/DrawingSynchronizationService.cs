/*
 * Keeps a UI-thread drawing repository in step with the main-thread drawing repository in both
 * directions by passing messages between the two dispatchers. Main-thread drawings that pass the
 * filter are turned into create, update and delete messages and applied to the UI repository.
 * Point changes on UI drawings become update messages handed to the main-thread update service.
 * Each message is built on the thread where the change happened and then scheduled to the other
 * thread at low priority. The constructor and Dispose assert the UI thread, while the main-thread
 * repository is read only inside actions scheduled to the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings.Messages;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    [Export(InstanceKind.PerDependency, typeof(IDrawingSynchronizationService))]
    public class DrawingSynchronizationService : IDrawingSynchronizationService
    {
        /// <summary>
        /// The global:: prefix is needed because this constant has the same name as the enum type
        /// its value comes from.
        /// </summary>
        private const DispatcherPriority DispatcherPriority = global::Core.Framework.Extension.Threading.DispatcherPriority.Low;
        private readonly IDrawingMessageFactory _drawingMessageFactory;
        private readonly IDrawingForUIThreadFilter _filter;

        /// <summary>
        /// In this class the value is first read inside SubscribeAndSendMatchedDrawingsToUIThread,
        /// which runs on the main thread, not in the constructor, which runs on the UI thread.
        /// </summary>
        private readonly Lazy<IMainThreadDrawingRepository> _lazyMainThreadRepository;
        private readonly Lazy<IUpdateMainThreadDrawingService> _lazyUpdateMainThreadDrawingService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        /// <summary>
        /// Cancelled by Dispose; every scheduled action except the final main-thread cleanup is
        /// passed this token.
        /// </summary>
        private readonly PrivateCancellationToken _privateCancellationToken;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IUIThreadDrawingRepository _uiThreadRepository;

        public DrawingSynchronizationService(Lazy<IMainThreadDrawingRepository> lazyMainThreadRepository,
                                             IUIThreadDrawingRepository uiThreadRepository, IUIThreadDispatcher uiThreadDispatcher,
                                             IMainThreadDispatcher mainThreadDispatcher, IDrawingMessageFactory drawingMessageFactory,
                                             Lazy<IUpdateMainThreadDrawingService> lazyUpdateMainThreadDrawingService, IDrawingForUIThreadFilter filter)
        {
            ThreadAssert.IsUI();

            _lazyMainThreadRepository = lazyMainThreadRepository;
            _uiThreadRepository = uiThreadRepository;
            _uiThreadDispatcher = uiThreadDispatcher;
            _mainThreadDispatcher = mainThreadDispatcher;
            _drawingMessageFactory = drawingMessageFactory;
            _lazyUpdateMainThreadDrawingService = lazyUpdateMainThreadDrawingService;
            _filter = filter;

            _privateCancellationToken = new PrivateCancellationToken();
            _uiThreadRepository.Items.ItemsAdded += OnUIThreadDrawingsAdded;
            _uiThreadRepository.Items.ItemsRemoved += OnUIThreadDrawingsRemoved;
            // UI repository handlers are attached before any create message can reach the UI
            // repository. Main-thread subscription and the initial copy of existing drawings are
            // deferred to the main thread.
            ScheduleToMainThread(SubscribeAndSendMatchedDrawingsToUIThread);
        }

        private IMainThreadDrawingRepository MainThreadRepository => _lazyMainThreadRepository.Value;
        private IUpdateMainThreadDrawingService UpdateMainThreadDrawingService => _lazyUpdateMainThreadDrawingService.Value;

        private void OnUIThreadDrawingsRemoved(IEnumerable<IUIThreadDrawing> removedItems) =>
            removedItems.ForEach(Unsubscribe);

        private void OnUIThreadDrawingsAdded(IEnumerable<IUIThreadDrawing> newItems) =>
            newItems.ForEach(Subscribe);

        private void SubscribeAndSendMatchedDrawingsToUIThread()
        {
            MainThreadRepository.Items.ItemsAdded += OnMainThreadDrawingsAdded;
            MainThreadRepository.Items.ItemsRemoved += OnMainThreadDrawingRemoved;
            // Existing drawings are sent after the handlers are attached; later additions arrive
            // through OnMainThreadDrawingsAdded.
            SendMatchedDrawingsAndSubscribe(MainThreadRepository.Items);
        }

        private void OnMainThreadDrawingRemoved(IEnumerable<IMainThreadDrawing> removedItems)
        {
            // Only removed drawings that pass the filter now, with the current symbol, are
            // unsubscribed and deleted on the UI side.
            var deletedDrawings = removedItems.Where(_filter.Matches).ToArray();

            deletedDrawings.ForEach(Unsubscribe);
            var deleteMessages = deletedDrawings.Select(_drawingMessageFactory.NewDeleteDrawingMessage).ToArray();
            ScheduleToUIThread(() => deleteMessages.ForEach(_uiThreadRepository.Delete));
        }

        private void OnUIThreadDrawingUpdated(IUIThreadDrawing drawing)
        {
            // Reverse direction: a point change made on the UI thread is packed into a message
            // here and applied to the main-thread drawing through the update service.
            var message = _drawingMessageFactory.NewUpdateDrawingMessage(drawing);
            ScheduleToMainThread(() => UpdateMainThreadDrawingService.Update(message));
        }

        private void Subscribe(IUIThreadDrawing drawing)
        {
            drawing.PointsChanged += OnUIThreadDrawingUpdated;
        }

        private void Subscribe(IMainThreadDrawing drawing)
        {
            drawing.SettingsChanged += OnMainThreadDrawingUpdated;
        }

        private void Unsubscribe(IMainThreadDrawing drawing)
        {
            drawing.SettingsChanged -= OnMainThreadDrawingUpdated;
        }

        private void Unsubscribe(IUIThreadDrawing drawing)
        {
            drawing.PointsChanged -= OnUIThreadDrawingUpdated;
        }

        private void OnMainThreadDrawingsAdded(IEnumerable<IMainThreadDrawing> newItems) =>
            SendMatchedDrawingsAndSubscribe(newItems);

        private void OnMainThreadDrawingUpdated(IMainThreadDrawing drawing)
        {
            var message = _drawingMessageFactory.NewUpdateDrawingMessage(drawing);
            ScheduleToUIThread(() => _uiThreadRepository.Update(message));
        }

        private void SendMatchedDrawingsAndSubscribe(IEnumerable<IMainThreadDrawing> drawings)
        {
            var matchedDrawings = drawings.Where(_filter.Matches).ToArray();

            matchedDrawings.ForEach(Subscribe);

            // Both message arrays are built on the main thread before the hop. Create messages are
            // applied before update messages in the same UI action, so each update targets a
            // drawing that has already been created.
            var createMessages = matchedDrawings.SelectArray(_drawingMessageFactory.NewCreateDrawingMessage);
            var updateMessages = matchedDrawings.SelectArray(_drawingMessageFactory.NewUpdateDrawingMessage);

            ScheduleToUIThread(() =>
            {
                createMessages.ForEach(_uiThreadRepository.Create);
                updateMessages.ForEach(_uiThreadRepository.Update);
            });
        }

        private void ScheduleToUIThread(System.Action action) =>
            _uiThreadDispatcher.ExecuteAsync(action, DispatcherPriority, _privateCancellationToken.PublicToken);

        /// <summary>
        /// Passes PublicCancellationToken.None instead of the private token, which Dispose cancels
        /// just before scheduling the cleanup through here.
        /// </summary>
        private void ScheduleToMainThreadWithoutCancellation(System.Action action) =>
            _mainThreadDispatcher.ExecuteAsync(action, DispatcherPriority, PublicCancellationToken.None);

        private void ScheduleToMainThread(System.Action action) =>
            _mainThreadDispatcher.ExecuteAsync(action, DispatcherPriority, _privateCancellationToken.PublicToken);

        /// <summary>
        /// Runs on the main thread after Dispose and removes the repository handlers and the
        /// SettingsChanged handler from every drawing in the main-thread repository.
        /// </summary>
        private void DisposeInMainThread()
        {
            MainThreadRepository.Items.ItemsAdded -= OnMainThreadDrawingsAdded;
            MainThreadRepository.Items.ItemsRemoved -= OnMainThreadDrawingRemoved;
            MainThreadRepository.Items.ForEach(Unsubscribe);
        }

        public void Dispose()
        {
            // UI-side handlers are removed and pending scheduled work is cancelled here on the UI
            // thread. Main-side cleanup is then queued to the main thread, where that repository
            // is accessed.
            ThreadAssert.IsUI();

            _uiThreadRepository.Items.ItemsAdded -= OnUIThreadDrawingsAdded;
            _uiThreadRepository.Items.ItemsRemoved -= OnUIThreadDrawingsRemoved;
            _uiThreadRepository.Items.ForEach(Unsubscribe);
            _privateCancellationToken.Cancel();

            ScheduleToMainThreadWithoutCancellation(DisposeInMainThread);
        }
    }
}
