/*
 * Menu entry that asks for a leverage change. It is visible only while the availability value
 * source reports true. A tap closes the main menu and has the leverage service open the chat with
 * a change-leverage message. When the value source is invalidated, the visibility field is
 * refreshed and its Changed event is forwarded as IsVisibleChanged. Dispose removes both
 * subscriptions, disposes the command and then lets the base class drop the culture handler.
 */
using System;
using Core.Container.Attributes;
using Common.ViewModels.Localization;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.LeverageChangeRequest;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Leverage;

namespace Mobile.ViewModels.Navigation.Items.LeverageChangeRequest
{
    [Export(InstanceKind.PerDependency, typeof(ILeverageChangeRequestMenuItemViewModel))]
    public class LeverageChangeRequestMenuItemViewModel : MenuItemViewModelBase, ILeverageChangeRequestMenuItemViewModel
    {
        private readonly ICalculatedField<bool> _isVisibleField;
        private readonly ILeverageChangeRequestAvailabilityValueSource _leverageChangeRequestAvailabilityValueSource;
        private readonly ILeverageChangeRequestService _leverageChangeRequestService;
        private readonly IMainMenuVisibilityService _menuVisibilityService;
        private readonly ICalculatedField<string> _title;


        public LeverageChangeRequestMenuItemViewModel(INavigationCommandFactory navigationCommandFactory,
            ILeverageChangeRequestAvailabilityValueSource leverageChangeRequestAvailabilityValueSource,
            ILeverageChangeRequestService leverageChangeRequestService,
            IMainMenuVisibilityService menuVisibilityService,
            ICurrentCultureService currentCultureService)
            : base(currentCultureService)
        {
            ThreadAssert.IsMain();

            _leverageChangeRequestAvailabilityValueSource = leverageChangeRequestAvailabilityValueSource;
            _leverageChangeRequestService = leverageChangeRequestService;
            _menuVisibilityService = menuVisibilityService;

            Command = navigationCommandFactory.Create(Execute);

            // The field is refreshed from the Invalidated handler, which makes CalculateVisibility
            // read the value source again.
            _isVisibleField = CalculatedFields.CreateCalculatedField(this, nameof(IsVisible), CalculateVisibility);
            _title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => MobileStrings.LeverageChangeRequest);

            // Chain of updates: the value source's Invalidated refreshes the field, and the
            // field's Changed event is relayed to IsVisibleChanged subscribers.
            _isVisibleField.Changed += RaiseIsVisibleFieldChanged;
            _leverageChangeRequestAvailabilityValueSource.Invalidated += OnLeverageChangeRequestAvailabilityValueSourceInvalidated;
        }


        public override bool IsVisible => _isVisibleField.Value;


        public override event Action IsVisibleChanged;


        public override string Title => _title.Value;


        public override MenuIconType? MenuIconType => Navigation.MenuIconType.ChangeLeverage;


        private void OnLeverageChangeRequestAvailabilityValueSourceInvalidated()
        {
            _isVisibleField.Refresh();
        }


        private void RaiseIsVisibleFieldChanged()
        {
            IsVisibleChanged.Raise();
        }


        protected override void OnCurrentCultureChanged()
        {
            _title.Refresh();
        }


        private bool CalculateVisibility()
        {
            return _leverageChangeRequestAvailabilityValueSource.Value;
        }


        /// <summary>
        /// The menu flag is cleared before the await, so the menu closes right away rather than
        /// after the chat request finishes; the request cannot be cancelled because
        /// PublicCancellationToken.None is passed.
        /// </summary>
        private async void Execute()
        {
            _menuVisibilityService.IsOpened = false;
            await _leverageChangeRequestService.OpenChatAndSendChangeLeverageMessageAsync(PublicCancellationToken.None);
        }


        /// <summary>
        /// Unsubscribes first so no refresh reaches a disposed item, then disposes the command and
        /// finally calls base.Dispose to remove the culture handler.
        /// </summary>
        public override void Dispose()
        {
            _isVisibleField.Changed -= RaiseIsVisibleFieldChanged;
            _leverageChangeRequestAvailabilityValueSource.Invalidated -= OnLeverageChangeRequestAvailabilityValueSourceInvalidated;

            Command?.Dispose();

            base.Dispose();
        }
    }
}
