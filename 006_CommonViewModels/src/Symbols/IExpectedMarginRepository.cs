/*
 * Gets the expected margin for a symbol and size asynchronously through a promise. It also reports
 * readiness and signals when expected margins change.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using JetBrains.Annotations;
using System;

namespace Common.ViewModels.Symbols
{
	public interface IExpectedMarginRepository : IReadyStatusProvider
	{
		[NotNull]
		IPromise<GetExpectedMarginResult> GetExpectedMarginAsync([NotNull] ISymbol symbol, Size size);
		[NotNull]
		event Action ExpectedMarginsChanged;
	}
}
