using System;
using Common.Domain.ChartFrames;

namespace Mobile.ViewModels.Persistence
{
    public static class MobileChartFramePeriodMementoExtensions
    {
        /// <summary>
        /// Builds the domain period from the selected field only. For example, type RenkoFrame with
        /// RenkoHeight 5 calls FromRenkoHeightValue(5), and TimeFrame, TickBarVolume and
        /// RangeHeight are ignored.
        /// </summary>
        public static ChartFramePeriod ToDomain(this MobileChartFramePeriodMemento mobileChartFramePeriodMemento)
        {
            switch (mobileChartFramePeriodMemento.ChartFramePeriodType)
            {
                case ChartFramePeriodType.TimeFrame:
                    return ChartFramePeriod.FromTimeFrame(mobileChartFramePeriodMemento.TimeFrame);
                
                case ChartFramePeriodType.TickFrame:
                    return ChartFramePeriod.FromTickBarVolume(mobileChartFramePeriodMemento.TickBarVolume);
                
                case ChartFramePeriodType.RenkoFrame:
                    return ChartFramePeriod.FromRenkoHeightValue(mobileChartFramePeriodMemento.RenkoHeight);
                
                case ChartFramePeriodType.RangeFrame:
                    return ChartFramePeriod.FromRangeHeightValue(mobileChartFramePeriodMemento.RangeHeight);
                
                default:
                    // A type value other than the four handled kinds throws here instead of
                    // falling back to a default period.
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        public static void UpdateFromDomain(this MobileChartFramePeriodMemento mobileChartFramePeriodMemento, ChartFramePeriod chartFramePeriod)
        {
            // Matches on the runtime subclass of the period. A subclass not listed matches no
            // case, so only the type line below runs for it.
            switch (chartFramePeriod)
            {
                case RangeFramePeriod rangeFramePeriod:
                    mobileChartFramePeriodMemento.RangeHeight = rangeFramePeriod.Value;
                    break;
                
                case RenkoFramePeriod renkoFramePeriod:
                    mobileChartFramePeriodMemento.RenkoHeight = renkoFramePeriod.Value;
                    break;
                
                case TickFramePeriod tickFramePeriod:
                    mobileChartFramePeriodMemento.TickBarVolume = tickFramePeriod.Value;
                    break;
                
                case TimeFramePeriod timeFramePeriod:
                    mobileChartFramePeriodMemento.TimeFrame = timeFramePeriod.Value;
                    break;
            }

            // Runs after the switch for every input, so the memento selects the field just
            // written. A null period matches no case and throws here.
            mobileChartFramePeriodMemento.ChartFramePeriodType = chartFramePeriod.FramePeriodType;
        }
    }
}
