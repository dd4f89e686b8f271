/*
 * Builds line and marker view models for chart drawings. It is exported as one shared factory for
 * the Chart context, and each call returns a new view model.
 */
namespace Mobile.ViewModels.Chart.Panels.Drawings.Shapes
{
  using System;
  using Core.Container.Attributes;
  using Domain.Chart;

  [Export(InstanceKind.Single, "Chart", typeof(IShapeViewModelFactory))]
  public class ShapeViewModelFactory : IShapeViewModelFactory
  {
    public ILineShapeViewModel CreateLine(IBoundaryProvider boundaryProvider, LineParameters lineParameters)
    {
      return new LineShapeViewModel(boundaryProvider, lineParameters);
    }

    /// <summary>
    /// With no argument the marker gets AuraMode.None.
    /// </summary>
    public IMarkerViewModel CreateMarker(AuraMode auraMode = AuraMode.None)
    {
      return new MarkerViewModel
      {
        AuraMode = auraMode
      };
    }
  }
}
