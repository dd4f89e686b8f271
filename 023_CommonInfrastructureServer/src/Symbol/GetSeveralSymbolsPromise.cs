/*
 * Combines an array of single-symbol promises into one promise that completes once every inner
 * promise has reported. Successful symbols are gathered in completion order. If any inner promise
 * failed, the result is partial and carries the last failure's error.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;

namespace Common.Infrastructure.Server.Symbol
{
	public class GetSeveralSymbolsPromise : Promise<GetSeveralSymbolModelsPromiseResult>
	{
		private readonly List<ISymbol> _symbols;
		private readonly int _requestedSymbolCount;
		private int _completedPromisesCount;
		private GetSymbolError? _getSymbolError;

		[Obsolete("Use async await instead")]
		public GetSeveralSymbolsPromise(IPromise<GetSymbolPromiseResult>[] promises) : base(CancellationToken.None)
		{
			_requestedSymbolCount = promises.Length;
			_symbols = new List<ISymbol>();

			// With no inner promises no callback would ever arrive, so it completes at once with
			// an empty success.
			if (promises.Length == 0)
			{
				RaiseCompleted(GetSeveralSymbolModelsPromiseResult.CreateSuccess(_symbols));
				return;
			}

			foreach (var promise in promises)
				promise.OnCompleted(OnInnerPromiseCompleted);
		}

		private void OnInnerPromiseCompleted(GetSymbolPromiseResult promiseResult)
		{
			_completedPromisesCount++;

			if (promiseResult.Succeed)
				_symbols.Add(promiseResult.Symbol);
			else
				_getSymbolError = promiseResult.Error ?? GetSymbolError.Other;

			// For example, if three promises are given and the second fails, the result is
			// partial, with two symbols and that error.
			if (_requestedSymbolCount == _completedPromisesCount)
				RaiseCompleted(_getSymbolError.HasValue ? GetSeveralSymbolModelsPromiseResult.CreatePartial(_symbols, _getSymbolError) : GetSeveralSymbolModelsPromiseResult.CreateSuccess(_symbols));
		}
	}
}
