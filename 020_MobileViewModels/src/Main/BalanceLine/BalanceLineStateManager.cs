/*
 * Tracks which balance-line page is selected and which pages are currently available, keeping the
 * selection in BalanceLineStateMemento. The available list starts from a fixed order and drops the
 * bonuses page when no bonuses exist. It drops the USD page when the deposit asset is not ready or
 * is named "USD". The list is rebuilt whenever either source reports a change, and afterwards the
 * selection moves to the first page if it fell out of the list. NextPage and PreviousPage cycle
 * through the list with wrap-around.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Assets.DepositAsset;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Persistence;

namespace Mobile.ViewModels.Main.BalanceLine;

[Export(InstanceKind.Single, typeof (IBalanceLineStateManager))]
public class BalanceLineStateManager : IBalanceLineStateManager, IDisposable
{
    private readonly IBonusesExistValueSource _bonusesExistValueSource;
    private readonly IDepositAssetProvider _depositAssetProvider;
    private readonly BalanceLineStateMemento _memento;
    private BalanceLineState[] _states;
    /// <summary>
    /// This is the fixed display order, and filtering keeps it. The balance, free-margin and
    /// trading-sessions pages are never excluded, so States always has three to five entries.
    /// </summary>
    private readonly BalanceLineState[] _allStates = new BalanceLineState[]
    {
        BalanceLineState.BalancePage,
        BalanceLineState.BalanceInUsdPage,
        BalanceLineState.FreeMarginPage,
        BalanceLineState.BonusesPage,
        BalanceLineState.TradingSessionsPage
    };

    public BalanceLineStateManager(BalanceLineStateMemento memento, IBonusesExistValueSource bonusesExistValueSource, IDepositAssetProvider depositAssetProvider)
    {
        _memento = memento;
        _bonusesExistValueSource = bonusesExistValueSource;
        _depositAssetProvider = depositAssetProvider;
        _bonusesExistValueSource.Invalidated += new Action(RefreshStatesCollection);
        _depositAssetProvider.IsReadyChanged += new Action(RefreshStatesCollection);
        // Runs once here, so _states is filled and State is validated before anything reads them.
        RefreshStatesCollection();
    }

    /// <inheritdoc />
    public event Action StatesChanged;

    /// <inheritdoc />
    public event Action Changed;

    /// <inheritdoc />
    public BalanceLineState State
    {
        get
        {
            return _memento.State;
        }
        private set
        {
            if (_memento.State == value)
            {
                return;
            }
            _memento.State = value;
            Changed.Raise();
        }
    }

    /// <inheritdoc />
    public BalanceLineState[] States
    {
        get
        {
            return _states;
        }
        private set
        {
            // This is a reference comparison, and GetStates returns a new array each time, so
            // every rebuild raises StatesChanged even when the contents are the same.
            if (_states != value)
            {
                _states = value;
                StatesChanged.Raise();
            }
        }
    }

    /// <inheritdoc />
    public void NextPage()
    {
        // Wraps from the last page to the first. For example, with three pages and the third
        // selected, (2 + 1) % 3 = 0.
        var nextIndex = (States.IndexOf(State) + 1) % States.Length;
        State = States[nextIndex];
    }

    /// <inheritdoc />
    public void PreviousPage()
    {
        var currentIndex = States.IndexOf(State);
        // Wraps from the first page to the last. For example, with four pages, index 0 goes to 3.
        var previousIndex = currentIndex > 0 ? currentIndex - 1 : States.Length - 1;
        State = States[previousIndex];
    }

    private BalanceLineState[] GetStates()
    {
        var excludedStates = new List<BalanceLineState>();
        if (!_bonusesExistValueSource.Value)
        {
            excludedStates.Add(BalanceLineState.BonusesPage);
        }
        if (_depositAssetProvider.IsNotReady() || (_depositAssetProvider.IsReady && _depositAssetProvider.DepositAsset.Name == "USD"))
        {
            excludedStates.Add(BalanceLineState.BalanceInUsdPage);
        }
        return _allStates.Where(x => !excludedStates.Contains(x)).ToArray();
    }

    private void ChangeStateIfNeeded()
    {
        if (!States.Contains(State))
        {
            // First cannot throw here, because States always holds the three pages that are never
            // excluded.
            State = States.First();
        }
    }

    private void RefreshStatesCollection()
    {
        // States is replaced before the selection is corrected, so StatesChanged listeners may
        // briefly see a State that is no longer in States. Changed follows only if the correction
        // moves the selection.
        States = GetStates();
        ChangeStateIfNeeded();
    }

    /// <inheritdoc />
    public void Dispose()
    {
        _bonusesExistValueSource.Invalidated -= new Action(RefreshStatesCollection);
        _depositAssetProvider.IsReadyChanged -= new Action(RefreshStatesCollection);
    }
}
