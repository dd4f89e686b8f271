/*
 * Result of the default-parameters promise, built only through its two static factories.
 * CreateSuccess carries the parameters and CreateFailed carries null, so Params is null whenever
 * the result is a failure.
 */
using Common.Domain.Promises;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.AccountCreation
{
    public class CreateDefaultLinkedAccountPromiseResult : PromiseResult
    {
        private CreateDefaultLinkedAccountPromiseResult(bool success, CreateDefaultLinkedAccountParams parameters) : base(success)
        {
            Params = parameters;
        }
        
        public CreateDefaultLinkedAccountParams Params { get; }

        public static CreateDefaultLinkedAccountPromiseResult CreateSuccess(CreateDefaultLinkedAccountParams parameters)
        {
            return new CreateDefaultLinkedAccountPromiseResult(true, parameters);
        }
        
        public static CreateDefaultLinkedAccountPromiseResult CreateFailed()
        {
            return new CreateDefaultLinkedAccountPromiseResult(false, null);
        }
    }
}
