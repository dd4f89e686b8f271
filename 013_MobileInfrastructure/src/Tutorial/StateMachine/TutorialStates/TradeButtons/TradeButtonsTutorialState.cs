/*
 * Tutorial step that explains the one-tap trade buttons and then branches on the expected price
 * direction. Its text comes from the text provider, so it is null whenever that provider cannot
 * find the symbol overview or its size values. MoveToNextStep gets a trade side from the expected
 * price direction service and stores it in tutorial persistence. It then creates either the
 * BuyTradeButton step or the SellTradeButton step. Progress rises by an absolute 3.
 */
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Persistence;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.Persistence;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    [Export(InstanceKind.PerDependency, typeof(ITradeButtonsTutorialState))]
    public class TradeButtonsTutorialState : TutorialStateBase, ITradeButtonsTutorialState
    {
        private readonly ITutorialPersistenceService _tutorialPersistenceService;
        private readonly IExpectedPriceDirectionService _expectedPriceDirectionService;
        private readonly ITutorialStateFactory _tutorialStateFactory;
        private readonly ITextForTradeButtonsTutorialStateProvider _textForTradeButtonsTutorialStateProvider;

        public TradeButtonsTutorialState(
            ITutorialPersistenceService tutorialPersistenceService,
            IExpectedPriceDirectionService expectedPriceDirectionService,
            ITutorialStateFactory tutorialStateFactory,
            ITextForTradeButtonsTutorialStateProvider textForTradeButtonsTutorialStateProvider) : base(TutorialStep.TradeButtons)
        {
            _tutorialPersistenceService = tutorialPersistenceService;
            _expectedPriceDirectionService = expectedPriceDirectionService;
            _tutorialStateFactory = tutorialStateFactory;
            _textForTradeButtonsTutorialStateProvider = textForTradeButtonsTutorialStateProvider;
        }

        public override string Id => "6";
        public override bool HasButton => true;
        public override bool HandleEvents => false;

        public override int? AbsoluteProgressBarValueIncrease => 3;
        public override double? PercentProgressBarValueIncrease => null;

        /// <summary>
        /// The cancellation token is not passed on, because the provider's Get takes none.
        /// </summary>
        public override async Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return await _textForTradeButtonsTutorialStateProvider.Get();
        }

        public async Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // GetValueOrDefault means the stored side is never null: a missing direction is
            // persisted as the default value of TradeSide.
            var tradeSide = (await _expectedPriceDirectionService.Get(publicCancellationToken)).GetValueOrDefault();
            // Only Buy leads to BuyTradeButton; every other side, including the default from a
            // null direction, leads to SellTradeButton.
            var nextStep = tradeSide == Common.Domain.TradeSide.Buy ? TutorialStep.BuyTradeButton : TutorialStep.SellTradeButton;
            // The persistence setter saves only when this side differs from the one already
            // stored.
            _tutorialPersistenceService.SelectedTradeSide = tradeSide;
            return _tutorialStateFactory.Create(nextStep);
        }
    }
}
