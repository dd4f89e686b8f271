/*
 * Converts an Autochartist protobuf message into the domain Autochartist. Interval, type and
 * symbol are mandatory. Every other field becomes null when the message marks it as not set. The
 * type must be triangle, channel or wedge. The seven Fibonacci target levels are grouped into one
 * targets object and passed along with the rest.
 */
using System;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.Domain.Autochartist;

namespace Mobile.Infrastructure.Translators
{
	[Export( InstanceKind.Single, typeof ( IAutochartistTranslator ) )]
	public class AutochartistTranslator: IAutochartistTranslator
	{
		public IAutochartist ToDomain( ProtoCIDAutochartist proto )
		{
			// ShouldSerialize reports whether a field was set on the message. These three have no
			// fallback, so a message missing any of them throws ArgumentException before anything
			// is built.
			if ( !proto.ShouldSerializeInterval() )
				throw new ArgumentException( "Interval is not specified" );
			if ( !proto.ShouldSerializeType() )
				throw new ArgumentException( "Type is not specified" );
			if ( !proto.ShouldSerializeSymbol() )
				throw new ArgumentException( "Symbol is not specified" );

			// Each optional field follows the same pattern. An unset field becomes null rather
			// than the protobuf default, so the domain can tell absent from zero.
			var direction = proto.ShouldSerializeDirection()
				? ( int? ) proto.Direction
				: null;
			var url = proto.ShouldSerializeUrl()
				? proto.Url
				: null;
			// The end time arrives in seconds, unlike the millisecond timestamps used elsewhere.
			var patternEndTime = proto.ShouldSerializePatternEndTime()
				? ( DateTime? ) proto.PatternEndTime.GetDateTimeFromSeconds()
				: null;
			var length = proto.ShouldSerializeLength()
				? ( int? ) proto.Length
				: null;
			var volumeIncrease = proto.ShouldSerializeVolumeIncrease()
				? ( double? ) proto.VolumeIncrease
				: null;
			var predictionPriceFrom = proto.ShouldSerializePredictionpricefrom()
				? ( double? ) proto.Predictionpricefrom
				: null;
			var pattern = proto.ShouldSerializePattern()
				? proto.Pattern
				: null;
			var trend = proto.ShouldSerializeTrend()
				? proto.Trend
				: null;
			var initialTrend = proto.ShouldSerializeInitialtrend()
				? ( int? ) proto.Initialtrend
				: null;
			var uniformity = proto.ShouldSerializeUniformity()
				? ( int? ) proto.Uniformity
				: null;
			var breakout = proto.ShouldSerializeBreakout()
				? ( int? ) proto.Breakout
				: null;
			var quality = proto.ShouldSerializeQuality()
				? ( int? ) proto.Quality
				: null;
			var clarity = proto.ShouldSerializeClarity()
				? ( int? ) proto.Clarity
				: null;

			// Any type value outside the three mapped cases throws, so adding a server-side
			// pattern type requires a new arm here.
			AutochartistType type = proto.Type switch
			{
				ProtoCIDAutochartistType.Triangle => AutochartistType.Triangle,
				ProtoCIDAutochartistType.Channel => AutochartistType.Channel,
				ProtoCIDAutochartistType.Wedge => AutochartistType.Wedge,
				_ => throw new ArgumentException( nameof( type ) ),
			};

			var price = proto.ShouldSerializePrice()
				? ( double? ) proto.Price
				: null;
			var timeSymmetry = proto.ShouldSerializeTimesymmetry()
				? ( double? ) proto.Timesymmetry
				: null;
			var priceSymmetry = proto.ShouldSerializePricesymmetry()
				? ( double? ) proto.Pricesymmetry
				: null;
			var target3 = proto.ShouldSerializeTarget3()
				? ( double? ) proto.Target3
				: null;
			var target5 = proto.ShouldSerializeTarget5()
				? ( double? ) proto.Target5
				: null;
			var target6 = proto.ShouldSerializeTarget6()
				? ( double? ) proto.Target6
				: null;
			var target7 = proto.ShouldSerializeTarget7()
				? ( double? ) proto.Target7
				: null;
			var target10 = proto.ShouldSerializeTarget10()
				? ( double? ) proto.Target10
				: null;
			var target12 = proto.ShouldSerializeTarget12()
				? ( double? ) proto.Target12
				: null;
			var target16 = proto.ShouldSerializeTarget16()
				? ( double? ) proto.Target16
				: null;

			// Targets at levels 3, 5, 6, 7, 10, 12 and 16 are passed in that order, and each may
			// be null independently.
			var targets = new FibonacciAutochartistTargets( target3, target5, target6, target7, target10, target12, target16 );

			// Interval and symbol are passed straight from the message because the checks above
			// have already confirmed they are set.
			return new Mobile.Domain.Autochartist.Autochartist( type, proto.Interval, proto.Symbol, url, patternEndTime, direction, length,
				volumeIncrease, predictionPriceFrom,
				pattern, trend, initialTrend, uniformity, breakout, quality, clarity, price,
				timeSymmetry, priceSymmetry,
				targets );
		}
	}
}
