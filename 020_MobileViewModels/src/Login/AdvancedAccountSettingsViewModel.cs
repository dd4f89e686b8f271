/*
 * Holds the advanced account-creation choices (leverage, swap-free, hedging or netting
 * arrangement, expanded state) in thread-safe fields, each seeded from the properties storage and
 * written back to it when it changes. Changes to leverage, arrangement and swap-free also raise
 * ValueChanged. The expanded state is only written back to storage. The leverage list is computed
 * from an integer value source in reverse order. When that source is invalidated, the list is
 * refreshed and the leverage is reset to a default chosen through a fallback chain. The
 * constructor's order matters, because later fields read values that earlier ones produce.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.ValueSources;
using Common.ViewModels.Login;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Extensions;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Domain.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Threading;
using AccountType = Core.GuiSettings.Model.AccountCreation.AccountType;

namespace Mobile.ViewModels.Login
{
    public class AdvancedAccountSettingsViewModel : ViewModel, IAdvancedAccountSettingsViewModel, IDisposable
    {
        private readonly ICreateAccountDefaultLeverageProvider _createAccountDefaultLeverageProvider;
        private readonly IMobileThreadSafeField<bool> _isExpanded;
        private readonly IMobileThreadSafeField<bool> _isSwapFree;
        private readonly IMobileThreadSafeField<LeverageViewModel> _leverage;
        private readonly ICalculatedField<IEnumerable<LeverageViewModel>> _leverages;
        private readonly IValueSource<int[]> _leveragesValueSource;
        private readonly ICreateAccountPropertiesStorage _propertiesStorage;
        private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<AccountArrangementType>> _selectedAccountArrangementTypeField;
        private readonly ICreateAccountSettings _settings;

        public AdvancedAccountSettingsViewModel(ICreateAccountSettings createAccountSettings,
            IValueSource<int[]> leveragesValueSource,
            ICreateAccountPropertiesStorage propertiesStorage,
            IIsSwapFreeEnabledProvider swapFreeEnabledProvider,
            ICreateAccountDefaultLeverageProvider createAccountDefaultLeverageProvider)
        {
            _settings = createAccountSettings;
            // The options are built before the selected-arrangement field, because
            // GetDefaultAccountArrangementType searches this array.
            AccountArrangements = GetAllAccountArrangementTypes(_settings.AllowedAccountTypes).ToArray();
            _leveragesValueSource = leveragesValueSource;
            _propertiesStorage = propertiesStorage;
            _createAccountDefaultLeverageProvider = createAccountDefaultLeverageProvider;
            // Only the Both case produces two options, so with any other setting there is nothing
            // to choose between and the picker is hidden.
            IsAccountArrangementTypeVisible = _settings.AllowedAccountTypes == AccountType.Both;

            // The calculated list is created before _leverage, because GetDefaultLeverageViewModel
            // reads Leverages when it picks the initial value.
            _leverages = CalculatedFields.CreateCalculatedField(this, nameof(Leverages), CalculateLeverages);

            _leverage = MobileThreadSafeFields.CreateMutable(this, GetDefaultLeverageViewModel(), OnLeverageChanged);
            _isSwapFree = MobileThreadSafeFields.CreateMutable(this, _propertiesStorage.IsSwapFree, OnIsSwapFreeChanged);
            IsSwapFreeEnabled = swapFreeEnabledProvider.IsSwapFreeEnabled;

            _selectedAccountArrangementTypeField
                = MobileThreadSafeFields.CreateMutable(this, GetDefaultAccountArrangementType(),
                    OnAccountArrangementTypeChanged);

            // The subscription is made after _leverage exists, because the handler assigns
            // Leverage.
            _leveragesValueSource.Invalidated += OnLeveragesCollectionChanged;

            // Expansion is written back to storage but raises no ValueChanged, so it does not
            // count as a settings edit.
            _isExpanded = MobileThreadSafeFields.CreateMutable(this, _propertiesStorage.AreAdvancedSettingsExpanded,
                OnIsExpandedChanged);

            ToggleIsExpandedCommand = new MobileRelayCommand(ToggleIsExpanded);
        }

        public bool IsExpanded
        {
            get => _isExpanded.Get();
            private set => _isExpanded.Set(value);
        }

        //Not an unused property
        public MobileRelayCommand ToggleIsExpandedCommand { get; }

        public event Action ValueChanged;

        public IEnumerable<LeverageViewModel> Leverages => _leverages.Value;

        public LeverageViewModel Leverage
        {
            get => _leverage.Get();
            set => _leverage.Set(value);
        }

        public IEnumerable<IListOptionViewModelWithValue<AccountArrangementType>> AccountArrangements { get; }

        public IListOptionViewModelWithValue<AccountArrangementType> SelectedAccountArrangementType
        {
            get => _selectedAccountArrangementTypeField.Get();
            set => _selectedAccountArrangementTypeField.Set(value);
        }

        public bool IsAccountArrangementTypeVisible { get; }

        public bool IsSwapFree
        {
            get => _isSwapFree.Get();
            set => _isSwapFree.Set(value);
        }

        public bool IsSwapFreeEnabled { get; }

        /// <summary>
        /// Matches the stored arrangement against the options. If none matches, the first option is
        /// used, which is Hedging whenever it is allowed. First throws if the options array is
        /// empty.
        /// </summary>
        private IListOptionViewModelWithValue<AccountArrangementType> GetDefaultAccountArrangementType()
        {
            var defaultAccountArrangementViewModel =
                AccountArrangements.SingleOrDefault(a => a.Value == _propertiesStorage.AccountArrangementType);

            return defaultAccountArrangementViewModel ?? AccountArrangements.First();
        }

        private void OnIsExpandedChanged(bool latestValue)
        {
            _propertiesStorage.AreAdvancedSettingsExpanded = latestValue;
        }

        private void ToggleIsExpanded()
        {
            IsExpanded = !IsExpanded;
        }

        private void OnLeverageChanged(LeverageViewModel latestValue)
        {
            _propertiesStorage.Leverage = (int)latestValue.Value;
            // Raised only after storage is updated, so listeners read the new value.
            ValueChanged.Raise();
        }

        private void OnAccountArrangementTypeChanged(IListOptionViewModelWithValue<AccountArrangementType> latestValue)
        {
            _propertiesStorage.AccountArrangementType = latestValue.Value;
            ValueChanged.Raise();
        }

        /// <summary>
        ///     Создает упорядоченный список типов позиций, на которые разрешено создавать торговые счета
        /// </summary>
        /// <returns>
        ///     <see cref="IEnumerable{IListOptionViewModelWithValue{AccountArrangementType}}" />
        /// </returns>
        private static IEnumerable<IListOptionViewModelWithValue<AccountArrangementType>>
            GetAllAccountArrangementTypes(AccountType accountType)
        {
            // Hedging is yielded before Netting, so with Both it comes first in the list and is
            // the fallback default.
            if (accountType == AccountType.OnlyGross || accountType == AccountType.Both)
            {
                yield return new ListOptionViewModelWithValue<AccountArrangementType>(MobileStrings.HedgingDefault,
                    AccountArrangementType.Hedging);
            }

            if (accountType == AccountType.OnlyNet || accountType == AccountType.Both)
            {
                yield return new ListOptionViewModelWithValue<AccountArrangementType>(MobileStrings.Netting,
                    AccountArrangementType.Netting);
            }
        }

        private void OnLeveragesCollectionChanged()
        {
            // The list is refreshed before the default is chosen, so the default is looked up
            // among the new instances.
            _leverages.Refresh();
            Leverage = GetDefaultLeverageViewModel();
        }

        private IEnumerable<LeverageViewModel> CalculateLeverages()
        {
            // Values are reversed and materialized once. For example, a source of [1, 50, 100]
            // gives view models 100, 50, 1, and later reads return the same instances, which lets
            // the Leverage selection match an item in the list.
            return _leveragesValueSource.Value.Reverse().Select(i => new LeverageViewModel(i)).ToArray();
        }

        private void OnIsSwapFreeChanged(bool latestValue)
        {
            _propertiesStorage.IsSwapFree = latestValue;
            ValueChanged.Raise();
        }

        /// <summary>
        /// The order is: the provider's leverage if it is in the list; otherwise the settings
        /// default when it is positive (wrapped in a new view model if the list is empty, or the
        /// matching item); otherwise the first item; otherwise a leverage of 1. Example: with list
        /// 100, 50, 1, provider 200 and default 50, the result is the existing 50 item; with
        /// default 0 it is 100.
        /// </summary>
        private LeverageViewModel GetDefaultLeverageViewModel()
        {
            var leverage = _createAccountDefaultLeverageProvider.Leverage;
            var first = Leverages.FirstOrDefault(l => l.Value == leverage);
            if (first != null)
            {
                return first;
            }

            if (_settings.DefaultLeverage > 0)
            {
                if (!Leverages.Any())
                {
                    return new LeverageViewModel(_settings.DefaultLeverage);
                }

                var firstOrDefault = Leverages.FirstOrDefault(l => l.Value == _settings.DefaultLeverage);
                if (firstOrDefault != null)
                {
                    return firstOrDefault;
                }
            }

            return Leverages.Any() ? Leverages.First() : new LeverageViewModel(1);
        }

        public void Dispose()
        {
            // Unsubscribing first stops a late invalidation from writing into fields that are
            // already disposed.
            _leveragesValueSource.Invalidated -= OnLeveragesCollectionChanged;
            _leverage.Dispose();
            _selectedAccountArrangementTypeField.Dispose();
            _isSwapFree.Dispose();
            ToggleIsExpandedCommand.Dispose();
            _isExpanded.Dispose();
        }
    }
}
