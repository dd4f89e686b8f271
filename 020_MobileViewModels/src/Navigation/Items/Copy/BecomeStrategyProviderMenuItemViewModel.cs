/*
 * Menu entry for the copy feature that pushes the become-strategy-provider tab when tapped. Its
 * visibility comes from the build's IsCopyEnabled flag and its title from a localized string, each
 * held in a calculated field. A culture change refreshes only the title. The command is built by
 * the injected relay command factory and is disposed with the item.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Mobile.ViewModels.Commands;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Mobile.LocalizedStrings;
using Common.Domain.Application.Configuration;

namespace Mobile.ViewModels.Navigation.Items.Copy
{
    [Export(InstanceKind.PerDependency, typeof(IBecomeStrategyProviderMenuItemViewModel))]
    public class BecomeStrategyProviderMenuItemViewModel : MenuItemViewModelBase, IBecomeStrategyProviderMenuItemViewModel
    {
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly INavigationService _navigationService;
        private readonly ICalculatedField<string> _title;

        public BecomeStrategyProviderMenuItemViewModel(INavigationService navigationService,
            IMobileRelayCommandFactory commandFactory,
            IBuildConfiguration buildConfiguration,
            ICurrentCultureService currentCultureService) 
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();
            
            _navigationService = navigationService;
            Command = commandFactory.Create(Execute);
            // The visibility delegate reads the build configuration; this class never calls
            // Refresh on this field.
            _isVisibleField = CalculatedFields.CreateCalculatedField(this, "IsVisible", () => buildConfiguration.IsCopyEnabled);
            // The field names are passed as string literals here, while the sibling items use
            // nameof.
            _title = CalculatedFields.CreateCalculatedField(this, "Title", () => MobileStrings.CopyView_BecomeStrategyProvider);
        }
        
        public override bool IsVisible => _isVisibleField.Value;
        public override event Action? IsVisibleChanged;

        public override string Title => _title.Value;
        public override MenuIconType? MenuIconType => Navigation.MenuIconType.BecomeProvider;

        protected override void OnCurrentCultureChanged()
        {
            // Refreshing re-reads the localized string, so the title follows the new culture.
            _title.Refresh();
        }

        private void Execute()
        {
            _navigationService.Push(typeof(BecomeStrategyProviderTabViewModel));
        }
        
        public override void Dispose()
        {
            Command?.Dispose();

            base.Dispose();
        }
    }
}
