using System;
using System.Linq;
using Common.Domain.TrendBars;
using Mobile.AlgoModel.DataManager;
using Xunit;

namespace Client.Tests.AlgoModel
{
    public class MainThreadDataManagerTests
    {
        private static readonly DateTime Start = new DateTime(2024, 3, 1, 10, 0, 0, DateTimeKind.Utc);

        [Fact]
        public void HistoryPages_MergeByTimeAndVolume_AndEverySeriesKeepsOneValuePerBar()
        {
            var dataManager = new MainThreadDataManager();
            var recordCountChanges = 0;
            dataManager.RecordCountChanged += () => recordCountChanges++;

            // The first page: bars 10..12, five ticks each.
            AddBars(dataManager, new[] { 10, 11, 12 }, new[] { 10.0, 11.0, 12.0 }, new[] { 5.0, 5.0, 5.0 });

            // An older page that overlaps: bar 10 has seen more ticks and replaces the stored one,
            // bar 11 has seen fewer and is ignored.
            AddBars(dataManager, new[] { 8, 9, 10, 11 }, new[] { 8.0, 9.0, 100.0, 111.0 }, new[] { 4.0, 4.0, 7.0, 3.0 });

            // A newer page is appended after the last bar.
            AddBars(dataManager, new[] { 13 }, new[] { 13.0 }, new[] { 2.0 });

            Assert.Equal(new[] { 8, 9, 10, 11, 12, 13 }, dataManager.OpenTime.Data.Select(key => (key.DateTime - Start).Hours).ToArray());
            Assert.Equal(new[] { 8.0, 9.0, 100.0, 11.0, 12.0, 13.0 }, dataManager.Close.Data.ToArray());
            Assert.Equal(new[] { 4.0, 4.0, 7.0, 5.0, 5.0, 2.0 }, dataManager.TickVolume.Data.ToArray());
            Assert.Equal(6, dataManager.RecordCount);
            Assert.Equal(3, recordCountChanges);

            // One index addresses one bar across all series, the bid/ask flags included.
            Assert.Equal(6, dataManager.IsRealBid.Count);
            Assert.Equal(6, dataManager.IsRealAsk.Count);
            Assert.All(dataManager.IsRealBid.Data, Assert.True);
            Assert.All(dataManager.IsRealAsk.Data, Assert.False);
        }

        private static void AddBars(MainThreadDataManager dataManager, int[] hours, double[] closes, double[] volumes)
        {
            dataManager.AddHistoricalTrendBars(hours.Select(Key).ToArray(), closes, closes, closes, closes, volumes);
        }

        private static DateTimeKey Key(int hour)
        {
            return new DateTimeKey(Start.AddHours(hour), 0m);
        }
    }
}
