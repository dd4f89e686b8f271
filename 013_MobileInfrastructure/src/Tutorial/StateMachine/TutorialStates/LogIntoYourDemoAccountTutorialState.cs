/*
 * Tells the user they will be logged into the demo account, and performs that login when OK is
 * tapped. MoveToNextStep takes the demo account from its value source, translates it into trader
 * credentials and logs in with automatic authentication. The login promise is awaited as a task
 * whose result reports success or failure. A successful login leads to ListOfSymbols or
 * OpenDemoAccount. A failed one is logged and ends the tutorial with Finished. This step sets
 * HandleEvents to false and hides the progress bar.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.LocalizedStrings;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    [Export(InstanceKind.PerDependency, typeof(ILogIntoYourDemoAccountTutorialState))]
    public class LogIntoYourDemoAccountTutorialState : TutorialStateBase, ILogIntoYourDemoAccountTutorialState
    {
        /// <summary>
        /// A static logger shared by all instances; it is used only on the failed-login path.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LogIntoYourDemoAccountTutorialState));

        private readonly IDemoAccountForTutorialValueSource _demoAccountForTutorialValueSource;
        private readonly ICIdTraderAccountToTraderCredentialsTranslator _credentialsTranslator;
        private readonly IConnectionManager _connectionManager;
        private readonly IAccountAcceptanceForTutorialService _accountAcceptanceForTutorialService;
        private readonly ITutorialStateFactory _tutorialStateFactory;

        public LogIntoYourDemoAccountTutorialState(
            IDemoAccountForTutorialValueSource demoAccountForTutorialValueSource,
            ICIdTraderAccountToTraderCredentialsTranslator credentialsTranslator,
            IConnectionManager connectionManager,
            IAccountAcceptanceForTutorialService accountAcceptanceForTutorialService,
            ITutorialStateFactory tutorialStateFactory)
            : base(TutorialStep.LogIntoYourDemoAccount)
        {
            _demoAccountForTutorialValueSource = demoAccountForTutorialValueSource;
            _credentialsTranslator = credentialsTranslator;
            _connectionManager = connectionManager;
            _accountAcceptanceForTutorialService = accountAcceptanceForTutorialService;
            _tutorialStateFactory = tutorialStateFactory;
        }

        public override string Id => "2b";

        public override bool HandleEvents => false;

        public override bool HasButton => true;

        public override string ButtonName => MobileStrings.OK;

        public override bool HasProgressBar => false;

        /// <summary>
        /// An absolute increase of 0, while HasProgressBar is false for this step.
        /// </summary>
        public override int? AbsoluteProgressBarValueIncrease => 0;

        public override double? PercentProgressBarValueIncrease => null;

        public override Task<string> GetText(IPublicCancellationToken cancellationToken)
        {
            return Task.FromResult(MobileStrings.Tutorial_ToProceedWithTheTutorialWeWillLogYouIntoYourDemoAccount);
        }

        public async Task<ITutorialState> MoveToNextStep(IPublicCancellationToken publicCancellationToken)
        {
            // Reads the value source's current value when the button is tapped, not at
            // construction.
            var traderAccount = _demoAccountForTutorialValueSource.Value.NotNull();
            var traderCredentials = _credentialsTranslator.Translate(traderAccount);
            // The awaited result carries success in Succeed and failure details in
            // ConnectionFailedResult, and the two paths below read those.
            var authenticationActionResult = await _connectionManager
                .LoginToServer(traderCredentials, AuthenticationMethod.Auto)
                .AsTaskWithoutException();
            if (authenticationActionResult.Succeed)
            {
                // After a successful login, the account's acceptance of the tutorial decides the
                // branch. Accepted accounts go to ListOfSymbols, others to OpenDemoAccount.
                var acceptTutorialOnDemoAccount = await _accountAcceptanceForTutorialService.Get(publicCancellationToken);
                if (acceptTutorialOnDemoAccount)
                {
                    return _tutorialStateFactory.Create(TutorialStep.ListOfSymbols);
                }
                return _tutorialStateFactory.Create(TutorialStep.OpenDemoAccount);
            }

            // A failed login does not retry or return to an earlier step: it logs the failure
            // details and finishes the tutorial.
            _logger.Error($"Error during login to demo account {authenticationActionResult.ConnectionFailedResult}");
            return _tutorialStateFactory.Create(TutorialStep.Finished);
        }
    }
}
