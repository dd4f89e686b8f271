/*
 * The base of the four period kinds. It offers a static factory per kind, and its instance members
 * switch on FramePeriodType and forward to the matching extension class. Each case converts this
 * to its own concrete class, so every subclass must report the FramePeriodType of its own kind.
 * Equality is left to two abstract hooks: the base handles the null and same-instance checks and
 * routes Equals(object), == and != through a single path.
 */
using System;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;

namespace Common.Domain.ChartFrames
{
	/// <summary>
	/// The period of one chart bar: a time frame, a tick count, a Renko brick or a range height.
	/// The members below pass each call on to the extensions of the concrete period type, called
	/// by their class name: called as extensions on the concrete period, these members would find
	/// themselves first and call themselves without end.
	/// </summary>
	public abstract class ChartFramePeriod : IEquatable<ChartFramePeriod>
	{
		/// <summary>
		/// This value picks the case in every switch below; a value outside the four kinds makes
		/// each of those members throw ArgumentOutOfRangeException.
		/// </summary>
		public abstract ChartFramePeriodType FramePeriodType { get; }

		public static TimeFramePeriod FromTimeFrame(TimeFrame timeFrame)
		{
			return new TimeFramePeriod(timeFrame);
		}

		public static TickFramePeriod FromTickBarVolume(TickBarVolume tickBarVolume)
		{
			return new TickFramePeriod(tickBarVolume);
		}

		/// <summary>
		/// Renko and range periods are built from a plain int height, and no range check is done
		/// here.
		/// </summary>
		public static RenkoFramePeriod FromRenkoHeightValue(int renkoHeight)
		{
			return new RenkoFramePeriod(renkoHeight);
		}

		public static RangeFramePeriod FromRangeHeightValue(int rangeHeight)
		{
			return new RangeFramePeriod(rangeHeight);
		}

		public string ToShortName()
		{
			switch (FramePeriodType)
			{
				case ChartFramePeriodType.TimeFrame:
					// The converted period is passed in, so the short name can depend on the
					// chosen time frame, tick volume or height.
					return TimeFramePeriodExtensions.ToShortName(this.ToTimeFramePeriod());
				case ChartFramePeriodType.TickFrame:
					return TickFramePeriodExtensions.ToShortName(this.ToTickFramePeriod());
				case ChartFramePeriodType.RenkoFrame:
					return RenkoFramePeriodExtensions.ToShortName(this.ToRenkoFramePeriod());
				case ChartFramePeriodType.RangeFrame:
					return RangeFramePeriodExtensions.ToShortName(this.ToRangeFramePeriod());
				default:
					throw new ArgumentOutOfRangeException(nameof(FramePeriodType), FramePeriodType, null);
			}
		}

		/// <summary>
		/// The name of the cache file of this period.
		/// </summary>
		public string ToCacheName()
		{
			switch (FramePeriodType)
			{
				case ChartFramePeriodType.TimeFrame:
					return TimeFramePeriodExtensions.ToCacheName(this.ToTimeFramePeriod());
				case ChartFramePeriodType.TickFrame:
					return TickFramePeriodExtensions.ToCacheName(this.ToTickFramePeriod());
				case ChartFramePeriodType.RenkoFrame:
					return RenkoFramePeriodExtensions.ToCacheName(this.ToRenkoFramePeriod());
				case ChartFramePeriodType.RangeFrame:
					return RangeFramePeriodExtensions.ToCacheName(this.ToRangeFramePeriod());
				default:
					throw new ArgumentOutOfRangeException(nameof(FramePeriodType), FramePeriodType, null);
			}
		}

		/// <summary>
		/// How far back history is loaded for this period.
		/// </summary>
		public TimeSpan ToLoadingTimeSpan()
		{
			switch (FramePeriodType)
			{
				case ChartFramePeriodType.TimeFrame:
					return TimeFramePeriodExtensions.ToLoadingTimeSpan(this.ToTimeFramePeriod());
				case ChartFramePeriodType.TickFrame:
					// Tick, Renko and range pass nothing, so each of those kinds has one fixed
					// loading span whatever its volume or height; only time frames depend on the
					// period.
					return TickFramePeriodExtensions.ToLoadingTimeSpan();
				case ChartFramePeriodType.RenkoFrame:
					return RenkoFramePeriodExtensions.ToLoadingTimeSpan();
				case ChartFramePeriodType.RangeFrame:
					return RangeFramePeriodExtensions.ToLoadingTimeSpan();
				default:
					throw new ArgumentOutOfRangeException(nameof(FramePeriodType), FramePeriodType, null);
			}
		}

		/// <summary>
		/// The number of whole bars of this period in the time span.
		/// </summary>
		public long GetBarCount(TimeSpan timeSpan)
		{
			// Casting the fractional count to long truncates toward zero, so 2.9 bars give 2 and a
			// span shorter than one bar gives 0.
			switch (FramePeriodType)
			{
				case ChartFramePeriodType.TimeFrame:
					// The extension call is safe here because this class has no
					// GetBarFractionalCount member it could bind back to.
					return (long)this.ToTimeFramePeriod().GetBarFractionalCount(timeSpan);
				case ChartFramePeriodType.TickFrame:
					// For these three kinds the count depends only on the span, not on the volume
					// or height.
					return (long)TickFramePeriodExtensions.GetBarFractionalCount(timeSpan);
				case ChartFramePeriodType.RenkoFrame:
					return (long)RenkoFramePeriodExtensions.GetBarFractionalCount(timeSpan);
				case ChartFramePeriodType.RangeFrame:
					return (long)RangeFramePeriodExtensions.GetBarFractionalCount(timeSpan);
				default:
					throw new ArgumentOutOfRangeException(nameof(FramePeriodType), FramePeriodType, null);
			}
		}

