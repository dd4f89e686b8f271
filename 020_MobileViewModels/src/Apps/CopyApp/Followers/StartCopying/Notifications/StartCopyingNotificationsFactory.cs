/*
 * Turns start-copying events into popup notifications. Each method pairs a localized caption with
 * a body and passes them to the injected single-state popup factory through CreateSuccess,
 * CreateError or CreateInformation. Callers get the notification back and show it themselves, as
 * WarningViewModelFactory does in its tooltip commands.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Notifications
{
    using Core.Container.Attributes;
    using Common.Domain.PopupNotifications;
    using LocalizedStrings;
    using Mobile.Domain.Copy.StrategyProviders;

    /// <summary>
    /// Single in the "Copy" view group; its only state is the popup factory, so one instance
    /// serves every caller.
    /// </summary>
    [Export(Core.Container.Attributes.InstanceKind.Single, "Copy", typeof(IStartCopyingNotificationsFactory))]
    public class StartCopyingNotificationsFactory : IStartCopyingNotificationsFactory
    {
        #region Fields

        private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;

        #endregion

        #region Constructors

        public StartCopyingNotificationsFactory(ISingleStatePopupNotificationFactory popupNotificationFactory)
            => _popupNotificationFactory = popupNotificationFactory;

        #endregion

        #region Methods

        /// <summary>
        /// The strategy name fills the one placeholder of the localized success text. Because Name
        /// is read directly from strategyProvider, a null provider fails here with a
        /// NullReferenceException.
        /// </summary>
        public IPopupNotification CreateCopyingStartedNotification(IStrategyProvider strategyProvider)
            => _popupNotificationFactory.CreateSuccess
            (
                MobileStrings.Copy_CopyingStarted,
                string.Format(MobileStrings.Copy_YouHaveSuccessfullyStartedCopying_0_Strategy, strategyProvider.Name)
            );

        /// <summary>
        /// The caller's error text is shown as given, under a fixed caption.
        /// </summary>
        public IPopupNotification CreateCopyingNotStartedNotification(string errorDescription)
            => _popupNotificationFactory.CreateError
            (
                MobileStrings.Copy_CannotStartCopying,
                errorDescription
            );

        public IPopupNotification CreateAmountTooltipNotification()
            => _popupNotificationFactory.CreateInformation
            (
                MobileStrings.Amount,
                MobileStrings.Copy_AmountTooltipNotification_TheAmountOfFundsThatWillBeAllocatedFromSelectedAccountToCopyThisStrategy
            );

        /// <summary>
        /// Shown by the tooltip command of the leverage-mismatch warning row that
        /// WarningViewModelFactory builds.
        /// </summary>
        public IPopupNotification CreateLeveragesMismatchNotification()
            => _popupNotificationFactory.CreateInformation
            (
                MobileStrings.Copy_YourLeverageIsLessThanTheStrategyProviderLeverage,
                MobileStrings.Copy_ThereIsAChanceThatYourMarginWillNotBeEnoughToCopyAllTheTradesOfTheStrategyProvider
            );

        /// <summary>
        /// Shown by the tooltip command of the row built in
        /// CreatePositionsWillImmediatelyOpenWarningViewModel.
        /// </summary>
        public IPopupNotification CreatePositionsWillImmediatelyOpenNotification()
            => _popupNotificationFactory.CreateInformation
            (
                MobileStrings.Copy_CaptionAllTheOpenPositionsOfTheStrategyWillBeImmediatelyOpened,
                MobileStrings.Copy_PositionsWillBeOpenedForYouWithTheCurrentMarketRates
            );

        #endregion
    }
}
