/*
 * Full-screen settings page that hosts the chart option list and a single tutorial help toolbar
 * item. The constructor creates both through factories. InitializeAsync passes the page
 * parameter's ShowPositionAndOrderOptions to the list's Initialize, which fills OptionsList, and
 * only then continues with the base page initialization. Dispose releases the list, the toolbar
 * items and finally the base page, which is the reverse of the order in which they were set up.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.PerDependency, "Chart", typeof(IChartOptionsPageViewModel), typeof(ChartOptionsPageViewModel))]
	public sealed class ChartOptionsPageViewModel : PageViewModel<ChartOptionListViewModelParameter>, IChartOptionsPageViewModel, IFullScreenViewModelWithParameter<ChartOptionListViewModelParameter>
	{
		public ChartOptionsPageViewModel(IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory, IFactory<IChartOptionListViewModel> chartOptionListServiceFactory, IFactory<IChartTutorialToolbarItemViewModel> chartTutorialToolbarItemViewModelFactory)
			: base(mainThreadDispatcher, privateCancellationTokenFactory)
		{
			ChartOptionListViewModel = chartOptionListServiceFactory.Create();
			// The toolbar holds exactly one item, the chart tutorial button.
			ToolbarItems = new List<IToolbarItemViewModel>
			{
				chartTutorialToolbarItemViewModelFactory.Create()
			};
		}

		public IChartOptionListViewModel ChartOptionListViewModel { get; }
		public override string Title => MobileStrings.Settings;
		/// <summary>
		/// Fixed screen identifier reported for analytics, independent of the localized title.
		/// </summary>
		public override string AnalyticScreenId => "ChartOptionList";
		public IReadOnlyList<IToolbarItemViewModel> ToolbarItems { get; }

		protected override Task InitializeAsync(ChartOptionListViewModelParameter parameters,
			IPublicCancellationToken cancellationToken)
		{
			// Runs synchronously before the base initialization, so OptionsList is populated by
			// the time the base task is returned.
			ChartOptionListViewModel.Initialize(parameters.ShowPositionAndOrderOptions);
			return base.InitializeAsync(parameters, cancellationToken);
		}

		public override void Dispose()
		{
			ChartOptionListViewModel.Dispose();
			// Disposes every toolbar item in the list.
			ToolbarItems.DisposeAll();
			base.Dispose();
		}
	}
}
