/*
 * Exposes an ILoadingStatusProvider's IsLoading as a bindable property. It refreshes a calculated
 * field whenever the provider raises IsLoadingChanged and detaches from that event on Dispose.
 */
using Common.Domain.Repositories;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels
{
	/// <summary>
	/// Exported per dependency, so each consumer gets its own instance, which stays subscribed to
	/// the provider until disposed.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof(ILoadingStatusViewModel))]
	public class LoadingStatusViewModel : ViewModel, ILoadingStatusViewModel
	{
		private readonly ICalculatedField<bool> _isLoading;
		private readonly ILoadingStatusProvider _loadingStatusProvider;

		public LoadingStatusViewModel(ILoadingStatusProvider loadingStatusProvider)
		{
			_loadingStatusProvider = loadingStatusProvider;
			_loadingStatusProvider.IsLoadingChanged += IsLoadingChanged;
			_isLoading = CalculatedFields.CreateCalculatedField(this, nameof(IsLoading), () => _loadingStatusProvider.IsLoading);
		}

		public bool IsLoading => _isLoading.Value;

		private void IsLoadingChanged()
		{
			_isLoading.Refresh();
		}

		public void Dispose()
		{
			_loadingStatusProvider.IsLoadingChanged -= IsLoadingChanged;
		}
	}
}
