/*
 * Exposes buy and sell sentiment percentages, with flags for whether data exists, is obsolete and
 * is visible.
 */
using JetBrains.Annotations;
using System;
using System.ComponentModel;

namespace Common.ViewModels.Sentiments
{
	public interface ISymbolSentimentViewModel : INotifyPropertyChanged, IDisposable
	{
		int BuyPercentage { get; }
		int SellPercentage { get; }

		bool HasData { get; }

		bool IsObsolete { get; }

		bool IsVisible { get; }
	}
}
