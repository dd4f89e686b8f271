using Android.App;
using Android.Widget;
using Core.Framework.Extension.Application.Configuration;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Services
{
	/// <summary>
	/// Shows one toast at a time: a new message cancels the toast still on screen. Toasts are
	/// made and shown on the UI thread.
	/// </summary>
	public class ToastService : IToastService
	{
		private readonly IShowDevelopmentFeatures _showDevelopmentFeatures;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		private Toast _shownToast;

		public ToastService(IShowDevelopmentFeatures showDevelopmentFeatures, IUIThreadDispatcher uiThreadDispatcher)
		{
			_showDevelopmentFeatures = showDevelopmentFeatures;
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public void ShowSingleToastIfTestToolsEnabled(string message)
		{
			if (_showDevelopmentFeatures.ShowTestTools)
				ShowSingleToast(message);
		}

		public void ShowSingleToast(string message)
		{
			_uiThreadDispatcher.ExecuteAsync(() =>
			{
				_shownToast?.Cancel();
				_shownToast = Toast.MakeText(Application.Context, message, ToastLength.Short);
				_shownToast?.Show();
			}, DispatcherPriority.Middle, PublicCancellationToken.None);
		}
	}
}
