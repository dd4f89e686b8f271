/*
 * Loads the GUI settings over the connection with the run's cancellation token. It moves to the
 * done state with the authentication response it was given, or to the error state with a formatted
 * connection error if loading fails.
 */
using Common.Infrastructure.Server.Connection.CId.GuiSettings;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States
{
    [Export(InstanceKind.PerDependency, typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States.ObtainGuiSettingsState))]
    public class ObtainGuiSettingsState : CIdAuthenticationStateBase
    {
        private readonly object _authResponse;
        private readonly IGuiSettingsLoader _guiSettingsLoader;

        public ObtainGuiSettingsState(ICIdAuthenticationStateContext context, object authResponse, IGuiSettingsLoader guiSettingsLoader)
            : base(context)
        {
            _authResponse = authResponse;
            _guiSettingsLoader = guiSettingsLoader;
        }

        public override void Enter()
        {
            base.Enter();
            // The success and failure results are ignored. Success only needs the stored response,
            // and every failure maps to the same error.
            _guiSettingsLoader.LoadAsync(Connection, CancellationToken)
                .OnSuccess(r => Transition.MoveToDoneState(_authResponse))
                .OnFailure(r => OnGuiSettingsLoadingFailed());
        }

        private void OnGuiSettingsLoadingFailed()
        {
            // Formats the localized error-code message with the constant 1, so every settings-load
            // failure shows the same code.
            var message = string.Format(Mobile.LocalizedStrings.MobileStrings.ConnectionErrorErrorCode_0, 1);
            Transition.MoveToErrorState(new Domain.Connection.Error(message));
        }
    }
}
