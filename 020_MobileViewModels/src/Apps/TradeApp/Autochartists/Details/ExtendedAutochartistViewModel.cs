/*
 * Turns one chart pattern into display strings and values for the details screen. The constructor
 * copies or formats every pattern field once. Missing numbers show as the localized N/A text.
 * Target prices are formatted with the symbol's digit settings. The pattern end time is formatted
 * later, after the user time provider is ready, through a cancellation token that Dispose cancels.
 */
using System;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.TrendBars;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using JetBrains.Annotations;
using Mobile.Domain.Autochartist;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services;
using static Common.Domain.Extensions.AsyncExtensions;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
	[Export(InstanceKind.PerDependency, typeof(IExtendedAutochartistViewModel))]
	public class ExtendedAutochartistViewModel : AutochartistViewModel, IExtendedAutochartistViewModel
	{
		/// <summary>
		/// This must be set before the target strings are built, because price formatting reads its
		/// digit settings.
		/// </summary>
		[NotNull] private readonly ISymbolContext _symbolContext;
		private readonly IUserTimeStringWithOffsetProvider _userTimeStringWithOffsetProvider;
		private readonly DateTime? _utcPatternEndTime;

		private string _identifiedTimeString;

		/// <summary>
		/// This token comes from the source below. Dispose cancels and disposes the source, which
		/// ends the wait for the time provider.
		/// </summary>
		private readonly CancellationToken _cancellationToken;
		private readonly CancellationTokenSource _cancellationTokenSource;

		public ExtendedAutochartistViewModel(
			[NotNull] IAutochartist autochartist,
			[NotNull] ISymbolContext symbolContext,
			IFactory<string, IImageViewModel> imageViewModelFactory,
			IUserTimeStringWithOffsetProvider userTimeStringWithOffsetProvider,
			ICancellationTokenSourceFactory cancellationTokenSourceFactory)
			:
			base(autochartist, imageViewModelFactory)
		{
			_symbolContext = symbolContext;
			_userTimeStringWithOffsetProvider = userTimeStringWithOffsetProvider;

			// Number fields such as volume increase, resistance level and the two symmetries use
			// two-decimal formatting. The Target fields instead use the symbol's price digits.
			VolumeIncreaseString = GetValueOrNaString(autochartist.VolumeIncrease);
			TrendChangeString = GetTrendChangeString(autochartist.TrendChange);
			InitialTrend = autochartist.InitialTrend;
			Uniformity = autochartist.Uniformity;
			Breakout = autochartist.Breakout;
			Clarity = autochartist.Clarity;
			// The interval is read as minutes and converted to a chart time frame.
			TimeFrame = autochartist.Interval.FromMinutesToTimeFrame();
			IsKeyLevelAutochartist = autochartist.Type == AutochartistType.KeyLevel;
			IsFibonacciAutochartist = autochartist.Type == AutochartistType.Fibonacci;
			ResistanceLevelString = GetValueOrNaString(autochartist.ResistanceLevel);
			TimeSymmetryString = GetValueOrNaString(autochartist.TimeSymmetry);
			PriceSymmetryString = GetValueOrNaString(autochartist.PriceSymmetry);
			Target3String = GetPriceFormattedValueOrNaString(autochartist.Targets.Target3);
			Target5String = GetPriceFormattedValueOrNaString(autochartist.Targets.Target5);
			Target6String = GetPriceFormattedValueOrNaString(autochartist.Targets.Target6);
			Target7String = GetPriceFormattedValueOrNaString(autochartist.Targets.Target7);
			Target10String = GetPriceFormattedValueOrNaString(autochartist.Targets.Target10);
			Target12String = GetPriceFormattedValueOrNaString(autochartist.Targets.Target12);
			Target16String = GetPriceFormattedValueOrNaString(autochartist.Targets.Target16);
			_utcPatternEndTime = autochartist.UtcPatternEndTime;
			_cancellationTokenSource = cancellationTokenSourceFactory.Create();
			_cancellationToken = _cancellationTokenSource.Token;

			// This runs without being awaited, so IdentifiedTimeString starts null and is filled
			// in later through PropertyChanged.
			GetIdentifiedTimeString();
		}

		public string VolumeIncreaseString { get; }

		public string TrendChangeString { get; }

		public int? InitialTrend { get; }

		public int? Uniformity { get; }

		public int? Breakout { get; }

		public int? Clarity { get; }

		public TimeFrame TimeFrame { get; }

		public bool IsKeyLevelAutochartist { get; }

		public bool IsFibonacciAutochartist { get; }

		public string ResistanceLevelString { get; }

		public string TimeSymmetryString { get; }

		public string PriceSymmetryString { get; }

		public string Target3String { get; }

		public string Target5String { get; }

		public string Target6String { get; }

		public string Target7String { get; }

		public string Target10String { get; }

		public string Target12String { get; }

		public string Target16String { get; }

		public string IdentifiedTimeString
		{
			get => _identifiedTimeString;
			private set
			{
				_identifiedTimeString = value;
				RaisePropertyChanged(nameof(IdentifiedTimeString));
			}
		}

		protected override string EmptyValue => MobileStrings.NA;

		/// <summary>
		/// With no end time, the method returns at once and the identified time stays null.
		/// </summary>
		private async void GetIdentifiedTimeString()
		{
			if (!_utcPatternEndTime.HasValue)
				return;

			await _userTimeStringWithOffsetProvider
				.ReadyAsync(_cancellationToken)
				.HandleCancellation();

			// Checked after the await, so a view model disposed during the wait never sets the
			// property.
			if (_cancellationToken.IsCancellationRequested)
				return;

			// The end time is formatted as day/month/year and 24-hour time, converted through the
			// user time provider.
			IdentifiedTimeString = _userTimeStringWithOffsetProvider.Get(_utcPatternEndTime.Value, "dd/MM/yyyy HH:mm");
		}

		[NotNull]
		private string GetPriceFormattedValueOrNaString([CanBeNull] double? volumeIncrease)
		{
			return volumeIncrease.HasValue
				? _symbolContext.Value.DigitsInfo.FormatPrice(Convert.ToDecimal(volumeIncrease.Value))
				: MobileStrings.NA;
		}

		[NotNull]
		private string GetValueOrNaString([CanBeNull] double? volumeIncrease)
		{
			// The n2 format uses the current culture; for example, 1234.5 becomes "1,234.50" in an
			// English culture, and null becomes N/A.
			return volumeIncrease.HasValue ? $"{volumeIncrease:n2}" : MobileStrings.NA;
		}

		private static string GetTrendChangeString(string trendChange)
		{
			return trendChange ?? MobileStrings.NA;
		}

		/// <summary>
		/// The token source is cancelled before the base class is disposed, which stops the pending
		/// time lookup.
		/// </summary>
		public override void Dispose()
		{
			_cancellationTokenSource.CancelAndDispose();
			base.Dispose();
		}
	}
}
