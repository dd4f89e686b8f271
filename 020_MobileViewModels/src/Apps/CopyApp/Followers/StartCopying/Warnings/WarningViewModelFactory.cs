/*
 * Maps start-copy rule kinds to localized warning rows and also builds the fixed
 * positions-will-open row. Most kinds give a plain text row. The leverage-mismatch kind and the
 * positions row also get a relay command that, when the tooltip is used, creates and shows an
 * information popup from the notifications factory. The caller's isError flag is passed through
 * unchanged, so the same kind can appear as a warning or as an error. Each tooltip command handed
 * to a row is disposed along with that row.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Warnings
{
    using System;
    using Core.Container.Attributes;
    using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
    using LocalizedStrings;
    using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.Notifications;
    using Mobile.ViewModels.Commands;

    /// <summary>
    /// Single; it keeps no per-screen state, only the two factories it was given.
    /// </summary>
    [Export(Core.Container.Attributes.InstanceKind.Single, "Copy", typeof(IWarningViewModelFactory))]
    public class WarningViewModelFactory : IWarningViewModelFactory
    {
        #region Fields

        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IStartCopyingNotificationsFactory _startCopyingNotificationsFactory;

        #endregion

        #region Constructors

        /// <summary>
        /// Both dependencies are used only for tooltip commands; rows without a tooltip use
        /// neither.
        /// </summary>
        public WarningViewModelFactory(IStartCopyingNotificationsFactory startCopyingNotificationsFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _startCopyingNotificationsFactory = startCopyingNotificationsFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        #endregion

        #region Methods

        public IWarningViewModel Create(StartCopyRuleKind startCopyRuleKind, bool isError)
        {
            // Each message describes the situation in which the rule fails. For example,
            // StrategyIsNotCopiedYet maps to the text saying the strategy is already being copied.
            switch (startCopyRuleKind)
            {
                case StartCopyRuleKind.CanCopyIfCopyingIsEnabledForParentAccount:
                    return new WarningViewModel
                    (
                        MobileStrings.Copy_CopyTradingIsDisabledForYourAccountPleaseContactYourBrokerToGetFullAccessToCTraderCopyFeatures,
                        isError
                    );
                case StartCopyRuleKind.StrategyIsNotCopiedYet:
                    return new WarningViewModel(MobileStrings.Copy_YouAreAlreadyCopyingThisStrategy, isError);
                case StartCopyRuleKind.GuestMemberBrokersCantCopyStrategies:
                    return new WarningViewModel(MobileStrings.Copy_YouCannotCopyAnyStrategiesBecauseYourBrokerIsAGuestMemberBroker, isError);
                case StartCopyRuleKind.UnknownMemberBrokersCantCopyStrategies:
                    return new WarningViewModel(MobileStrings.Copy_YouCannotCopyAnyStrategiesBecauseTheBrokerServiceIsInactive, isError);
                case StartCopyRuleKind.DemoMemberBrokerCanCopyOnlyFreeStrategies:
                    return new WarningViewModel(MobileStrings.Copy_YouCanOnlyCopyFreeStrategiesBecauseYourBrokerIsADemoMemberBroker, isError);
                case StartCopyRuleKind.IsolatedBrokerCanCopyOnlyOwnStrategies:
                    return new WarningViewModel(MobileStrings.Copy_YouAreNotAllowedToCopyStrategiesThatBelongToStrategyProvidersOfOtherBrokersBecauseYourBrokerIsAnIsolatedMemberBroker, isError);
                case StartCopyRuleKind.CantCopyIsolatedStrategiesOfOtherBrokers:
                    return new WarningViewModel(MobileStrings.Copy_TheStrategyYouAreTryingToCopyBelongsToAnIsolatedMemberBroker, isError);
                case StartCopyRuleKind.CanCopyOnlyStartedStrategies:
                    return new WarningViewModel(MobileStrings.Copy_YouAreNotAllowedToCopyStrategyThatAreNotStartedYet, isError);
                case StartCopyRuleKind.AccountLeverageShouldBeEqualToStrategyProviderLeverageWarning:
                    // Only this rule kind carries a tooltip. The lambda builds a fresh
                    // leverage-mismatch popup on each invocation instead of reusing one.
                    var showLeveragesMismatchTooltipCommand = _mobileRelayCommandFactory
                        .Create(() => _startCopyingNotificationsFactory.CreateLeveragesMismatchNotification().Show());
                    return new WarningViewModel(MobileStrings.Copy_YourLeverageIsLessThanTheStrategyProvidersLeverage, isError, showLeveragesMismatchTooltipCommand);
                case StartCopyRuleKind.NettedOrSpreadBettingAccountsAreNotAllowed:
                    return new WarningViewModel(MobileStrings.Copy_NettedOrSpreadBettingAccountsAreNotAllowed, isError);
                case StartCopyRuleKind.CopyLiveStrategyOnDemoAccountIsForbidden:
                    return new WarningViewModel(MobileStrings.OnlyLiveAccountsCanCopyThisStrategy, isError);
                default:
                    // Any kind without a case, including an undefined value cast to the enum,
                    // throws ArgumentOutOfRangeException carrying that value. The rebuild of the
                    // warning list in StartCopyingWarningsViewModel would then fail.
                    throw new ArgumentOutOfRangeException(nameof(startCopyRuleKind), startCopyRuleKind, null);
            }
        }

        /// <summary>
        /// Always builds a non-error row with a tooltip. StartCopyingWarningsViewModel appends it
        /// after the rule rows, and only when copying is allowed.
        /// </summary>
        public IWarningViewModel CreatePositionsWillImmediatelyOpenWarningViewModel()
        {
            var showPositionsWillImmediatelyOpenTooltipCommand = _mobileRelayCommandFactory
                .Create(() => _startCopyingNotificationsFactory.CreatePositionsWillImmediatelyOpenNotification().Show());
            return new WarningViewModel(
                MobileStrings.Copy_AllTheOpenPositionsOfTheStrategyWillBeImmediatelyOpened,
                false,
                showPositionsWillImmediatelyOpenTooltipCommand);
        }

        #endregion
    }
}
