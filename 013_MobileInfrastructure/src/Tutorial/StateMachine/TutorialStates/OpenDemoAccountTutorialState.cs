/*
 * Tutorial step that offers to open a demo account. GetText builds the prompt from the configured
 * default deposit and from the currency that the linked-account parameters provider returns for
 * the Demo environment. If that lookup does not succeed, GetText returns null. The step's button
 * calls MoveToNextStep, which creates the account and logs in through the auto-create service. It
 * then asks the state factory for ListOfSymbols on success or Finished on failure. The class holds
 * no changing state: its four collaborators are injected and only read.
 */
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.GuiSettings;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.GuiSettings.Model.AccountCreation;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Infrastructure.Connection.CId.Authentication.AutoCreateAccount;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
	[Export(InstanceKind.PerDependency, typeof(IOpenDemoAccountTutorialState))]
	public class OpenDemoAccountTutorialState : TutorialStateBase, IOpenDemoAccountTutorialState
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(OpenDemoAccountTutorialState));
		private readonly IAutoCreateDemoAccountService _autoCreateDemoAccountService;
		private readonly ITutorialStateFactory _tutorialStateFactory;
		private readonly ICachedGuiSettings<CreateDemoAccountSettingsSection> _guiSettings;
		private readonly ICreateDefaultLinkedAccountParamsProvider _defaultLinkedAccountParamsProvider;

		public OpenDemoAccountTutorialState
		(
			IAutoCreateDemoAccountService autoCreateDemoAccountService,
			ITutorialStateFactory tutorialStateFactory,
			ICachedGuiSettings<CreateDemoAccountSettingsSection> guiSettings,
			ICreateDefaultLinkedAccountParamsProvider defaultLinkedAccountParamsProvider
		)
			: base(TutorialStep.OpenDemoAccount)
		{
			_autoCreateDemoAccountService = autoCreateDemoAccountService;
			_tutorialStateFactory = tutorialStateFactory;
			_guiSettings = guiSettings;
			_defaultLinkedAccountParamsProvider = defaultLinkedAccountParamsProvider;
		}

		public override string Id => "2a";
		public override bool HandleEvents => false;
		public override bool HasButton => true;
		public override string ButtonName => MobileStrings.OpenDemoAccount;
		public override bool HasProgressBar => false;
		/// <summary>
		/// Adds nothing to the progress bar. The percent increase is null, which fits
		/// HasProgressBar being false.
		/// </summary>
		public override int? AbsoluteProgressBarValueIncrease => 0;
		public override double? PercentProgressBarValueIncrease => default;

		public override async Task<string> GetText(IPublicCancellationToken cancellationToken)
		{
			// The deposit is read from the cached settings section before the await. It becomes
			// the first format argument, and the provider's currency becomes the second.
			var defaultDeposit = _guiSettings.Section.DefaultDeposit;
			// The promise is awaited as a task, and whether it worked is read from Succeed rather
			// than from a caught exception.
			var createDefaultLinkedAccountPromiseResult = await _defaultLinkedAccountParamsProvider
				.CreateForAccount(EnvironmentType.Demo, cancellationToken.SystemThreadingToken)
				.AsTaskWithoutException();

			// On a failed lookup GetText gives null instead of text, so whoever shows the step
			// must handle a null string.
			if (!createDefaultLinkedAccountPromiseResult.Succeed)
			{
				return default;
			}

			return string.Format(MobileStrings.Tutorial_ForThePurposeOfThisTutorialWeWillNowOpenDemoAccountForYouWithVirtualAmountOf__0__1__, defaultDeposit, createDefaultLinkedAccountPromiseResult.Params.Currency);
		}

		/// <summary>
		/// Account creation and login count as one operation. Any failure goes to the Error step,
		/// and success goes straight to ListOfSymbols.
		/// </summary>
		public async Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
		{
			// Creating the account and logging in are a single awaited call, so there is no state
			// between the two for this step to handle.
			var autoCreateAccountResult = await _autoCreateDemoAccountService
				.CreateAndLogIn(publicCancellationToken)
				.AsTaskWithoutException();

			if (!autoCreateAccountResult.Succeed)
			{
				// The connection failure result is logged before leaving. No retry happens here:
				// the tutorial goes straight to Finished.
				_logger.Error($"Error during creating demo account or login {autoCreateAccountResult.ConnectionFailedResult}");
				return _tutorialStateFactory.Create(TutorialStep.Finished);
			}

			return _tutorialStateFactory.Create(TutorialStep.ListOfSymbols);
		}
	}
}
