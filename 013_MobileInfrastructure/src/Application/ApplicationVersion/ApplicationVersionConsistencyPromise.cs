/*
 * Completes with a verdict on whether this application's version may be used with the server. When
 * the build configuration disables the check, it completes at once with success. Otherwise it
 * requests the allowed version over the connection and maps the outcome: a failed request becomes
 * ConnectionError, a null or empty allowed version counts as success, and any other value is
 * handed to the comparer, which chooses between Success and VersionMismatch. Failed results carry
 * isSuccess false together with the reason value.
 */
using System;
using System.Runtime.CompilerServices;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.Promises;
using Common.Infrastructure.Application.ApplicationVersion;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
	public class ApplicationVersionConsistencyPromise :
		Promise<ValuePromiseResult<ApplicationVersionConsistencyPromiseResult>>, IApplicationVersionConsistencyPromise
	{
		[Obsolete("Use async await instead")]
		public ApplicationVersionConsistencyPromise(IApplicationVersionProvider applicationVersionProvider, IAllowedApplicationVersionPromiseFactory allowedApplicationVersionPromiseFactory,
			ICIdConnection connection, IApplicationVersionComparer applicationVersionComparer, IBuildConfiguration buildConfiguration, IPublicCancellationToken cancellationToken)
			: base(cancellationToken)
		{
			if (!buildConfiguration.IsApplicationVersionConsistencyCheckEnabled)
			{
				RaiseCompleted(CreateSuccessResult());
				// Returning here skips the request entirely, so no network call is made when the
				// check is disabled.
				return;
			}

			var applicationVersion = applicationVersionProvider.Version;
			// The inner promise takes a plain System.Threading token, so the underlying token of
			// the public token is passed on.
			var allowedApplicationVersionPromise = allowedApplicationVersionPromiseFactory.Create(connection, cancellationToken.SystemThreadingToken);

			allowedApplicationVersionPromise.OnFailure(response =>
				RaiseCompleted(CreateFailedResult(ApplicationVersionConsistencyPromiseResult.ConnectionError)));

			allowedApplicationVersionPromise.OnSuccess(response =>
			{
				var allowedApplicationVersion = response.Value;

				// An empty answer is treated as no constraint rather than as a mismatch.
				if (string.IsNullOrEmpty(allowedApplicationVersion))
				{
					RaiseCompleted(CreateSuccessResult());
					return;
				}

				bool isApplicationVersionAllowed = applicationVersionComparer.CheckApplicationVersion(applicationVersion, allowedApplicationVersion);
				RaiseCompleted(isApplicationVersionAllowed
					? CreateSuccessResult()
					: CreateFailedResult(ApplicationVersionConsistencyPromiseResult.VersionMismatch));
			});
		}

		private static ValuePromiseResult<ApplicationVersionConsistencyPromiseResult> CreateFailedResult(ApplicationVersionConsistencyPromiseResult applicationVersionConsistencyPromiseResult)
		{
			return new ValuePromiseResult<ApplicationVersionConsistencyPromiseResult>(false, applicationVersionConsistencyPromiseResult);
		}

		private static ValuePromiseResult<ApplicationVersionConsistencyPromiseResult> CreateSuccessResult()
		{
			return new ValuePromiseResult<ApplicationVersionConsistencyPromiseResult>(true, ApplicationVersionConsistencyPromiseResult.Success);
		}
	}
}
