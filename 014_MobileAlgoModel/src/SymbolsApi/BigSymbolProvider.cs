/*
 * Exposes the multi-symbol settings and subscription requests, forwarding each call with its
 * arguments and token unchanged to the injected promise factory.
 */
using System.Collections.Generic;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Mobile.AlgoModel.SymbolsApi
{
	[Export(InstanceKind.Single, typeof(IBigSymbolProvider))]
	public class BigSymbolProvider : IBigSymbolProvider
	{
		/// <summary>
		/// The factory does all the work; this class adds no caching or validation of its own.
		/// </summary>
		private readonly IBigSymbolPromiseFactory _symbolPromiseFactory;

		public BigSymbolProvider(IBigSymbolPromiseFactory symbolPromiseFactory)
		{
			_symbolPromiseFactory = symbolPromiseFactory;
		}

		public IPromise<MultiPromiseResult<BigSymbolSettingsDataPromiseResult>> GetSeveralSettings(
			IReadOnlyCollection<ISymbol> symbolModels,
			CancellationToken cancellationToken)
		{
			return _symbolPromiseFactory.GetSeveralSettings(symbolModels, cancellationToken);
		}

		public IPromise<MultiPromiseResult<BigSymbolSubscriptionPromiseResult>> GetSeveralSubscriptions(
			string[] symbolNames,
			CancellationToken cancellationToken)
		{
			return _symbolPromiseFactory.GetSeveralSubscriptions(symbolNames, cancellationToken);
		}
	}
}
