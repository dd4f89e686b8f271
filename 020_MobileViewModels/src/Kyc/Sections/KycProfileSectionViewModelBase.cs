/*
 * Common base for a profile section. It owns an aggregated state calculator and exposes its State,
 * tracks whether the shared sections manager has this section expanded, and wires ExpandCommand to
 * the manager's CanExpand and Expand. A calculator StateChanged refreshes State and re-raises the
 * event with this section as argument, which is how the manager learns of changes. Manager events
 * refresh IsExpanded and the command's can-execute, and Dispose unhooks all of these.
 */
using System;
using Common.ViewModels.Threading;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Kyc.Sections.State;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Kyc.Sections
{
    public abstract class KycProfileSectionViewModelBase : ViewModelWithPropagatedValidation,
        IKycProfileSectionViewModel
    {
        protected readonly IKycProfileSectionsManager KycProfileSectionsManager;
        private readonly ICalculatedField<bool> _isExpanded;
        protected readonly IAggregatedSectionStateCalculator SectionStateCalculator;
        private readonly ICalculatedField<SectionState> _state;

        protected KycProfileSectionViewModelBase(IKycProfileSectionsManager kycProfileSectionsManager,
            IFactory<IAggregatedSectionStateCalculator> stateCalculatorFactory)
        {
            KycProfileSectionsManager = kycProfileSectionsManager;

            // Each section gets its own calculator from the factory; derived classes feed it state
            // providers through SectionStateCalculator.
            SectionStateCalculator = stateCalculatorFactory.Create();

            _isExpanded = CalculatedFields.CreateCalculatedField(this, nameof(IsExpanded), CalculateIsExpanded);
            // State and IsExpanded are read through calculated fields that the event handlers
            // below refresh.
            _state = CalculatedFields.CreateCalculatedField(this, nameof(State), () => SectionStateCalculator.State);

            SectionStateCalculator.StateChanged += OnStateChanged;
            KycProfileSectionsManager.ExpandedSectionChanged += OnExpandedSectionChanged;
            ExpandCommand = new MobileRelayCommand(Expand, CanExpand);

            KycProfileSectionsManager.CanExpandChanged += OnKycProfileSectionManagerCanExpandChanged;
        }

        public abstract int Number { get; }
        public abstract string Title { get; }

        public string ErrorMessage => MobileStrings.ProfileManagement_PleaseReviseThisSection;
        public string WarningMessage => MobileStrings.ProfileManagement_PleaseReviseThisSection;
        public SectionState State => _state.Value;
        public event Action<IKycProfileSectionViewModel> StateChanged;
        public bool IsExpanded => _isExpanded.Value;
        public IMobileCommand ExpandCommand { get; }

        private void OnKycProfileSectionManagerCanExpandChanged(IKycProfileSectionViewModel section)
        {
            // The manager raises CanExpandChanged once per affected section, so each section
            // reacts only to its own notification.
            if (section == this)
            {
                ExpandCommand.RaiseCanExecuteChanged();
            }
        }

        private bool CanExpand()
        {
            return KycProfileSectionsManager.CanExpand(this);
        }

        private void Expand()
        {
            KycProfileSectionsManager.Expand(this);
        }

        protected virtual void OnStateChanged()
        {
            // Refreshes before raising, so that StateChanged listeners read the new State, for
            // example the manager when it walks sections in CanExpand.
            _state.Refresh();
            StateChanged.Raise(this);
        }

        private bool CalculateIsExpanded()
        {
            return KycProfileSectionsManager.ExpandedSection == this;
        }

        protected virtual void OnExpandedSectionChanged()
        {
            _isExpanded.Refresh();
        }

        public override void Dispose()
        {
            ExpandCommand.Dispose();

            KycProfileSectionsManager.CanExpandChanged -= OnKycProfileSectionManagerCanExpandChanged;
            KycProfileSectionsManager.ExpandedSectionChanged -= OnExpandedSectionChanged;

            SectionStateCalculator.StateChanged -= OnStateChanged;
            SectionStateCalculator.Dispose();

            base.Dispose();
        }
    }
}
