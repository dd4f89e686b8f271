/*
 * Holds the pixel position and aura mode of one point marker, raising property-changed only when a
 * value actually changes.
 */
namespace Mobile.ViewModels.Chart.Panels.Drawings.Shapes
{
  using Common.ViewModels.NotifyPropertyChanged;
  using Domain.Geometry;

  public class MarkerViewModel : NotificationObject, IMarkerViewModel
  {
    private AuraMode _auraMode;
    private PixelCoordinates? _pointCoordinates;

    public PixelCoordinates? PointCoordinates
    {
      get => _pointCoordinates;
      set
      {
        // Nullable equality treats two nulls as equal, so clearing an already empty position
        // raises no notification.
        if (_pointCoordinates == value)
        {
          return;
        }

        _pointCoordinates = value;
        RaisePropertyChanged(nameof(PointCoordinates));
      }
    }

    public AuraMode AuraMode
    {
      get => _auraMode;
      set
      {
        if (_auraMode == value)
        {
          return;
        }

        _auraMode = value;
        RaisePropertyChanged(nameof(AuraMode));
      }
    }
  }
}
