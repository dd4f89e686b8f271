/*
 * Keeps a UI-thread list of rendering models in step with a UI-thread drawing repository. For each
 * added drawing, the rendering model service creates a model asynchronously, which is filled from
 * the drawing and added to the list. Settings changes on a drawing refresh its model, and removing
 * a drawing removes its model. Models are matched to drawings by an instance id equal to the
 * drawing id. Dispose detaches the handlers and cancels model creation still in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Collections;
using Common.Domain.TestInstrumentation;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    [Export(InstanceKind.PerDependency, typeof (IUIThreadRenderingModelRepository))]
    public class UIThreadRenderingModelRepository : MemoryTrackingObject, IUIThreadRenderingModelRepository
    {
        private readonly IRepositoryItemsCollection<IRenderingModel> _items =
            new RepositoryItemsCollection<IRenderingModel>(ThreadKind.UI);
        private readonly IUIThreadDrawingRepository _drawingRepository;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IRenderingModelService _renderingModelService;

        public UIThreadRenderingModelRepository(IUIThreadDrawingRepository drawingRepository,
            IRenderingModelService renderingModelService)
        {
            _drawingRepository = drawingRepository;
            _renderingModelService = renderingModelService;

            _privateCancellationToken = new PrivateCancellationToken();
            _drawingRepository.Items.ItemsAdded += OnDrawingsAdded;
            _drawingRepository.Items.ItemsRemoved += OnDrawingsRemoved;
            AddExistingItemsAndSubscribe();
        }

        public IRepositoryItems<IRenderingModel> Items => _items;

        private void OnDrawingsRemoved(IEnumerable<IUIThreadDrawing> removedDrawings)
        {
            // A removed drawing without a model, such as one still being created, removes nothing
            // here. Its late model is then dropped by the Contains check in
            // AddItemAndSubscribeAsync.
            var deleted = _items.Where(r => removedDrawings.Any(d => d.DrawingId == r.InstanceId)).ToArray();
            _items.RemoveRange(deleted);
            // Every removed drawing is unsubscribed, whether or not it had a model.
            removedDrawings.ForEach(Unsubscribe);
        }

        private async void AddExistingItemsAndSubscribe() => await AddItemsAndSubscribeAsync(_drawingRepository.Items);

        private async void OnDrawingsAdded(IEnumerable<IUIThreadDrawing> newItems) =>
            await AddItemsAndSubscribeAsync(newItems);

        private async Task AddItemsAndSubscribeAsync(IEnumerable<IUIThreadDrawing> items)
        {
            // The source is snapshotted first, and models are created one after another, so they
            // are added in the order of the drawings.
            var uiThreadDrawings = items.ToArray();

            foreach (var drawing in uiThreadDrawings) await AddItemAndSubscribeAsync(drawing);
        }

        private async Task AddItemAndSubscribeAsync(IUIThreadDrawing drawing)
        {
            var renderingModel = await _renderingModelService.CreateRenderingModelAsync(drawing, _privateCancellationToken.PublicToken).HandleCancellation();
            // After Dispose the token is cancelled, so a model that finishes creating late is
            // dropped and no subscription is made.
            // A drawing removed while its model was being created is also dropped.
            if (renderingModel == null || _privateCancellationToken.IsCanceled || !_drawingRepository.Items.Contains(drawing)) return;
            // The model is filled from the drawing before it is added and before the handler is
            // attached. The list therefore holds only filled models, and OnDrawingSettingsChanged
            // can fire only once the model is in the list.
            _renderingModelService.UpdateRenderingModel(renderingModel, drawing);
            _items.Add(renderingModel);
            Subscribe(drawing);
        }

        private void Subscribe(IUIThreadDrawing drawing)
        {
            drawing.SettingsChanged += OnDrawingSettingsChanged;
        }

        private void Unsubscribe(IUIThreadDrawing drawing)
        {
            drawing.SettingsChanged -= OnDrawingSettingsChanged;
        }

        private void OnDrawingSettingsChanged(IUIThreadDrawing drawing)
        {
            // Single throws if no model or more than one model has this id; it relies on the
            // subscription being made only after the model was added.
            var renderingModel = _items.Single(i => i.InstanceId == drawing.DrawingId);
            _renderingModelService.UpdateRenderingModel(renderingModel, drawing);
        }

        public void Dispose()
        {
            _drawingRepository.Items.ItemsAdded -= OnDrawingsAdded;
            _drawingRepository.Items.ItemsRemoved -= OnDrawingsRemoved;
            // Rendering models already in the list are left in place.
            _drawingRepository.Items.ForEach(Unsubscribe);

            _privateCancellationToken.TryCancel();
        }
    }
}
