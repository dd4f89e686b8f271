/*
 * Shows live buy and sell sentiment for one symbol as whole-number percentages. The constructor
 * subscribes the repository to the symbol name, takes its sentiment object and listens for
 * updates. Each update raises change notifications for every property. Dispose removes the handler
 * and the subscription, so each instance has to be disposed to release both.
 */
using System;
using System.ComponentModel;
using Common.Domain.CId.Sentiments;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.Sentiments
{
	[Export(InstanceKind.PerDependency, typeof(ISymbolSentimentViewModel))]
	public class SymbolSentimentViewModel : ISymbolSentimentViewModel
	{
		private readonly ILiveSentimentRepository _liveSentimentRepository;
		private readonly ISymbolSentiment _sentiment;
		private readonly ISymbol _symbol;

		public SymbolSentimentViewModel(ISymbol symbol, ILiveSentimentRepository liveSentimentRepository)
		{
			_symbol = symbol;
			_liveSentimentRepository = liveSentimentRepository;

			_liveSentimentRepository.Subscribe(_symbol.Name);
			_sentiment = _liveSentimentRepository.GetSentiment(_symbol.Name);
			_sentiment.Updated += OnSentimentUpdated;
		}

		private static int Round(decimal percentage)
		{
			// Math.Round on a decimal rounds halves to even by default, so 62.5 becomes 62 and
			// 63.5 becomes 64.
			return (int)Math.Round(percentage);
		}

		public int BuyPercentage => Round(_sentiment.BuyPercentage);

		public int SellPercentage => Round(_sentiment.SellPercentage);

		public bool HasData => _sentiment.HasData;

		public bool IsObsolete => _sentiment.IsObsolete;

		/// <summary>
		/// True only when data exists and is not marked obsolete.
		/// </summary>
		public bool IsVisible => HasData && !IsObsolete;

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnSentimentUpdated()
		{
			PropertyChanged.RaiseAllPropertiesChanged(this);
		}

		public void Dispose()
		{
			_sentiment.Updated -= OnSentimentUpdated;
			_liveSentimentRepository.Unsubscribe(_symbol.Name);
		}
	}
}
