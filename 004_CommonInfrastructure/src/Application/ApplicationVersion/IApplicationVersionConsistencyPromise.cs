using Common.Domain.Promises;

namespace Common.Infrastructure.Application.ApplicationVersion
{
    /// <summary>
    /// Checks that this application version is one the server still accepts.
    /// </summary>
    public interface IApplicationVersionConsistencyPromise : IPromise<ValuePromiseResult<ApplicationVersionConsistencyPromiseResult>>
    {
    }
}
