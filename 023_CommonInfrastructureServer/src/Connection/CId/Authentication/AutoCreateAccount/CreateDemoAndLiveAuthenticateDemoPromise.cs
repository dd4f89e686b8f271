/*
 * Auto-creates both a live and a demo account, live first, and completes with the demo creation's
 * result, including its credentials. The demo step starts only after the live step succeeds. A
 * failure at either step completes this promise with that step's failure result.
 */
using System;
using System.Threading;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AutoCreateAccount
{
    [Export(InstanceKind.PerDependency, typeof(ICreateDemoAndLiveAuthenticateDemoPromise))]
    public class CreateDemoAndLiveAuthenticateDemoPromise : Promise<AuthenticationActionResult>, 
        ICreateDemoAndLiveAuthenticateDemoPromise
    {
        [Obsolete("Use async await instead")]
        public CreateDemoAndLiveAuthenticateDemoPromise(IFactory<CancellationToken, 
            ICreateDefaultLinkedLiveAccountPromise> createLiveAccountActionFactory, 
            IFactory<CancellationToken, ICreateDefaultLinkedDemoAccountPromise> createDemoAccountActionFactory, 
            CancellationToken cancellationToken) : base(cancellationToken)
        {
            // Construction must happen on the main thread, and that is asserted here.
            ThreadAssert.IsMain();

            createLiveAccountActionFactory.Create(cancellationToken)
                .OnFailure(RaiseUnknownResult)
                .OnSuccessContinueWith(_ => createDemoAccountActionFactory.Create(cancellationToken))
                .OnFailure(RaiseUnknownResult)
                .OnSuccess(RaiseSuccessResult);
        }
        
        private void RaiseSuccessResult(AuthenticationActionResult authenticationActionResult)
        {
            RaiseCompleted(authenticationActionResult);
        }
        
        /// <summary>
        /// Despite its name, this forwards the failure result unchanged, e.g.
        /// DepositCurrencyInvalid stays DepositCurrencyInvalid.
        /// </summary>
        private void RaiseUnknownResult(AuthenticationActionResult authenticationActionResult)
        {
            RaiseCompleted(authenticationActionResult);
        }
    }
}
