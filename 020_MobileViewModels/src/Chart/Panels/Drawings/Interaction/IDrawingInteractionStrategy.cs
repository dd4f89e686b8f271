using System;
using System.Collections.Generic;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
	/// <summary>
	/// Interacts with an instance of <see cref="IChartDrawingViewModel"/>. Usually, each instance of <see cref="IChartDrawingViewModel"/>
	/// uses distinct instance of <see cref="IDrawingInteractionStrategy"/>. But sometimes several instances of <see cref="IChartDrawingViewModel"/>
	/// may share one instance of <see cref="IDrawingInteractionStrategy"/>. Not all drawing types require an interaction.
	/// For example, <see cref="DrawingType.FibonacciRetracement"/> does not have an instance of <see cref="IDrawingInteractionStrategy"/>.
	/// </summary>
	public interface IDrawingInteractionStrategy : IDisposable
	{
		IEnumerable<DrawingType> SupportedDrawingTypes { get; }

		/// <summary>
		/// Tells whether this strategy can place a drawing at its default location now;
		/// CanSetDefaultLocationChanged reports changes.
		/// </summary>
		bool CanSetDefaultLocation();

		/// <summary>
		/// If the drawing is pending, it should be located in its default location. 
		/// When the user rotates the phone, the drawing that was pending moves to the default location.
		/// </summary>
		bool NeedSetDefaultLocation(IChartDrawingViewModel chartDrawingViewModel);
		
		void SetDefaultLocation(IChartDrawingViewModel chartDrawingViewModel);

		bool IsTapedInDrawing(IChartDrawingViewModel chartDrawingViewModel, PixelCoordinates pixelCoordinates);

		/// <summary>
		/// Called for each drag step; the delta is the pixel movement since the previous step.
		/// </summary>
		void Scroll(IChartDrawingViewModel chartDrawingViewModel, PixelCoordinates pixelCoordinates, PixelDelta pixelDelta);

		/// <summary>
		/// Ends a drag that was started by Scroll calls.
		/// </summary>
		void EndScroll(IChartDrawingViewModel chartDrawingViewModel);

		event Action CanSetDefaultLocationChanged;
		
		/// <summary>
		/// Sets up the pixel mapping before the first layout of the drawing.
		/// </summary>
		void InitializeTransformation(IChartDrawingViewModel chartDrawingViewModel);

		/// <summary>
		/// Called after a price axis change so the pixel positions can be recomputed.
		/// </summary>
		void NotifyPriceTransformationChanged(IChartDrawingViewModel chartDrawingViewModel);
		
		void NotifyDateTimeTransformationChanged(IChartDrawingViewModel chartDrawingViewModel);
	}
}
