/*
 * Subscribes in its constructor to the remote GUI settings loader's failure event. On each failure
 * it shows a toast through ShowSingleToastIfTestToolsEnabled. Dispose removes the subscription.
 */
using System;
using Common.Infrastructure.Server.Connection.CId.GuiSettings;
using Core.Container.Attributes;
using Mobile.ViewModels.Services;

namespace Mobile.Infrastructure.CId
{
	[Export(InstanceKind.Single, typeof(GuiSettingsLoadingFailedNotificator))]
	// ReSharper disable once ClassNeverInstantiated.Global
	public class GuiSettingsLoadingFailedNotificator : IDisposable
	{
		private readonly IRemoteGuiSettingsLoader _remoteGuiSettingsLoader;
		/// <summary>
		/// Lazy, so the toast service is resolved only when the first loading failure is reported.
		/// </summary>
		private readonly Lazy<IToastService> _toastService;

		public GuiSettingsLoadingFailedNotificator(IRemoteGuiSettingsLoader remoteGuiSettingsLoader, Lazy<IToastService> toastService)
		{
			_remoteGuiSettingsLoader = remoteGuiSettingsLoader;
			_toastService = toastService;

			// Subscribed in the constructor; Dispose must run to detach this handler from the
			// loader.
			_remoteGuiSettingsLoader.GuiSettingsLoadingFailed += OnRemoteGuiSettingsLoaderGuiSettingsLoadingFailed;
		}

		private void OnRemoteGuiSettingsLoaderGuiSettingsLoadingFailed()
		{
			_toastService.Value.ShowSingleToastIfTestToolsEnabled("Failed to load GUI settings");
		}

		public void Dispose()
		{
			_remoteGuiSettingsLoader.GuiSettingsLoadingFailed -= OnRemoteGuiSettingsLoaderGuiSettingsLoadingFailed;
		}
	}
}
