/*
 * Base view model for the symbol status banner. It exposes a visibility flag and a message text,
 * both held as calculated fields. The status value source drives both fields, and tutorial state
 * changes affect visibility only. Subclasses decide visibility from the status once the tutorial
 * check has passed. Dispose removes both event subscriptions added in the constructor.
 */
using Common.Domain.Symbols;
using Common.ViewModels.Threading;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Status;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public abstract class SymbolStatusMessageViewModel : ViewModel, ISymbolStatusMessageViewModel
    {
        private readonly ICalculatedField<bool> _isMessageVisibleCalculationField;
        private readonly ICalculatedField<string> _messageCalculationField;

        private readonly ITutorialStateMachine _tutorialStateMachine;
        /// <summary>
        /// Protected so subclasses can read the current status in
        /// CalculateIfMessageVisibleFromStatus.
        /// </summary>
        protected readonly ISymbolStatusContextValueSource SymbolStatusContextValueSource;

        protected SymbolStatusMessageViewModel(ISymbolStatusContextValueSource symbolStatusContextValueSource, ITutorialStateMachine tutorialStateMachine)
        {
            SymbolStatusContextValueSource = symbolStatusContextValueSource;
            _tutorialStateMachine = tutorialStateMachine;

            _isMessageVisibleCalculationField = CalculatedFields.CreateCalculatedField(this, nameof(IsMessageVisible), CalculateIsMessageVisible);
            // The message template is filled with the status tooltip text first and the Disabled
            // or Limited text second.
            _messageCalculationField = CalculatedFields.CreateCalculatedField(this, nameof(Message), () => string.Format(MobileStrings.SymbolStatusMessageViewModel_MessageTemplate, StatusText, CalculateMessage()));

            SymbolStatusContextValueSource.Invalidated += SymbolStatusContextValueSourceInvalidated;
            _tutorialStateMachine.StateChanged += OnTutorialStateChanged;
        }

        /// <summary>
        /// Null when the status source has no value yet.
        /// </summary>
        string StatusText => SymbolStatusContextValueSource.Value?.ToToolTip();

        public bool IsMessageVisible => _isMessageVisibleCalculationField.Value;

        public string Message => _messageCalculationField.Value;

        /// <summary>
        /// During symbol overview or positions tutorial steps, the banner is always hidden,
        /// whatever the status is.
        /// </summary>
        private bool CalculateIsMessageVisible()
        {
            var tutorialStep = _tutorialStateMachine.State.TutorialStep;

            if (tutorialStep.IsSymbolOverviewTutorialStep() || tutorialStep.IsSymbolPositionsTutorialStep())
            {
                return false;
            }

            return CalculateIfMessageVisibleFromStatus();
        }

        protected abstract bool CalculateIfMessageVisibleFromStatus();

        /// <summary>
        /// Closed and PendingOrdersAvailable map to the Disabled text. Every other icon, Open
        /// included, maps to Limited.
        /// </summary>
        private string CalculateMessage()
        {
            switch (SymbolStatusContextValueSource.Value.SymbolStatusIcon)
            {
                case Common.Domain.Symbols.SymbolStatusIcon.Closed:
                case Common.Domain.Symbols.SymbolStatusIcon.PendingOrdersAvailable:
                    return MobileStrings.SymbolStatusMessageViewModel_Disabled;
                default:
                    return MobileStrings.SymbolStatusMessageViewModel_Limited;
            }
        }

        /// <summary>
        /// A status change can alter both visibility and text, so both fields are refreshed.
        /// </summary>
        private void SymbolStatusContextValueSourceInvalidated()
        {
            _isMessageVisibleCalculationField.Refresh();
            _messageCalculationField.Refresh();
        }

        /// <summary>
        /// Only visibility depends on the tutorial state, so the message field is left as it is.
        /// </summary>
        private void OnTutorialStateChanged(ITutorialState arg1, ITutorialState arg2)
        {
            _isMessageVisibleCalculationField.Refresh();
        }

        public void Dispose()
        {
            _tutorialStateMachine.StateChanged -= OnTutorialStateChanged;
            SymbolStatusContextValueSource.Invalidated -= SymbolStatusContextValueSourceInvalidated;
        }
    }
}