		/// <summary>
		/// The date may lie in a skipped (invalid) local hour; the time zone is that of the date.
		/// </summary>
		public DateTime AddToDateRegardlessIsTimeInvalid(DateTime date, int count, TimeZoneInfo sourceTimeZone)
		{
			switch (FramePeriodType)
			{
				case ChartFramePeriodType.TimeFrame:
					// The two-argument call cannot match the three-argument member of this class,
					// so it reaches the extension.
					return this.ToTimeFramePeriod().AddToDateRegardlessIsTimeInvalid(date, count);
				case ChartFramePeriodType.TickFrame:
					return TickFramePeriodExtensions.AddToDateRegardlessIsTimeInvalid(date, count);
				case ChartFramePeriodType.RenkoFrame:
					return RenkoFramePeriodExtensions.AddToDateRegardlessIsTimeInvalid(date, count);
				case ChartFramePeriodType.RangeFrame:
					return RangeFramePeriodExtensions.AddToDateRegardlessIsTimeInvalid(date, count);
				default:
					throw new ArgumentOutOfRangeException(nameof(FramePeriodType), FramePeriodType, null);
			}
		}

		/// <summary>
		/// Unlike the method above, every kind here is also given the period itself and
		/// sourceTimeZone.
		/// </summary>
		public DateTime AddToDateByNYRegardlessInvalidTime(DateTime date, int count, TimeZoneInfo sourceTimeZone)
		{
			switch (FramePeriodType)
			{
				case ChartFramePeriodType.TimeFrame:
					return TimeFramePeriodExtensions.AddToDateByNYRegardlessInvalidTime(this.ToTimeFramePeriod(), date, count, sourceTimeZone);
				case ChartFramePeriodType.TickFrame:
					return TickFramePeriodExtensions.AddToDateByNYRegardlessInvalidTime(this.ToTickFramePeriod(), date, count, sourceTimeZone);
				case ChartFramePeriodType.RenkoFrame:
					return RenkoFramePeriodExtensions.AddToDateByNYRegardlessInvalidTime(this.ToRenkoFramePeriod(), date, count, sourceTimeZone);
				case ChartFramePeriodType.RangeFrame:
					return RangeFramePeriodExtensions.AddToDateByNYRegardlessInvalidTime(this.ToRangeFramePeriod(), date, count, sourceTimeZone);
				default:
					throw new ArgumentOutOfRangeException(nameof(FramePeriodType), FramePeriodType, null);
			}
		}

		/// <summary>
		/// Tick, Renko and range cut by the date alone; only time frames use the period to find the
		/// bar open.
		/// </summary>
		public DateTime CutToOpenByNewYorkRegardlessIsInvalidTime(DateTime date)
		{
			switch (FramePeriodType)
			{
				case ChartFramePeriodType.TimeFrame:
					return TimeFramePeriodExtensions.CutToOpenByNewYorkRegardlessIsInvalidTime(this.ToTimeFramePeriod(), date);
				case ChartFramePeriodType.TickFrame:
					return TickFramePeriodExtensions.CutToOpenByNewYorkRegardlessIsInvalidTime(date);
				case ChartFramePeriodType.RenkoFrame:
					return RenkoFramePeriodExtensions.CutToOpenByNewYorkRegardlessIsInvalidTime(date);
				case ChartFramePeriodType.RangeFrame:
					return RangeFramePeriodExtensions.CutToOpenByNewYorkRegardlessIsInvalidTime(date);
				default:
					throw new ArgumentOutOfRangeException(nameof(FramePeriodType), FramePeriodType, null);
			}
		}

		/// <summary>
		/// Called only with a non-null other that is a different instance; an implementation still
		/// has to check that other is of its own kind.
		/// </summary>
		protected abstract bool InternalEquals(ChartFramePeriod other);

		/// <summary>
		/// Must agree with InternalEquals: equal periods have to give the same hash, or dictionary
		/// and set lookups miss them.
		/// </summary>
		protected abstract int InternalGetHashCode();

		/// <summary>
		/// A null other gives false and the same instance gives true, both without reaching the
		/// subclass.
		/// </summary>
		public bool Equals(ChartFramePeriod other)
		{
			if (ReferenceEquals(other, null))
				return false;

			if (ReferenceEquals(this, other))
				return true;

			return InternalEquals(other);
		}

		public override bool Equals(object obj)
		{
			// The as cast yields null for any object that is not a ChartFramePeriod, so such
			// objects compare unequal.
			return Equals(obj as ChartFramePeriod);
		}

		public override int GetHashCode()
		{
			return InternalGetHashCode();
		}

		/// <summary>
		/// Two nulls are equal, and a null left side with a non-null right is not; this also avoids
		/// calling Equals on null.
		/// </summary>
		public static bool operator ==(ChartFramePeriod left, ChartFramePeriod right)
		{
			if (ReferenceEquals(left, null))
				return ReferenceEquals(right, null);

			// Equals handles a null right side by returning false.
			return left.Equals(right);
		}

		public static bool operator !=(ChartFramePeriod left, ChartFramePeriod right)
		{
			// Defined as the negation of ==, so the two operators cannot disagree.
			return !(left == right);
		}
	}
}
