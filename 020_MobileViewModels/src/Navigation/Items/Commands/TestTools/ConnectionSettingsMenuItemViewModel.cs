/*
 * Test-tool menu entry titled "Connection settings" that pushes the server parameters screen when
 * tapped. Its visibility comes from a calculated field whose delegate returns true, and that
 * field's Changed event is forwarded as IsVisibleChanged. Dispose releases the command and that
 * subscription before the base dispose runs.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ServerParameters;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
#pragma warning disable 67
	[Export(InstanceKind.PerDependency, typeof(IConnectionSettingsMenuItemViewModel))]
    public class ConnectionSettingsMenuItemViewModel : MenuItemViewModelBase, IConnectionSettingsMenuItemViewModel
    {
        private readonly ICalculatedField<bool> _isVisible;
        private readonly INavigationService _navigationService;

        public ConnectionSettingsMenuItemViewModel(INavigationService navigationService,
            ICurrentCultureService currentCultureService)
            : base(currentCultureService)
        {
            // The calculated field and the relay command are created here, so construction is
            // asserted to run on the main thread.
            ThreadAssert.IsMain();

            _navigationService = navigationService;
            _isVisible = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), CalculateVisibility);
            
            Command = new MobileRelayCommand(Execute);

            _isVisible.Changed += RaiseIsVisibleChanged;
        }
        
        public override bool IsVisible => _isVisible.Value;
        public override event System.Action? IsVisibleChanged;

        /// <summary>
        /// The title is a fixed literal, so OnCurrentCultureChanged has nothing to refresh and is
        /// left empty.
        /// </summary>
        public override string Title => "Connection settings";
        public override MenuIconType? MenuIconType => Navigation.MenuIconType.Settings;

        protected override void OnCurrentCultureChanged()
        {
        }

        private void RaiseIsVisibleChanged()
        {
            IsVisibleChanged.Raise();
        }
        
        private bool CalculateVisibility()
        {
            return true;
        }

        private void Execute()
        {
            _navigationService.Push(typeof(ServerParametersViewModel));
        }
        
        public override void Dispose()
        {
            Command?.Dispose();
            // Unhooking before base.Dispose stops the field from calling back into an item that
            // has already been disposed.
            _isVisible.Changed -= RaiseIsVisibleChanged;

            base.Dispose();
        }
    }
}
