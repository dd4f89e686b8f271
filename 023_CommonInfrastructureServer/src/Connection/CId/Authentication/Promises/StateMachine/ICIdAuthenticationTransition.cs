/*
 * Requests moves between authentication states, one MoveTo method per target state, and
 * MoveRequested carries the requested state. The attach-referral, GUI-settings and done targets
 * receive the auth response as object, and the error target receives an Error. The version-check,
 * authenticate, connect and cancelled targets take no arguments.
 */
using System;
using Common.Domain.Connection;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine;

public interface ICIdAuthenticationTransition
{
    event Action<ICIdAuthenticationState> MoveRequested;

    void MoveToCheckApplicationVersionState();
    void MoveToErrorState(Error error);
    void MoveToAuthenticateState();
    void MoveToAttachReferralAccountState(object authResponse);
    void MoveToObtainGuiSettingsState(object authResponse);
    void MoveToDoneState(object authResponse);
    void MoveToConnectState();
    void MoveToCancelledState();
}
