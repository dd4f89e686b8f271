/*
 * Opening tutorial step that shows a welcome text with an animation. When its button is pressed,
 * it decides where the tutorial continues. The decision awaits the account acceptance service and
 * then checks the tutorial demo account value source, so pressing the button may wait on that
 * service before any next state exists.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
	[Export(InstanceKind.PerDependency, typeof(IStartTutorialState))]
	public class StartTutorialState : TutorialStateBase, IStartTutorialState
	{
		private readonly IDemoAccountForTutorialValueSource _demoAccountForTutorialValueSource;
		private readonly IAccountAcceptanceForTutorialService _accountAcceptanceForTutorialService;
		private readonly ITutorialStateFactory _tutorialStateFactory;

		public StartTutorialState
		(
			IDemoAccountForTutorialValueSource demoAccountForTutorialValueSource,
			IAccountAcceptanceForTutorialService accountAcceptanceForTutorialService,
			ITutorialStateFactory tutorialStateFactory
		)
			: base(TutorialStep.Start)
		{
			_demoAccountForTutorialValueSource = demoAccountForTutorialValueSource;
			_accountAcceptanceForTutorialService = accountAcceptanceForTutorialService;
			_tutorialStateFactory = tutorialStateFactory;
		}

		public override string Id => "1";

		public override bool HasButton => true;
		public override string AnimationFileName => "Start.json";
		/// <summary>
		/// The progress bar is hidden for this step, even though the step still reports an increase
		/// of 3.
		/// </summary>
		public override bool HasProgressBar => false;
		public override int? AbsoluteProgressBarValueIncrease => 3;
		public override double? PercentProgressBarValueIncrease => default;

		public override Task<string> GetText(IPublicCancellationToken cancellationToken)
		{
			return Task.FromResult(MobileStrings.Tutorial_WelcomeToCTraderHowAboutSomeBasicsOfMakingYourFirstTrade);
		}

		/// <summary>
		/// Order matters here: an already accepted account skips both setup steps and goes to
		/// ListOfSymbols. Otherwise an existing tutorial demo account must be accepted, and only
		/// when there is none is a new one opened.
		/// </summary>
		public async Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
		{
			// The cancellation token goes to the acceptance lookup, which is the only awaited call
			// in this method.
			var isTutorialAccepted = await _accountAcceptanceForTutorialService
				.Get(publicCancellationToken);

			if (isTutorialAccepted)
			{
				return _tutorialStateFactory.Create(TutorialStep.ListOfSymbols);
			}

			// Value is read only after the await, and only when the account is not accepted. For
			// example, not accepted with a null Value yields OpenDemoAccount, and any non-null
			// account yields LogIntoYourDemoAccount.
			return _tutorialStateFactory.Create
			(
				_demoAccountForTutorialValueSource.Value != null
					? TutorialStep.LogIntoYourDemoAccount
					: TutorialStep.OpenDemoAccount
			);
		}
	}
}
