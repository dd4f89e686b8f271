/*
 * Immutable pair of flags telling whether the primary crosshair and the measure mode are turned
 * on.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Chart.FullScreenChart {

  public readonly struct CrosshairState {
    public CrosshairState(bool isPrimaryTurnedOn, bool isMeasureTurnedOn) {
      IsMeasureTurnedOn = isMeasureTurnedOn;
      IsPrimaryTurnedOn = isPrimaryTurnedOn;
    }

    [PublicAPI]
    public bool IsMeasureTurnedOn { get; }
    public bool IsPrimaryTurnedOn { get; }
  }
}
