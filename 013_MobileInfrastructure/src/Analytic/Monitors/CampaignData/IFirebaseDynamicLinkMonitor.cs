namespace Mobile.Infrastructure.Analytic.Monitors.CampaignData
{
	/// <summary>
	/// Reports campaign data carried by dynamic links.
	/// </summary>
	public interface IFirebaseDynamicLinkMonitor
	{
	}
}
