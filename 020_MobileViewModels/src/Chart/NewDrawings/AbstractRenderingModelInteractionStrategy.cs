/*
 * Adapts the untyped IRenderingModelInteractionStrategy interface to one rendering-model type and
 * one drawing type, so a subclass can work with concrete types only. Each explicit interface
 * member casts its IRenderingModel and IUIThreadDrawing arguments to TRenderingModel and TDrawing
 * with CastTo, passes the result through NotNull, and forwards it to the matching abstract typed
 * member. Shapes, coordinates, bounds, transformation providers and symbols pass through
 * unchanged. The subclass supplies DrawingType once, through the protected constructor.
 */
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Geometry;

namespace Mobile.ViewModels.Chart.NewDrawings
{
	/// <summary>
	/// Provides basic implementation of <see cref="IRenderingModelInteractionStrategy"/> for concrete drawing type.
	/// </summary>
	public abstract class AbstractRenderingModelInteractionStrategy<TRenderingModel, TDrawing> : IRenderingModelInteractionStrategy
		where TRenderingModel : class, IRenderingModel
		where TDrawing : class, IUIThreadDrawing
	{
		/// <summary>
		/// Set only by the constructor and read-only afterwards, so one strategy instance always
		/// reports the same drawing type.
		/// </summary>
		public UIThreadDrawingType DrawingType { get; }

		protected AbstractRenderingModelInteractionStrategy(UIThreadDrawingType drawingType)
		{
			DrawingType = drawingType;
		}
		public abstract TRenderingModel CreateRenderingModel(TDrawing drawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol);
		/// <summary>
		/// Only the drawing is cast here; screen bounds, transformations provider and symbol go
		/// through as given.
		/// </summary>
		IRenderingModel IRenderingModelInteractionStrategy.CreateRenderingModel(IUIThreadDrawing drawing, Bounds screenBounds, IUIThreadTransformationsProvider transformationsProvider, IThreadSafeChartSymbol threadSafeSymbol)
			=> CreateRenderingModel(drawing.CastTo<TDrawing>().NotNull(), screenBounds, transformationsProvider, threadSafeSymbol);

		public abstract void UpdateRenderingModel(TRenderingModel renderingModel, TDrawing drawing);
		/// <summary>
		/// Both arguments are cast, so the rendering model and the drawing must each match this
		/// strategy's type parameters.
		/// </summary>
		void IRenderingModelInteractionStrategy.UpdateRenderingModel(IRenderingModel renderingModel, IUIThreadDrawing drawing)
			=> UpdateRenderingModel(renderingModel.CastTo<TRenderingModel>().NotNull(), drawing.CastTo<TDrawing>().NotNull());
		
		public abstract void UpdateDrawingPoints(TRenderingModel renderingModel, TDrawing drawing);
		void IRenderingModelInteractionStrategy.UpdateDrawingPoints(IRenderingModel renderingModel, IUIThreadDrawing drawing)
			=> UpdateDrawingPoints(renderingModel.CastTo<TRenderingModel>().NotNull(), drawing.CastTo<TDrawing>().NotNull());
		
		public abstract void MoveShape(TRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates, IUIThreadTransformationsProvider transformationsProvider);
		/// <summary>
		/// The shape stays an untyped IShape; only the rendering model is narrowed.
		/// </summary>
		void IRenderingModelInteractionStrategy.MoveShape(IRenderingModel renderingModel, IShape shape, PixelCoordinates newCenterCoordinates, IUIThreadTransformationsProvider transformationsProvider)
			=> MoveShape(renderingModel.CastTo<TRenderingModel>().NotNull(), shape, newCenterCoordinates, transformationsProvider);

		public abstract void HandleTransformationChanges(TRenderingModel renderingModel, IUIThreadTransformationsProvider transformationsProvider);
		void IRenderingModelInteractionStrategy.HandleTransformationChanges(IRenderingModel renderingModel, IUIThreadTransformationsProvider transformationsProvider)
			=> HandleTransformationChanges(renderingModel.CastTo<TRenderingModel>().NotNull(), transformationsProvider);

		public abstract IShape? GetTappedShape(TRenderingModel renderingModel, PixelCoordinates pixelCoordinates);
		/// <summary>
		/// The nullable result is returned as the subclass produced it, so a null from the typed
		/// override reaches the interface caller unchanged.
		/// </summary>
		IShape? IRenderingModelInteractionStrategy.GetTappedShape(IRenderingModel renderingModel, PixelCoordinates pixelCoordinates)
			=> GetTappedShape(renderingModel.CastTo<TRenderingModel>().NotNull(), pixelCoordinates);
	}
}
