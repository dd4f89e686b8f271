using Common.Domain.ChartFrames;
using Common.Domain.TickCharts;
using Common.Domain.TrendBars;
using Xunit;

namespace Client.Tests.Domain
{
    public class ChartFramePeriodTests
    {
        /// <summary>
        /// A period seen as a ChartFramePeriod answers with the names of its own kind; the range
        /// period's cache name goes through its short name, which goes back through the period.
        /// </summary>
        [Fact]
        public void NamesComeFromTheKindOfThePeriod()
        {
            ChartFramePeriod weekly = ChartFramePeriod.FromTimeFrame(TimeFrame.Weekly);
            ChartFramePeriod ticks = ChartFramePeriod.FromTickBarVolume(TickBarVolume.T10);
            ChartFramePeriod range = ChartFramePeriod.FromRangeHeightValue(10);

            Assert.Equal("W1", weekly.ToShortName());
            Assert.Equal("Weekly", weekly.ToCacheName());
            Assert.Equal("t10", ticks.ToShortName());
            Assert.Equal("T10", ticks.ToCacheName());
            Assert.Equal("Ra\u200B10", range.ToCacheName());
        }
    }
}
