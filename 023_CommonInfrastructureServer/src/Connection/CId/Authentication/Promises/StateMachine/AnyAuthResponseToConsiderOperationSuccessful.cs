/*
 * Empty class. When the connection is already authenticated, an instance of it is passed to the
 * attach-referral-account step.
 */
namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine
{
    public class AnyAuthResponseToConsiderOperationSuccessful
    {
    }
}
