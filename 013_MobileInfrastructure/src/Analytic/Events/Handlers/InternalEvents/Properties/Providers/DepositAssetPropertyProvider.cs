/*
 * Adds an "asset" property to internal analytics events, holding the display name of the asset
 * from the deposit asset provider.
 */
using Common.Domain.Application;
using Common.Domain.Assets.DepositAsset;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Analytic.Events.Handlers.InternalEvents.Properties.Providers
{
  [Export(InstanceKind.Single, typeof(IDepositAssetPropertyProvider))]
  public class DepositAssetPropertyProvider : IDepositAssetPropertyProvider
  {
    private readonly IDepositAssetProvider _depositAssetProvider;

    public DepositAssetPropertyProvider(IDepositAssetProvider depositAssetProvider)
    {
      _depositAssetProvider = depositAssetProvider;
    }

    public void AddPropertiesTo(IInternalAnalyticEvent internalAnalyticEvent)
      => internalAnalyticEvent.AddProperty("asset", DepositAssetDisplayName());

    /// <summary>
    /// DepositAsset is read only once the provider reports ready. Before that the property is
    /// "unknown", so an asset that hasn't loaded is never touched. The value is read on each call,
    /// so it can differ between events.
    /// </summary>
    private string DepositAssetDisplayName()
      => _depositAssetProvider.IsReady ? _depositAssetProvider.DepositAsset.DisplayName : "unknown";
  }
}
