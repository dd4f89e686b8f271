/*
 * Validates the start-copying warnings view model by attaching one rule to CanStartCopy. When
 * copying is blocked, the rule yields an error string listing the blocking rule kinds; otherwise
 * it yields nothing.
 */
namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    using System.Linq;
    using Core.Container.Attributes;
    using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
    using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
    using Validation;

    [Export(Core.Container.Attributes.InstanceKind.PerDependency, typeof(IStartCopyingWarningsViewModelValidator))]
    public class StartCopyingWarningsViewModelValidator : MobileValidatorBase<IStartCopyingWarningsViewModel>,
        IStartCopyingWarningsViewModelValidator
    {
        #region Constructors

        public StartCopyingWarningsViewModelValidator()
        {
            AddRule(nameof(IStartCopyingWarningsViewModel.CanStartCopy), HasCriticalWarnings);
        }

        #endregion

        #region Methods

        private static string HasCriticalWarnings(IStartCopyingWarningsViewModel viewModel)
        {
            var warnings = viewModel.CopyPreventingRules.ToList();

            if (!viewModel.CanStartCopy)
            {
                // Joins the rule kinds with a comma and a space. For example, blocking rules
                // GuestMemberBrokersCantCopyStrategies and CanCopyOnlyStartedStrategies give
                // "GuestMemberBrokersCantCopyStrategies, CanCopyOnlyStartedStrategies".
                return string.Join(", ", warnings.Select(rule => rule.RuleKind));
            }

            // Null is returned when copying is allowed, meaning no error for CanStartCopy.
            return null;
        }

        #endregion
    }
}
