/*
 * One selectable symbol row, kept in step with a shared collection of selected symbol ids in both
 * directions. Toggling the row adds or removes its id, and any change to the collection sets
 * IsSelected from it again. The label shows the symbol name, plus a positions count while the row
 * is selected.
 */
using Common.Domain.Repositories.Collections;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trading.Positions;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Connection;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.PerDependency, typeof(ISelectableSymbolViewModel))]
    public class SelectableSymbolViewModel : ViewModel, ISelectableSymbolViewModel, IRepositoryItemsChangedEventListener
    {
        private readonly IDevFailService _devFailService;
        private readonly IMobileThreadSafeField<bool> _isSelectedField;
        /// <summary>
        /// Shared with other rows and the owner; any of them may change it, and this row follows
        /// through OnCollectionChanged.
        /// </summary>
        private readonly IRepositoryItemsCollection<long> _selectedSymbolModelIds;
        private readonly string _symbolModelName;
        private readonly ICalculatedField<string> _symbolNameWithPositionsCountField;
        private bool _disposed;
        private int _positionsCount;

        public SelectableSymbolViewModel(
            ISymbol symbolModel,
            IRepositoryItemsCollection<long> selectedSymbolModelIds,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IDevFailService devFailService)
        {
            SymbolModelId = symbolModel.Id;
            _symbolModelName = symbolModel.Name;
            _selectedSymbolModelIds = selectedSymbolModelIds;
            _devFailService = devFailService;
            _symbolNameWithPositionsCountField = CalculatedFields.CreateCalculatedField(this, nameof(SymbolNameWithPositionsCount),
                CalculateSymbolNameWithPositionsCount, _symbolModelName);
            // The initial state comes from the shared collection; OnIsSelectedChanged writes later
            // changes back to it.
            _isSelectedField = MobileThreadSafeFields.CreateMutable(this, _selectedSymbolModelIds.Contains(SymbolModelId), OnIsSelectedChanged);
            ToggleSelectedCommand = mobileRelayCommandFactory.Create(ToggleIsSelected);

            _selectedSymbolModelIds.ChangedEvent.AddListener(this);
        }

        #region ISelectableSymbolViewModel Members

        /// <summary>
        /// Runs after any change to the shared ids, including changes made by this row, and reads
        /// this row's state back from them.
        /// </summary>
        public void OnCollectionChanged()
        {
            IsSelected = _selectedSymbolModelIds.Contains(SymbolModelId);
        }

        public bool IsSelected
        {
            get
            {
                return _isSelectedField.Get();
            }

            set
            {
                _isSelectedField.Set(value);
            }
        }

        public string SymbolNameWithPositionsCount => _symbolNameWithPositionsCountField.Value;

        public IMobileCommand ToggleSelectedCommand { get; }

        public long SymbolModelId { get; }

        /// <summary>
        /// The count is stored even while the row is unselected, but the label shows it only when
        /// selected.
        /// </summary>
        public void SetPositionsCount(int count)
        {
            _positionsCount = count;

            _symbolNameWithPositionsCountField.Refresh();
        }

        private string CalculateSymbolNameWithPositionsCount()
        {
            // With 4 positions, a selected row shows the name followed by " (4)" and an unselected
            // row shows the name alone. A null name gives an empty string when unselected.
            return IsSelected ? $"{_symbolModelName} ({_positionsCount})" : _symbolModelName ?? string.Empty;
        }

        private void OnIsSelectedChanged(bool isSelected)
        {
            // The Contains checks keep the update one-way: when OnCollectionChanged sets
            // IsSelected from the collection, the collection already agrees, so no duplicate is
            // added and no second change is raised.
            if (isSelected && !_selectedSymbolModelIds.Contains(SymbolModelId))
            {
                _selectedSymbolModelIds.Add(SymbolModelId);
            }

            if (!isSelected && _selectedSymbolModelIds.Contains(SymbolModelId))
            {
                _selectedSymbolModelIds.Remove(SymbolModelId);
            }

            // Refreshed because whether the count is shown depends on IsSelected.
            _symbolNameWithPositionsCountField.Refresh();
        }

        private void ToggleIsSelected()
        {
            IsSelected = !IsSelected;
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // A second call is reported through the dev fail service and then returns, without
            // unsubscribing or disposing anything again.
            if (_disposed)
            {
                _devFailService.FailIfNeeded($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");

                return;
            }

            _disposed = true;

            _selectedSymbolModelIds.ChangedEvent.RemoveListener(this);

            _isSelectedField.Dispose();

            ToggleSelectedCommand.Dispose();
        }

        #endregion
    }
}
