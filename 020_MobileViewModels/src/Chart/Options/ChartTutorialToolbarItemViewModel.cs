/*
 * Help toolbar button that starts the chart tutorial on demand. Its command records a
 * ChartTutorialStarted analytic event with the Manual method, then starts the tutorial with the
 * public side of a cancellation token owned by this item. Dispose cancels that token, so a
 * tutorial started from here receives cancellation, and then disposes the command.
 */
using Common.Domain.Analytic;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Analytic.Events;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(IChartTutorialToolbarItemViewModel))]
	public sealed class ChartTutorialToolbarItemViewModel : ViewModel, IChartTutorialToolbarItemViewModel
	{
		private readonly IPrivateCancellationToken _privateCancellationToken;
		/// <summary>
		/// Help kind; the title below is a fixed placeholder string instead of localized text.
		/// </summary>
		public TabToolbarItemKind Kind { get; } = TabToolbarItemKind.Help;
		public string Title { get; } = "no-title";

		public ChartTutorialToolbarItemViewModel(IMobileRelayCommandFactory mobileRelayCommandFactory, IShowChartTutorialService showChartTutorialService,
			IAnalyticService analyticService, IPrivateCancellationTokenFactory privateCancellationTokenFactory)
		{
			_privateCancellationToken = privateCancellationTokenFactory.Create();
			Command = mobileRelayCommandFactory.Create(() =>
			{
				analyticService.Track(new ChartTutorialStarted(ChartTutorialStartedMethod.Manual));
				// The tutorial task is not awaited; HandleCancellation is applied to it, and the
				// command returns right after starting it.
				showChartTutorialService.ShowTutorial(_privateCancellationToken.PublicToken).HandleCancellation();
			});
		}

		/// <summary>
		/// Always visible, regardless of state.
		/// </summary>
		public bool IsVisible => true;
		public IMobileCommand Command { get; }

		public void Dispose()
		{
			// Cancels before disposing the command, so a running tutorial sees cancellation first.
			_privateCancellationToken.Cancel();
			Command.Dispose();
		}
	}
}
