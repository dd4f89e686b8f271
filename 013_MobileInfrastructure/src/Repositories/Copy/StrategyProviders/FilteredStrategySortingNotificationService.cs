/*
 * Builds and shows an information popup that describes how the strategy list is currently sorted.
 * It reads the sorting type and direction from the filter settings storage. The direction selects
 * an arrow and an ascending or descending word. The arrow is formatted into a localized title and
 * the word into a localized message, both chosen by sorting type. Three sorting types are covered:
 * Roi, Copiers and CopyingCapitals.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.PopupNotifications;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Filter;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders
{
    /// <summary>
    /// A single shared instance; it holds no state of its own beyond its dependencies.
    /// </summary>
    [Export(InstanceKind.Single, "Copy", typeof(IFilteredStrategySortingNotificationService))]
    public class FilteredStrategySortingNotificationService: IFilteredStrategySortingNotificationService
    {
        private readonly IPopupNotificationService _popupNotificationService;
        private readonly ISingleStatePopupNotificationFactory _singleStatePopupNotificationFactory;
        private readonly IStrategyProvidersFilterSettingsStorage _strategyProvidersFilterSettingsStorage;

        public FilteredStrategySortingNotificationService(
            IStrategyProvidersFilterSettingsStorage strategyProvidersFilterSettingsStorage,
            IPopupNotificationService popupNotificationService,
            ISingleStatePopupNotificationFactory singleStatePopupNotificationFactory)
        {
            _strategyProvidersFilterSettingsStorage = strategyProvidersFilterSettingsStorage;
            _popupNotificationService = popupNotificationService;
            _singleStatePopupNotificationFactory = singleStatePopupNotificationFactory;   
        }

        public void ShowNotification()
        {
            // Both values are read from CurrentSettings at the moment of the call, so the popup
            // describes whatever sort is stored then.
            var sortingType = _strategyProvidersFilterSettingsStorage.CurrentSettings.SortingType;
            var sortDirection = _strategyProvidersFilterSettingsStorage.CurrentSettings.SortDirection;
            string ascOrDesc;
            string arrow;

            // The direction yields two strings: the arrow goes into the title and the word into
            // the message.
            switch (sortDirection)
            {
                case SortDirection.Ascending:
                    arrow = MobileStrings.ascPoint;
                    ascOrDesc = MobileStrings.ascending;
                    break;
                case SortDirection.Descending:
                    arrow = MobileStrings.descPoint;
                    ascOrDesc = MobileStrings.descending;
                    break;
                default:
                    // Only Ascending and Descending are handled. Any other value throws before a notification
                    // is built.
                    throw new ArgumentOutOfRangeException();
            }

            string title;
            string message;

            // Example: Copiers with Descending gives SortedByCopiers_0_ filled with descPoint, and
            // the copiers message filled with the descending word. Any other sorting type throws,
            // and nothing is shown.
            switch (sortingType)
            {
                case StrategyProvidersSortingType.Roi:
                    title = string.Format(MobileStrings.SortedByROI_0_, arrow);
                    message = string.Format(MobileStrings.StrategiesHaveBeenSortedByTotalValueIn_0_Order, ascOrDesc);
                    break;
                case StrategyProvidersSortingType.Copiers:
                    title = string.Format(MobileStrings.SortedByCopiers_0_, arrow);
                    message = string.Format(MobileStrings.StrategiesHaveBeenSortedByAmountOfCopiersIn_0_Order, ascOrDesc);
                    break;
                case StrategyProvidersSortingType.CopyingCapitals:
                    title = string.Format(MobileStrings.SortedByNominalValue_0_, arrow);
                    message = string.Format(MobileStrings.StrategiesHaveBeenSortedByAmountOfCopyingCapitalIn_0_Order, ascOrDesc);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();                    
            }

            // The notification is created and shown only after both switches have produced their
            // strings.
            var notification = _singleStatePopupNotificationFactory.CreateInformation(title, message);                
            _popupNotificationService.ShowNotification(notification);
        }
    }
}
