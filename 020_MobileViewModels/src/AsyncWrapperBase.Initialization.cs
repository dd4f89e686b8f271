using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels;

public abstract partial class AsyncWrapperBase<TViewModel>
{
	/// <summary>
	/// Creates the content on the main thread, initializes it, and then completes Initialization,
	/// with the exception if the content could not be created or initialized. IsLoading changes in
	/// both cases.
	/// </summary>
	private async Task InitializeContentAsync()
	{
		try
		{
			await _mainThreadDispatcher.ExecuteAsync(InitializeContent, DispatcherPriority.Middle, PublicCancellationToken.None);
			if (Content != null)
			{
				await Content.InitializeAsync();
			}
			_initializationCompletionSource.TrySetResult(null);
		}
		catch (Exception exception)
		{
			_initializationCompletionSource.TrySetException(exception);
			throw;
		}
		finally
		{
			RaisePropertyChanged(nameof(IsLoading));
			IsLoadingChanged.Raise();
		}
	}
}
