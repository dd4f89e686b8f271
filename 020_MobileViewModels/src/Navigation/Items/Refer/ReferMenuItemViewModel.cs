/*
 * Share or partner-center menu entry whose behaviour depends on a refer menu type value source.
 * The item creates that source for itself from a factory and disposes it along with itself. The
 * type picks the title, the visibility rule and the screen pushed on tap. Connection status and
 * trading account updates affect only visibility, while a type change refreshes both visibility
 * and title. Visibility changes are raised through IsVisibleChanged by the callback passed to the
 * calculated field.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Account;
using Common.Domain.ValueSources;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Main.ConnectionStatus;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.SimpleShare;

namespace Mobile.ViewModels.Navigation.Items.Refer
{
    [Export(InstanceKind.PerDependency, typeof(IReferMenuItemViewModel))]
    public class ReferMenuItemViewModel : MenuItemViewModelBase, IReferMenuItemViewModel
    {
        private readonly IConnectionStatusTypeValueSource _connectionStatusTypeValueSource;
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly INavigationService _navigationService;
        private readonly IReferMenuTypeValueSource _referMenuTypeValueSource;
        private readonly ICalculatedField<string> _titleField;
        private readonly ITradingAccountInfo _tradingAccountInfo;


        public ReferMenuItemViewModel(IConnectionStatusTypeValueSource connectionStatusTypeValueSource,
            IFactory<IReferMenuTypeValueSource> referMenuTypeValueSourceFactory,
            IMobileRelayCommandFactory commandFactory,
            INavigationService navigationService,
            ICurrentCultureService currentCultureService,
            ITradingAccountInfo tradingAccountInfo)
            : base (currentCultureService)
        {
            ThreadAssert.IsMain();

            // A private instance from the factory, owned by this item, which is why Dispose
            // disposes it; the other injected services are only unsubscribed.
            _referMenuTypeValueSource = referMenuTypeValueSourceFactory.Create();

            _connectionStatusTypeValueSource = connectionStatusTypeValueSource;
            _navigationService = navigationService;
            _tradingAccountInfo = tradingAccountInfo;

            // The extra callback raises IsVisibleChanged from the field itself, so no separate
            // Changed subscription is added here or removed in Dispose.
            _isVisibleField = CalculatedFields.CreateCalculatedField<bool>(this, nameof(IsVisible), CalculateIsVisible, () => IsVisibleChanged.Raise());
            _titleField = CalculatedFields.CreateCalculatedField<string>(this, nameof(Title), CalculateTitle);

            Command = commandFactory.Create(ShowPartnerProgram);

            _referMenuTypeValueSource.Invalidated += OnReferMenuTypeValueSourceInvalidated;
            _connectionStatusTypeValueSource.Invalidated += RefreshIsVisible;
            _tradingAccountInfo.Updated += RefreshIsVisible;
        }


        #region Properties

        /// <summary>
        /// Read on every calculation, so visibility, title and navigation all use the type current
        /// at that moment.
        /// </summary>
        private ReferMenuType ReferMenuType => _referMenuTypeValueSource.Value;
        #endregion


        #region Implementation of IMenuItemViewModelBase

        public override bool IsVisible => _isVisibleField.Value;


        public sealed override event Action IsVisibleChanged;

        public override string Title => _titleField.Value;


        public override MenuIconType? MenuIconType => Navigation.MenuIconType.Share;
        #endregion


        private void RefreshIsVisible()
        {
            _isVisibleField.Refresh();
        }


        /// <summary>
        /// None hides the item and SimpleShare always shows it. ReferralProgram shows it only when
        /// connected and on a demo account; for example, connected on a non-demo account gives
        /// false. Any other enum value throws.
        /// </summary>
        private bool CalculateIsVisible()
        {
            switch (ReferMenuType)
            {
                case ReferMenuType.None:
                    return false;

                case ReferMenuType.SimpleShare:
                    return true;

                case ReferMenuType.ReferralProgram:
                    return _connectionStatusTypeValueSource.Value == ConnectionStatusType.Connected &&
                           _tradingAccountInfo.Type == EnvironmentType.Demo;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }


        private void OnReferMenuTypeValueSourceInvalidated()
        {
            _isVisibleField.Refresh();
            _titleField.Refresh();
        }


        /// <summary>
        /// Pushes the screen for the current type with a null parameter; for None nothing is
        /// pushed, which matches the item being hidden in that case.
        /// </summary>
        private void ShowPartnerProgram()
        {
            switch (ReferMenuType)
            {
                case ReferMenuType.SimpleShare:
                    _navigationService.Push(typeof(SimpleShareViewModel), null);
                    break;

                case ReferMenuType.ReferralProgram:
                    _navigationService.Push(typeof(ReferTabViewModel), null);
                    break;
            }
        }


        /// <summary>
        /// Returns null for None, the case where CalculateIsVisible hides the item.
        /// </summary>
        private string CalculateTitle()
        {
            switch (ReferMenuType)
            {
                case ReferMenuType.SimpleShare:
                    return MobileStrings.Share;

                case ReferMenuType.ReferralProgram:
                    return MobileStrings.PartnerCenter;

                default:
                    return null;
            }
        }

        #region Override methods

        protected override void OnCurrentCultureChanged()
        {
            _titleField.Refresh();
        }


        /// <summary>
        /// Unsubscribes from all three sources before disposing the owned value source, so no
        /// invalidation reaches the item during teardown.
        /// </summary>
        public override void Dispose()
        {
            _referMenuTypeValueSource.Invalidated -= OnReferMenuTypeValueSourceInvalidated;
            _connectionStatusTypeValueSource.Invalidated -= RefreshIsVisible;
            _tradingAccountInfo.Updated -= RefreshIsVisible;

            _referMenuTypeValueSource.Dispose();

            Command?.Dispose();

            base.Dispose();
        }
        #endregion
    }
}
