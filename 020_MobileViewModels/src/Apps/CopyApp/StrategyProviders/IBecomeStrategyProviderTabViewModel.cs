/*
 * Full-screen, disposable view model with a link string and two commands, named copy and share.
 */
using System;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders
{
	public interface IBecomeStrategyProviderTabViewModel : IFullScreenViewModel, IDisposable
	{
		string Link { get; }

		IMobileCommand CopyCommand { get; }
		IMobileCommand ShareCommand { get; }
	}
}
