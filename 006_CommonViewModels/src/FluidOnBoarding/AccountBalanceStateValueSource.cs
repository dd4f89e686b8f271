/*
 * Derives an account balance state from the activation flag and the USD equity: None when inactive
 * or equity unknown, Empty at zero or below, Low under 100, Normal otherwise. Falls out of Normal
 * are published as soon as equity invalidates, but a rise into Normal is held back: the equity
 * handler skips that invalidation, and the once-a-second clock tick publishes it only after 60
 * seconds. The two inner value sources come from factories per instance, so this object owns and
 * disposes them.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Time;
using Common.Domain.ValueSources;
using Core.Container;
using Core.Container.Attributes;
using static Core.Framework.Extension.Extensions.NumberToTimeSpanExtensions;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.FluidOnBoarding;

[Export(InstanceKind.PerDependency, typeof(IAccountBalanceStateValueSource))]
public class AccountBalanceStateValueSource : ValueSourcePerDependency<AccountBalanceState>,
    IAccountBalanceStateValueSource
{
    /// <summary>
    /// Equity of 99.99 gives Low and 100 gives Normal; 0 or anything negative gives Empty.
    /// </summary>
    private const int NormalEquityLevel = 100;
    private const int EmptyEquityLevel = 0;

    private readonly ITimeService _timeService;
    private readonly IActiveStateClockService _activeStateClockService;

    private readonly IAccountEquityInUsdValueSource _accountEquityInUsdValueSource;
    private readonly IIsAccountActivatedValueSource _isAccountActivatedValueSource;

    /// <summary>
    /// Server time when a tick first saw a pending rise to Normal; null while no rise is pending,
    /// and cleared by each equity invalidation that is not such a rise.
    /// </summary>
    private DateTime? _normalLevelStartTime;

    private readonly SecondPassedEventListener _secondPassedEventListener;

    public AccountBalanceStateValueSource(IFactory<IAccountEquityInUsdValueSource> accountEquityInUsdValueSourceFactory,
        IFactory<IIsAccountActivatedValueSource> isAccountActivatedValueSourceFactory,
        ITimeService timeService,
        IActiveStateClockService activeStateClockService) :
        base(ThreadKind.NotImportant)
    {
        _timeService = timeService;
        _activeStateClockService = activeStateClockService;

        _accountEquityInUsdValueSource = accountEquityInUsdValueSourceFactory.Create();
        _accountEquityInUsdValueSource.Invalidated += OnEquityInUsdInvalidated;

        _isAccountActivatedValueSource = isAccountActivatedValueSourceFactory.Create();
        _isAccountActivatedValueSource.Invalidated += OnIsAccountActivatedInvalidated;


        // The listener is kept in a field so Dispose can remove the same instance.
        _secondPassedEventListener = new SecondPassedEventListener(OnSecondPassed);
        _activeStateClockService.SecondPassedEvent.AddListener(_secondPassedEventListener);
    }

    /// <summary>
    /// Activation changes invalidate directly, bypassing the 60-second hold that equity changes
    /// get.
    /// </summary>
    private void OnIsAccountActivatedInvalidated()
    {
        Invalidate();
    }

    private void OnEquityInUsdInvalidated()
    {
        // True when the recomputed state is Normal but the published one is not, such as equity
        // moving from 80 to 150; that rise is left to OnSecondPassed, and the timer is not reset.
        var isInactiveStateChanged = CalculateValue() == AccountBalanceState.Normal && Value != AccountBalanceState.Normal;

        if (isInactiveStateChanged)
            return;

        // Any other equity change, including a fall back to Low while a rise is pending, restarts
        // the hold from scratch.
        _normalLevelStartTime = null;

        Invalidate();
    }

    protected override AccountBalanceState CalculateValue()
    {
        int equityLevel = NormalEquityLevel;

        var equity = _accountEquityInUsdValueSource.Value;
        // Activation is checked before equity, so a deactivated account reports None even with a
        // known balance.
        if (!_isAccountActivatedValueSource.Value)
            return AccountBalanceState.None;

        if (!equity.HasValue)
            return AccountBalanceState.None;

        if (equity <= EmptyEquityLevel)
            return AccountBalanceState.Empty;

        if (equity < equityLevel)
            return AccountBalanceState.Low;

        return AccountBalanceState.Normal;
    }

    private void OnSecondPassed()
    {
        // Nothing to do once Normal is published; falls are handled by the equity handler.
        if (Value == AccountBalanceState.Normal)
            return;

        if (CalculateValue() != AccountBalanceState.Normal)
            return;

        // The hold starts at the first tick that sees the pending rise, not at the equity change
        // itself.
        _normalLevelStartTime ??= _timeService.ServerUtcNow;
        // With a start time T, the first tick at or after T plus 60 seconds invalidates and
        // publishes Normal; earlier ticks do nothing.
        if (_normalLevelStartTime + _minTimeForNormalLevel <= _timeService.ServerUtcNow)
            Invalidate();
    }

    public override void Dispose()
    {
        // Handlers are removed first, then the owned inner sources are disposed, then the clock
        // listener is removed, then the base.
        _isAccountActivatedValueSource.Invalidated -= OnIsAccountActivatedInvalidated;
        _accountEquityInUsdValueSource.Invalidated -= OnEquityInUsdInvalidated;

        _isAccountActivatedValueSource.Dispose();
        _accountEquityInUsdValueSource.Dispose();

        _activeStateClockService.SecondPassedEvent.RemoveListener(_secondPassedEventListener);

        base.Dispose();
    }

    private static readonly TimeSpan _minTimeForNormalLevel = 60.Seconds();
}
