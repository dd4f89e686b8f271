/*
 * Keeps a list of warning rows in step with the can-start-copy validator and exposes whether
 * copying may start. On construction, and on each Updated event from the validator, the list is
 * disposed, cleared and rebuilt. Change notifications for CanStartCopy and CopyPreventingRules are
 * then raised so bindings and the attached view model validator read the new state. Dispose must
 * run to unhook the event and release the rows.
 */
using System.Collections.ObjectModel;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    using System.Collections.Generic;
    using System.Linq;
    using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
    using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation.Rules;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;
    using Validation;
    using Common.ViewModels.Validation;
    using Warnings;
    using Collections;

    [Export(Core.Container.Attributes.InstanceKind.PerDependency, "Copy", typeof(IStartCopyingWarningsViewModel))]
    public class StartCopyingWarningsViewModel : ViewModelWithValidation, IStartCopyingWarningsViewModel
    {
        #region Fields

        private readonly ICanStartCopyValidator _canStartCopyValidator;
        private readonly IWarningViewModelFactory _warningViewModelFactory;
        /// <summary>
        /// This backing list is owned by the view model and reaches callers only through the
        /// UI-thread wrapper in WarningViewModels.
        /// </summary>
        private readonly ObservableCollection<IWarningViewModel> _warningViewModels = new ObservableCollection<IWarningViewModel>();

        #endregion

        #region Constructors

        public StartCopyingWarningsViewModel(
            IStartCopyingWarningsViewModelValidator validator,
            ICanStartCopyValidator canStartCopyValidator,
            IWarningViewModelFactory warningViewModelFactory)
            : base(validator, ValidationMode.OnPropertyChanged)
        {
            _canStartCopyValidator = canStartCopyValidator;
            _warningViewModelFactory = warningViewModelFactory;

            WarningViewModels = _warningViewModels.AsUIThreadCollection();

            UpdateWarningViewModelsList();

            // The handler is subscribed after the first fill, so the initial rows reflect the
            // validator's state at construction time.
            _canStartCopyValidator.Updated += UpdateWarningViewModelsList;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Empty while copying is allowed; otherwise it holds the rules with an Error result. It is
        /// recomputed from the validator's current list on every read.
        /// </summary>
        public IEnumerable<IStartCopyRule> CopyPreventingRules => CanStartCopy ? Enumerable.Empty<IStartCopyRule>() :
            _canStartCopyValidator.ViolatedRules.Where(r => r.Result == RuleResult.Error);

        public bool CanStartCopy => _canStartCopyValidator.CanStartCopy;

        public IUIThreadCollection<IWarningViewModel> WarningViewModels { get; }

        #endregion

        #region Methods

        private void UpdateWarningViewModelsList()
        {
            DisposeAndClearWarningViewModels();

            // When copying is allowed, the rules listed with a Valid result become non-error rows.
            // The positions-will-open row, with its tooltip, is always appended last, so the list
            // is never empty in this case.
            if (_canStartCopyValidator.CanStartCopy)
            {
                var unviolatedRules = _canStartCopyValidator.ViolatedRules.Where(r => r.Result == RuleResult.Valid);
                _warningViewModels.AddRange(unviolatedRules.Select(r => _warningViewModelFactory.Create(r.RuleKind, false)));
                _warningViewModels.Add(_warningViewModelFactory.CreatePositionsWillImmediatelyOpenWarningViewModel());
            }
            else
            {
                // When copying is blocked, only Error-result rules are shown, each flagged as an
                // error, and the positions row is left out.
                var warnings = _canStartCopyValidator.ViolatedRules.Where(r => r.Result == RuleResult.Error);
                _warningViewModels.AddRange(warnings.Select(r => _warningViewModelFactory.Create(r.RuleKind, true)));
            }

            RaisePropertyChanged(nameof(CanStartCopy));
            RaisePropertyChanged(nameof(CopyPreventingRules));
        }

        private void DisposeAndClearWarningViewModels()
        {
            // Rows are disposed before they are removed because each may own a tooltip command.
            _warningViewModels.DisposeAllDisposable();
            _warningViewModels.Clear();
        }

        #endregion

        #region IDisposable

        public override void Dispose()
        {
            // The handler is unhooked first so that a late Updated event cannot rebuild rows
            // during teardown.
            _canStartCopyValidator.Updated -= UpdateWarningViewModelsList;
            DisposeAndClearWarningViewModels();
            WarningViewModels.Dispose();

            base.Dispose();
        }

        #endregion
    }
}
