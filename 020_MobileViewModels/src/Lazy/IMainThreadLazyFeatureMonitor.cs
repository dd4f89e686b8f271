/*
 * Adds a feature-requested event and a query for loaded feature keys to the container's
 * lazy-feature monitor contract.
 */
using System;
using Core.Container.Features.Monitor;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Lazy
{
	public interface IMainThreadLazyFeatureMonitor: IContainerLazyFeatureMonitorBase
	{
		event Action<IFeatureReportItem> FeatureRequested;
		
		string[] GetLoadedFeatureKeys();
	}
}
