/*
 * Creates line shapes from a boundary provider and line parameters. It also creates marker shapes,
 * whose aura mode defaults to None.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings.Geometry;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Shapes
{
	public interface IShapeViewModelFactory
	{
		ILineShapeViewModel CreateLine(IBoundaryProvider boundaryProvider,
			LineParameters lineParameters);
		
		IMarkerViewModel CreateMarker(AuraMode auraMode = AuraMode.None);
	}
}
