/*
 * Hosts the period selector as a tabbed page whose initially selected tab matches the kind of the
 * chart's current period. The kind is read once in the constructor; InitializeAsync hands it to
 * the base as the desired tab, then builds the tab collection and adds its tabs. Dispose releases
 * that collection before the base.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Tutorial;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Chart.Commands;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Chart.Settings.Period;

[Export(InstanceKind.PerDependency, typeof(IPeriodSelectorTabbedViewModel), typeof(PeriodSelectorTabbedViewModel))]
public class PeriodSelectorTabbedViewModel : TabbedPageViewModel<PeriodSelectorTabKind>, IPeriodSelectorTabbedViewModel
{
	private readonly IFactory<IPeriodSelectorTabCollection> _periodSelectorTabCollectionFactory;
	private readonly PeriodSelectorTabKind _selectedTabKind;
	private IPeriodSelectorTabCollection _periodSelectorTabCollection;

	public PeriodSelectorTabbedViewModel(
		IFactory<IPeriodSelectorTabCollection> periodSelectorTabCollectionFactory,
		IMainThreadDispatcher mainThreadDispatcher,
		IPrivateCancellationTokenFactory privateCancellationTokenFactory,
		IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
		ITutorialAvailabilityValueSource tutorialAvailabilityValueSource,
		IScreenAnalyticService screenAnalyticService,
		IChartFramePeriodContext chartFramePeriodContext) : base(
		mainThreadDispatcher,
		privateCancellationTokenFactory,
		fluidOnBoardingRibbonViewModelFactory,
		tutorialAvailabilityValueSource,
		screenAnalyticService)
	{
		_periodSelectorTabCollectionFactory = periodSelectorTabCollectionFactory;
		// The period's frame type is converted with ToTabKind once here, and this value is not
		// refreshed if the period changes later.
		PeriodSelectorTabKind framePeriodTypeTabKind =
			chartFramePeriodContext.ChartFramePeriod.FramePeriodType.ToTabKind();
		_selectedTabKind = framePeriodTypeTabKind;
	}

	public override string Title { get; } = MobileStrings.SelectTimeFrameDialog_SelectPeriod;

	/// <summary>
	/// Maps each of the four tab kinds to the interface of the tab the collection creates for it.
	/// </summary>
	protected override Dictionary<PeriodSelectorTabKind, System.Type> TabKindToViewModelTypeDictionary { get; } =
		new()
		{
			[PeriodSelectorTabKind.Standard] = typeof(IPeriodSelectorStandardTabViewModel),
			[PeriodSelectorTabKind.Tick] = typeof(IPeriodSelectorTickTabViewModel),
			[PeriodSelectorTabKind.Renko] = typeof(IPeriodSelectorRenkoTabViewModel),
			[PeriodSelectorTabKind.Range] = typeof(IPeriodSelectorRangeTabViewModel)
		};

	protected override async Task InitializeAsync(
		TabbedViewModelInitParameters<PeriodSelectorTabKind> parameters,
		IPublicCancellationToken cancellationToken)
	{
		// DesiredTabKind is overwritten before base initialization, so any kind the caller passed
		// in is replaced by the current period's kind.
		parameters.DesiredTabKind = _selectedTabKind;
		await base.InitializeAsync(parameters, cancellationToken);
		// Tabs are created only after the base has initialized, and the collection is kept so it
		// can be disposed with the page.
		_periodSelectorTabCollection = _periodSelectorTabCollectionFactory.Create();
		AddTabs(_periodSelectorTabCollection.AvailableTabs);
	}

	public override void Dispose()
	{
		// The null check covers disposal before InitializeAsync has created the collection.
		_periodSelectorTabCollection?.Dispose();
		base.Dispose();
	}
}
