/*
 * Creates a TargetProtectionsViewModel for a given symbol, size and target context. It passes
 * along the services and factories it received at construction. The limited-risk value source is a
 * single injected instance that every created view model shares, while the other factories create
 * per-view-model objects inside the view model's constructor. Each created view model is the
 * caller's to dispose.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Common.Domain.ValueSources;
using Common.ViewModels.Protection.StopLoss;
using Mobile.ViewModels.Chart.Targets.ActionSheet;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Protection.StopLoss;

namespace Mobile.ViewModels.Targets.Trade;

/// <summary>
/// Exported with InstanceKind.Single for ITargetProtectionsViewModelFactory, so its injected
/// dependencies are held across every Create call.
/// </summary>
[Export(InstanceKind.Single, typeof(ITargetProtectionsViewModelFactory))]
public class TargetProtectionsViewModelFactory(
	IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource,
	IMobileRelayCommandFactory mobileRelayCommandFactory,
	ITradeSideContextFactory tradeSideContextFactory,
	ISubtitleValueSourceFactory subtitleValueSourceFactory,
	ITargetProtectionValueSourceFactory protectionValueSourceFactory,
	IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
	ITargetProtectionPopupService popupService,
	IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory)
	: ITargetProtectionsViewModelFactory
{
	private readonly IGuaranteedStopLossStateValueSourceFactory _guaranteedStopLossStateValueSourceFactory = guaranteedStopLossStateValueSourceFactory;
	private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
	private readonly IMobileIsGuaranteedStopLossAllowedValueSourceFactory _mobileIsGuaranteedStopLossAllowedValueSourceFactory = mobileIsGuaranteedStopLossAllowedValueSourceFactory;
	private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory = mobileRelayCommandFactory;
	private readonly ITargetProtectionPopupService _popupService = popupService;
	private readonly ITargetProtectionValueSourceFactory _protectionValueSourceFactory = protectionValueSourceFactory;
	private readonly ISubtitleValueSourceFactory _subtitleValueSourceFactory = subtitleValueSourceFactory;
	private readonly ITradeSideContextFactory _tradeSideContextFactory = tradeSideContextFactory;

	/// <summary>
	/// The constructor expects the size context between the limited-risk source and the target
	/// context. The argument order here follows the constructor's order, not this method's.
	/// </summary>
	public ITargetProtectionsViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, ITargetContext targetContext) => new TargetProtectionsViewModel(symbolContext, _isLimitedRiskAccountEagerValueSource, sizeContext, targetContext, _mobileRelayCommandFactory, _tradeSideContextFactory, _subtitleValueSourceFactory, _protectionValueSourceFactory, _guaranteedStopLossStateValueSourceFactory, _popupService, _mobileIsGuaranteedStopLossAllowedValueSourceFactory);
}
