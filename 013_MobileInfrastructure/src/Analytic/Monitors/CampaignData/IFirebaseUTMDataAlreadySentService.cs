/*
 * Exposes an already-sent flag for Firebase UTM data and a method that sets it.
 */
namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
  public interface IFirebaseUTMDataAlreadySentService
  {
    bool IsAlreadySent { get; }

    void MarkAsAlreadySent();
  }
}
