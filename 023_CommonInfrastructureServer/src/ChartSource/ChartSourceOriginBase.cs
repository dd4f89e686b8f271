/*
 * Holds the state shared by chart source origins: symbol, frame period, and loading, initial-load
 * and error flags whose setters raise events only on a real change. Consumers take tokens through
 * CreateToken and give them back through RevokeToken. When the token set becomes empty,
 * TokensRevoked tells the owner that nobody uses the origin any longer. Derived classes must
 * implement IChartSourceOrigin, because the class casts itself to it.
 */
namespace Common.Infrastructure.Server.ChartSource
{
	using System;
	using Common.Domain.Chart.ChartSource;
	using Common.Domain.ChartFrames;
	using Core.Container;
	using Core.Framework.Extension.Extensions;

	public abstract class ChartSourceOriginBase
	{
		private readonly IFactory<IChartSourceOrigin, IChartSourceToken> _chartSourceTokenFactory;
		private readonly System.Collections.Generic.HashSet<IChartSourceToken> _tokens;
		private IChartSourceError? _error;
		private bool _isInitialLoaded;
		private bool _isLoading;

		protected ChartSourceOriginBase(string symbolName,
			ChartFramePeriod framePeriod,
			IFactory<IChartSourceOrigin, IChartSourceToken> chartSourceTokenFactory)
		{
			_chartSourceTokenFactory = chartSourceTokenFactory;
			SymbolName = symbolName;
			FramePeriod = framePeriod;
			_tokens = new();
		}

		public string SymbolName { get; }
		public ChartFramePeriod FramePeriod { get; }

		public bool IsLoading
		{
			get => _isLoading;
			protected set
			{
				if (_isLoading == value)
					return;

				_isLoading = value;
				IsLoadingChanged?.Raise();
			}
		}

		public bool IsInitialLoaded
		{
			get => _isInitialLoaded;
			protected set
			{
				if (_isInitialLoaded == value)
					return;

				_isInitialLoaded = value;
				// Only the false-to-true change raises InitialLoaded; resetting the flag to false
				// raises nothing.
				if (_isInitialLoaded) InitialLoaded?.Raise();
			}
		}

		public event Action? IsLoadingChanged;
		public event Action? InitialLoaded;

		public IChartSourceError? Error
		{
			get => _error;
			protected set
			{
				if (_error == value)
					return;

				_error = value;
				// Setting a new error raises ErrorHandled, but clearing it to null raises nothing.
				if (_error is not null) ErrorHandled?.Raise();
			}
		}

		public event Action? ErrorHandled;

		public bool HasActiveTokens => _tokens.Count > 0;

		public event Action<IChartSourceOrigin>? TokensRevoked;

		public IChartSourceToken CreateToken()
		{
			// The token is created for this origin and counted, so HasActiveTokens stays true
			// until every token is revoked.
			var token = _chartSourceTokenFactory.Create((IChartSourceOrigin)this);
			_tokens.Add(token);
			return token;
		}

		public void RevokeToken(IChartSourceToken token)
		{
			_tokens.Remove(token);
			// The count is checked after removal, whether or not the token was present, so
			// revoking against an already empty set raises TokensRevoked again.
			if (_tokens.Count == 0) TokensRevoked?.Raise((IChartSourceOrigin)this);
		}
	}
}
