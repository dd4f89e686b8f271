/*
 * Immutable value object that records a chart frame period as its period type plus an optional
 * time frame, tick volume, renko height and range height. Create copies these from a
 * ChartFramePeriod through its ToXOrNull helpers. Equality compares all five fields, and
 * GetHashCode combines the same five fields, so equal values get equal hashes and can serve as
 * dictionary keys.
 */
using System;
using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;

namespace Mobile.CrossDomain.ChartFrame
{
  public class ChartFramePeriodValue : IChartFramePeriodValue, IEquatable<ChartFramePeriodValue>
  {
    /// <summary>
    /// Private, so every instance comes from Create.
    /// </summary>
    private ChartFramePeriodValue(ChartFramePeriodType chartFramePeriodType, TimeFrame? timeFrame, TickBarVolume? tickBarVolume, int? renkoBarHeight, int? rangeBarHeight)
    {
      ChartFramePeriodType = chartFramePeriodType;
      TimeFrame = timeFrame;
      TickBarVolume = tickBarVolume;
      RenkoBarHeight = renkoBarHeight;
      RangeBarHeight = rangeBarHeight;
    }

    public ChartFramePeriodType ChartFramePeriodType { get; }
    public TimeFrame? TimeFrame { get; }
    public TickBarVolume? TickBarVolume { get; }
    public int? RenkoBarHeight { get; }
    public int? RangeBarHeight { get; }

    /// <summary>
    /// Null counts as unequal. Nullable fields compare equal when both are null, so two values that
    /// both lack a time frame match on that field.
    /// </summary>
    public bool Equals(ChartFramePeriodValue other)
    {
      if(other == null)
      {
        return false;
      }

      if(ReferenceEquals(this, other))
      {
        return true;
      }

      return ChartFramePeriodType == other.ChartFramePeriodType
             && TimeFrame == other.TimeFrame
             && TickBarVolume == other.TickBarVolume
             && RenkoBarHeight == other.RenkoBarHeight
             && RangeBarHeight == other.RangeBarHeight;
    }

    public static ChartFramePeriodValue Create(ChartFramePeriod chartFramePeriod)
    {
      return new ChartFramePeriodValue(chartFramePeriod.FramePeriodType,
                                       chartFramePeriod.ToTimeFrameOrNull(),
                                       chartFramePeriod.ToTickBarVolumeOrNull(),
                                       chartFramePeriod.ToRenkoHeightOrNull(),
                                       chartFramePeriod.ToRangeHeightOrNull());
    }

    public override bool Equals(object obj)
    {
      if(obj == null)
      {
        return false;
      }

      if(ReferenceEquals(this, obj))
      {
        return true;
      }

      // The runtime types must match exactly, so an instance of a derived class never equals a
      // base instance, even with identical fields.
      return obj.GetType() == GetType() && Equals((ChartFramePeriodValue) obj);
    }

    public override int GetHashCode()
    {
	    unchecked
      {
        // Starts from the period type, then multiplies by 397 and XORs in each field in turn.
        // Overflow wraps silently under unchecked, and a null Nullable field contributes 0.
        var hashCode = (int) ChartFramePeriodType;
        hashCode = (hashCode * 397) ^ TimeFrame.GetHashCode();
        hashCode = (hashCode * 397) ^ TickBarVolume.GetHashCode();
        hashCode = (hashCode * 397) ^ RenkoBarHeight.GetHashCode();
        hashCode = (hashCode * 397) ^ RangeBarHeight.GetHashCode();
        return hashCode;
      }
    }
  }
}
