/*
 * Service with a single method for a short vibration.
 */
namespace Mobile.ViewModels.Vibration
{
  public interface IVibrationService
  {
    void ShortVibrate();
  }
}
