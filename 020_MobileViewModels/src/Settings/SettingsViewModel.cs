/*
 * Shows the settings screen as tabbed pages whose tabs come from a lazily created settings tab
 * provider. After base initialization it waits until the provider is ready, copies its
 * kind-to-type map and adds its filtered tab view models. It then subscribes to Ready, so each
 * later readiness rebuilds the tabs through SetUpTabs. The map exposed to the base class is
 * whichever one was copied last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Extensions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Main.FluidOnBoardingRibbon;
using Mobile.ViewModels.Settings.Tabs;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Settings
{
    [Export(InstanceKind.PerDependency, typeof(ISettingsViewModel), typeof(SettingsViewModel))]
    public class SettingsViewModel : TabbedPageViewModel<SettingTabKind>, ISettingsViewModel
    {
        private readonly Lazy<ISettingsTabProvider> _lazySettingsTabProvider;
        /// <summary>
        /// Empty until InitializeTabs copies the provider's map, so any base-class lookup before
        /// then finds no tab kinds.
        /// </summary>
        private System.Collections.Generic.Dictionary<SettingTabKind, System.Type> _tabKindToViewModelTypeDictionary = new System.Collections.Generic.Dictionary<SettingTabKind, System.Type>();
        private ISettingsTabProvider _settingsTabProvider;

        public SettingsViewModel(Lazy<ISettingsTabProvider> lazySettingsTabProvider,
            IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory, ITutorialAvailabilityValueSource tutorialAvailabilityValueSource, IScreenAnalyticService screenAnalyticService)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, fluidOnBoardingRibbonViewModelFactory, tutorialAvailabilityValueSource, screenAnalyticService)
        {
            _lazySettingsTabProvider = lazySettingsTabProvider;
        }

        protected override Dictionary<SettingTabKind, System.Type> TabKindToViewModelTypeDictionary =>
            _tabKindToViewModelTypeDictionary;

        public override string Title => LocalizedStrings.MobileStrings.Settings;

        protected override async System.Threading.Tasks.Task InitializeAsync(TabbedViewModelInitParameters<SettingTabKind> parameters,
            IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);

            await InitializeTabs(cancellationToken);
        }

        private async System.Threading.Tasks.Task InitializeTabs(IPublicCancellationToken cancellationToken)
        {
            // The provider is first created here and not in the constructor. If initialization
            // never reaches this line, DisposeIfCreated leaves it uncreated.
            _settingsTabProvider = _lazySettingsTabProvider.Value;

            await _settingsTabProvider.ReadyAsync(cancellationToken);

            // Subscribed only after the first load, so readiness signalled earlier does not
            // trigger SetUpTabs. Each later signal replaces the map and rebuilds the tabs.
            _settingsTabProvider.Ready += OnSettingsTabProviderReady;
            // The map is replaced before AddTabs, so the override already returns the provider's
            // map while the tabs are added.
            _tabKindToViewModelTypeDictionary = _settingsTabProvider.TabTypeByKind;
            AddTabs(_settingsTabProvider.FilteredTabViewModels.ToArray());
        }

        private void OnSettingsTabProviderReady()
        {
            _tabKindToViewModelTypeDictionary = _settingsTabProvider.TabTypeByKind;
            SetUpTabs(_settingsTabProvider.FilteredTabViewModels.ToArray());
        }

        public override void Dispose()
        {
            // Null when InitializeTabs never ran.
            if (_settingsTabProvider != null)
            {
                _settingsTabProvider.Ready -= OnSettingsTabProviderReady;
            }
            _lazySettingsTabProvider.DisposeIfCreated();
            base.Dispose();
        }
    }
}
