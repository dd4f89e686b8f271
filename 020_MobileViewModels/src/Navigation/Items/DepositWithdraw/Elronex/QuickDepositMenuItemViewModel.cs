/*
 * Menu entry for quick deposit, shown only while the cloud credentials repository holds at least
 * one Live-environment credential. A change to the credentials refreshes the visibility field, and
 * that field's Changed event is re-raised as IsVisibleChanged so the menu can react. A culture
 * change refreshes the localized title. The command comes from the injected factory, and Dispose
 * unhooks from the repository and disposes the command before the base dispose runs.
 */
using System;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Repositories.Account;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Navigation.Items.Commands.Elronex;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Navigation.Items.DepositWithdraw.Elronex
{
    [Export(InstanceKind.PerDependency, typeof(IQuickDepositMenuItemViewModel))]
    public class QuickDepositMenuItemViewModel : MenuItemViewModelBase, IQuickDepositMenuItemViewModel
    {
        private readonly ICloudCredentialsRepository _cloudCredentialsRepository;
        private readonly ICalculatedField<bool> _isVisible;
        private readonly ICalculatedField<string> _title;

        public QuickDepositMenuItemViewModel(IFactory<IOpenQuickDepositCommand> openQuickDepositCommandFactory,
            ICloudCredentialsRepository cloudCredentialsRepository,
            ICurrentCultureService currentCultureService)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();

            _cloudCredentialsRepository = cloudCredentialsRepository;
            // Each menu item gets its own command instance, which the item owns and disposes.
            Command = openQuickDepositCommandFactory.Create();
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => MobileStrings.QuickDeposit);
            _isVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), CalculateIsVisible);

            _isVisible.Changed += RaiseIsVisibleChanged;
            _cloudCredentialsRepository.Credentials.Changed += OnCloudCredentialsChanged;
        }
        
        public override bool IsVisible => _isVisible.Value;
        public override event Action? IsVisibleChanged;

        public override string Title => _title.Value;
        public override MenuIconType? MenuIconType => Navigation.MenuIconType.Deposit;

        protected override void OnCurrentCultureChanged()
        {
            _title.Refresh();
        }
        
        private void OnCloudCredentialsChanged()
        {
            _isVisible.Refresh();
        }

        private void RaiseIsVisibleChanged()
        {
            IsVisibleChanged.Raise();
        }

        private bool CalculateIsVisible()
        {
            // A single Live entry is enough: one Live credential among several others makes the
            // item visible, while an empty collection or one with no Live entry hides it.
            return _cloudCredentialsRepository.Credentials.Any(credentials => credentials.EnvironmentType == EnvironmentType.Live);
        }
        
        public override void Dispose()
        {
            // Without this the repository's Changed event would keep a reference to the disposed
            // item and keep refreshing its field.
            _cloudCredentialsRepository.Credentials.Changed -= OnCloudCredentialsChanged;
            Command?.Dispose();

            base.Dispose();
        }
    }
}
